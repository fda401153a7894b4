/*
 * Login tab. Opening it picks an account to show: the saved account if it is short enough,
 * otherwise the newest history entry, otherwise nothing. The saved password is filled in only when
 * the shown account is the saved one. Pressing login checks the fields and then sends the
 * credentials to LoginManager.
 */
using UnityEngine;
public class UINormalLoginpanel : MonoBehaviour
{
    public UIDropDownChooseList popupListAccount;
    public UIInput inputPassword;
    public UILabel lblErrorNotice;
    /// <summary>
    /// Set on every OnOpenPanel call. It stays null until the container opens this tab, and
    /// OnRegistClicked checks for that.
    /// </summary>
    public UILoginAndRegistpanel parentPanel;
    public GameObject objForgetPassword;
    /// <summary>
    /// Static handle to this tab, set in Awake. With several instances it points to whichever woke
    /// last.
    /// </summary>
    public static UINormalLoginpanel UiPhone;
    void Awake()
    {
        UiPhone = this;
    }
    public void OnOpenPanel(UILoginAndRegistpanel LRPanel)
    {
        parentPanel = LRPanel;
        // Closes the drop-down if it was left open.
        if (popupListAccount.ArrowDirectionStatus == EmArrowStatus.Up)
        {
            popupListAccount.OnArrowUpClicked();
        }
        // Saved accounts longer than 14 counted characters are skipped, and the history is used
        // instead.
        if (!string.IsNullOrEmpty(LoginManager.loginAccount) && MUtils.GetCharactorCount(LoginManager.loginAccount) <= 14)
        {
            popupListAccount.CurAccountName = LoginManager.loginAccount;
        }
        else
        {
            if (LoginManager.everLoginAccountLst.Count != 0)
            {
                popupListAccount.CurAccountName = LoginManager.everLoginAccountLst[0];
            }
            else
            {
                popupListAccount.CurAccountName = string.Empty;
            }
        }
        // The password is never shown under a different account than the one it was saved with.
        if (!string.IsNullOrEmpty(LoginManager.loginPassword) && popupListAccount.CurAccountName == LoginManager.loginAccount)
        {
            inputPassword.value = LoginManager.loginPassword;
        }
        else
        {
            inputPassword.value = string.Empty;
        }
        lblErrorNotice.text = string.Empty;
        gameObject.SetActive(true);
    }
    public void OnClosePanel()
    {
        gameObject.SetActive(false);
    }
    public void OnClearAccountClicked()
    {
        popupListAccount.CurAccountName = string.Empty;
    }
    public void OnClearPasswordClicked()
    {
        inputPassword.value = string.Empty;
    }

    public void OnLoginClicked()
    {
        //点击登录
        Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.ClickAccountUI_Login);
        // Uses the typed text if the user edited the field, and otherwise the full stored name.
        // This way a shortened display never gets sent.
        string userName = popupListAccount.IsPlayerEnterAccountSelf() ? 
            popupListAccount.inputAccount.value : popupListAccount.CurAccountName;
        string password = inputPassword.value;
        // The checks stop at the first failure: empty account, empty password, account length 6 to
        // 12, password length 6 to 12, then Chinese characters in the account or password.
        if (string.IsNullOrEmpty(userName))
        {
            lblErrorNotice.text = StormLocalization.Get("Enter_Account");
            return;
        }
        if (string.IsNullOrEmpty(password))
        {
            lblErrorNotice.text = StormLocalization.Get("Enter_Password");
            return;
        }
        if (MUtils.GetCharactorCount(userName) < 6)
        {
            lblErrorNotice.text = StormLocalization.Get("Account_Length_Short");
            return;
        }
        if (MUtils.GetCharactorCount(userName) > 12)
        {
            lblErrorNotice.text = StormLocalization.Get("Account_Length_Long");
            return;
        }
        if (MUtils.GetCharactorCount(password) < 6)
        {
            lblErrorNotice.text = StormLocalization.Get("Password_Length_Short");
            return;
        }
        if (MUtils.GetCharactorCount(password) > 12)
        {
            lblErrorNotice.text = StormLocalization.Get("Password_Length_Long");
            return;
        }
        if (MUtils.IsChinese(userName))
        {
            lblErrorNotice.text = StormLocalization.Get("Account_Cannot_Chinese");
            return;
        }
        if (MUtils.IsChinese(password))
        {
            lblErrorNotice.text = StormLocalization.Get("Password_Cannot_Chinese");
            return;
        }
        LoginManager.GetInstance().AccountLoginCenterServer(userName, password);
        // The second mark point records only that the request was sent, not whether it succeeded.
        Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.ClickAccountUI_Login_successSend);
    }
    public void OnRegistClicked()
    {
        if(parentPanel != null)
        {
            parentPanel.uiTab.SelectTab(1);
        }
    }
    public void OnForgetPasswordClicked()
    {
        LoginManager.GetInstance().SetLoginState(LoginState.LS_FIND_PASSWORD);
    }

}
