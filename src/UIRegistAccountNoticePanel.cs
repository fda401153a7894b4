/*
 * Notice shown to guest-login users. One button clears the stored login data and starts account
 * login, and the other continues guest login. Each click records a mark point first and then
 * closes the panel.
 */
using UnityEngine;

public class UIRegistAccountNoticePanel : UIPanelCtrlBase {
    public void OnRegistAccountClicked()
    {
        Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.ClickQuickLoginToRegister);
        //点击YK登陆跳转账户登录
        LoginManager.SetLoginInfo(false, string.Empty, string.Empty);
        LoginManager.AccountLogin();
        
        CloseClick();
    }
    public void OnYKLoginClicked()
    {
        Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.ClickQuickLoginToContinue);
        LoginManager.YKLogin();
        CloseClick();
    }
}
