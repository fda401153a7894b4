/*
 * Login-type chooser. Its buttons start account login, open the guest notice panel, start QQ or
 * WeChat login through TencentGameSdk, or switch LoginManager to the new-registration state. The
 * quick-login and account-login buttons are activated in Awake and again on every open. The
 * registration button is activated only on open.
 */
using UnityEngine;

public class UIChooseLoginTypePanel : UIPanelCtrlBase {
    public UIButton btnThirdPlatformLogin;
    public UIButton btnQuickLogin;
    public UIButton btnAccountLogin;
    public UIButton btnQQ;
    public UIButton btnWeixin;
    public UIButton btnRegist;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        btnQuickLogin.gameObject.SetActive(true);
        btnAccountLogin.gameObject.SetActive(true);
        btnRegist.gameObject.SetActive(true);
    }

    public void AccountLogin()
    {
        LoginManager.AccountLogin();
        Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.ClickAccountLogin);
    }
    public void YKLogin()
    {
        UIPanelManagerGlobal.GetInstance().OpenPanel("GuestRegistNotice");
        Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.ClickQuickLogin);
    }
    public void QQLogin()
    {
        // A platform controller must be present, and the SDK is called only on Android. Otherwise
        // the click does nothing.
        BasePlatform platform = PlatformManager.GetInstance().GetCurrentPlatformController();
        if (null != platform)
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                // The argument passed here differs from the one in WeiXinLogin. That argument is
                // the only difference between the two methods.
                TencentGameSdk.login("0");
            }
        }
    }
    public void WeiXinLogin()
    {
        BasePlatform platform = PlatformManager.GetInstance().GetCurrentPlatformController();
        if (null != platform)
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                TencentGameSdk.login("1");
            }
        }
    }

    public void RegistAccount()
    {
        // The panel stays open. Any change of screen comes from LoginManager reacting to the new
        // state.
        LoginManager.GetInstance().SetLoginState(LoginState.LS_NEW_REGIST);
    }

    void Awake()
    {
        btnQuickLogin.gameObject.SetActive(true);
        btnAccountLogin.gameObject.SetActive(true);
    }
}
