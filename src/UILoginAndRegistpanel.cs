/*
 * Container that hosts the login, normal-registration and phone-registration subpanels and
 * switches between them by tab.
 */
using UnityEngine;

/// <summary>
/// Tabbed container: tab 0 is login, 1 is normal registration, 2 is phone registration.
/// </summary>
public class UILoginAndRegistpanel : UIPanelCtrlBase
{
    public UITabCtrl uiTab;
    public UINormalLoginpanel normalLoginPanel;
    public UINormalRegistpanel normalRegistPanel;
    public UIPhoneRegistpanel phoneRegistPanel;
    /// <summary>
    /// Reference to this component, passed to the login subpanel so it can switch this container's
    /// tabs.
    /// </summary>
    public UILoginAndRegistpanel thisPanel;
    void Awake()
    {
        thisPanel = GetComponent<UILoginAndRegistpanel>();
    }
    public void OnReturnLoginRegistClicked()
    {
        UIPanelManagerLogin.GetInstance().OpenPanel("ChooseLoginTypePanelKorea");
    }
    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen();
        // An optional first argument must be an int tab index. Without one, the choice depends on
        // saved account data.
        if(obj != null && obj.Length > 0)
        {
            int index = (int)obj[0];
            uiTab.SelectTab(index);
        }
        else
        {
            // With no saved account and no account history, the registration tab opens first.
            // Otherwise the login tab opens.
            if(string.IsNullOrEmpty(LoginManager.loginAccount) && LoginManager.everLoginAccountLst.Count == 0)
            {
                uiTab.SelectTab(1);
            }
            else
            {
                uiTab.SelectTab(0);
            }
        }
    }
    protected override void _OnClose()
    {
        base._OnClose();
    }
    public void OnTabSelected(int index)
    {
        // Shows one subpanel and hides the other two. Only the login subpanel receives the
        // container. Any index outside 0 to 2 changes nothing.
        switch (index)
        {
            case 0:
                normalLoginPanel.OnOpenPanel(thisPanel);
                normalRegistPanel.OnClosePanel();
                phoneRegistPanel.OnClosePanel();
                break;
            case 1:
                normalLoginPanel.OnClosePanel();
                normalRegistPanel.OnOpenPanel();
                phoneRegistPanel.OnClosePanel();
                break;
            case 2:
                normalLoginPanel.OnClosePanel();
                normalRegistPanel.OnClosePanel();
                phoneRegistPanel.OnOpenPanel();
                break;
        }
    }
   
}
