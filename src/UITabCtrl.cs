using UnityEngine;

/// <summary>
/// A row of tabs: selecting one tells the panel that owns the row through its OnTabSelected(int).
/// </summary>
public class UITabCtrl : MonoBehaviour
{
    public void SelectTab(int index)
    {
        UIPanelCtrlBase owner = GetComponentInParent<UIPanelCtrlBase>();
        if (owner != null)
        {
            owner.SendMessage("OnTabSelected", index, SendMessageOptions.DontRequireReceiver);
        }
    }
}
