/*
 * Notice panel on the guest-login path. Back returns to the new register state or to login-type
 * choice, depending on Config.useNewLoginUI. ContinueExperience clears the notice flag and then
 * starts the guest login.
 */
using UnityEngine;

public class UIProtectNoticePanel : UIPanelCtrlBase
{
    /// <summary>
    /// 返回
    /// </summary>
    public void Back()
    {
        if (Config.useNewLoginUI)
        {
            LoginManager.GetInstance().SetLoginState(LoginState.LS_NEW_LOGIN_REGIST);
        }
        else
        {
            LoginManager.GetInstance().SetLoginState(LoginState.LS_CHOOSE_LOGIN_TYPE);
        }
    }

    /// <summary>
    /// 继续体验
    /// </summary>
    public void ContinueExperience()
    {
        LoginManager.IsShowProtectNotice = false;
        LoginManager.YKLogin();
    }
}
