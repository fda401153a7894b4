/*
 * Grid row for one saved account. It shows the name cut to 12 characters, and its delete button
 * tells the owning object which row was pressed.
 */
using UnityEngine;

public class UIItemChooseAccount : UISuperGridItemCtrl {
    public UILabel lblAccountName;
    public UIButton btnDelete;
    [HideInInspector]
    public string accountName;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        // The item data must be a string. The full name is kept for callbacks, while only the
        // label is shortened.
        accountName = (string)data.mDataBase;
        lblAccountName.text = MUtils.TruncateString(accountName, 12, "...");
    }

    public void OnBtnDeleteClick()
    {
        if (handleObject != null)
        {
            // Sent by name, so the receiver needs a method called OnDeleteOneItem. With
            // DontRequireReceiver, a missing receiver is ignored.
            handleObject.SendMessage("OnDeleteOneItem", this, SendMessageOptions.DontRequireReceiver);
        }    
    }

}
