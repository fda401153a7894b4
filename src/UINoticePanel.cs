using System;
using UnityEngine;

/// <summary>
/// The notice box of MUtils.ShowNotice: a text with OK and, for a question, Cancel. A button closes the box,
/// then sends its method to the target object or runs the callback.
/// </summary>
public class UINoticePanel : UIPanelCtrlBase
{
    public UILabel lblContent;
    public UIButton btnOK;
    public UILabel lblOK;
    public UIButton btnCancel;
    public UILabel lblCancel;

    private GameObject target;
    private string okMethod;
    private string cancelMethod;
    private Action okCallback;

    /// <summary>
    /// obj: text, target, OK method, cancel method, OK text, cancel text, OK callback.
    /// </summary>
    protected override void _OnOpen(params object[] obj)
    {
        lblContent.text = obj[0] as string;
        target = obj[1] as GameObject;
        okMethod = obj[2] as string;
        cancelMethod = obj[3] as string;
        okCallback = obj[6] as Action;
        string okText = obj[4] as string;
        string cancelText = obj[5] as string;
        lblOK.text = string.IsNullOrEmpty(okText) ? StormLocalization.Get("OK") : okText;
        lblCancel.text = string.IsNullOrEmpty(cancelText) ? StormLocalization.Get("Cancel") : cancelText;
        btnCancel.gameObject.SetActive(okCallback != null || !string.IsNullOrEmpty(cancelMethod));
    }

    public void OnOkClicked()
    {
        GameObject sendTo = target;
        string method = okMethod;
        Action callback = okCallback;
        CloseClick();
        if (callback != null)
        {
            callback();
        }
        else if (sendTo != null && !string.IsNullOrEmpty(method))
        {
            sendTo.SendMessage(method, SendMessageOptions.DontRequireReceiver);
        }
    }

    public void OnCancelClicked()
    {
        GameObject sendTo = target;
        string method = cancelMethod;
        CloseClick();
        if (sendTo != null && !string.IsNullOrEmpty(method))
        {
            sendTo.SendMessage(method, SendMessageOptions.DontRequireReceiver);
        }
    }
}
