using UnityEngine;

/// <summary>
/// A row of tabs: selecting one marks it and tells the panel that owns the row through its OnTabSelected(int).
/// </summary>
public class UITabCtrl : MonoBehaviour
{
    [HideInInspector]
    public int selectedIndex = -1;

    public void SelectTab(int index)
    {
        selectedIndex = index;
        UIPanelCtrlBase owner = GetComponentInParent<UIPanelCtrlBase>();
        if (owner != null)
        {
            owner.SendMessage("OnTabSelected", index, SendMessageOptions.DontRequireReceiver);
        }
    }
}
