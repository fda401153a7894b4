/// <summary>
/// The prompt shown when a request has failed three times; its button sends the failed requests again.
/// </summary>
public class UIReconnectPanel : UIPanelCtrlBase
{
    public static bool panelIsOpen = false;

    public UILabel lblText;

    public static void OpenReconnectPanel(string text)
    {
        if (panelIsOpen)
        {
            return;
        }
        panelIsOpen = true;
        UIPanelManagerGlobal.GetInstance().OpenPanel("UIReconnectPanel", text);
    }

    protected override void _OnOpen(params object[] obj)
    {
        lblText.text = obj[0] as string;
    }

    public void OnReconnectClicked()
    {
        panelIsOpen = false;
        CloseClick();
        NetService.ResendExceptionPackage();
    }
}
