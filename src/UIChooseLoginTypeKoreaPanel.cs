/*
 * Login-type chooser whose buttons start account login or open the guest notice panel, and report
 * each click as a mark point.
 */
using UnityEngine;

public class UIChooseLoginTypeKoreaPanel : UIPanelCtrlBase
{
    public UIButton btnQuickLogin;
    public UIButton btnAccountLogin;
    public UIButton btnRegist;
    public void AccountLogin()
    {
        // The mark point is sent after the login call returns.
        LoginManager.AccountLogin();
        Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.ClickAccountLogin);
    }
    public void YKLogin()
    {
        UIPanelManagerGlobal.GetInstance().OpenPanel("GuestRegistNotice");
        Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.ClickQuickLogin);
    }

    public void RegistAccount()
    {
    }
}
