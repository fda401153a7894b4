/*
 * Normal-registration tab. It checks the account, password and confirmation locally, shows the
 * first failing rule as a localized message, and then asks LoginManager to register the account.
 */
using UnityEngine;

public class UINormalRegistpanel : MonoBehaviour {
    public UIInput inputAccount;
    public UIInput inputPassword;
    public UIInput inputPasswordConfirm;
    public UIInput inputPhoneNumber;
    public UIToggle toggleAgreenment;
    public UILabel lblErrorNotice;
    /// <summary>
    /// Static handle to this tab, set in Awake. With several instances it refers to whichever woke
    /// last.
    /// </summary>
    public static UINormalRegistpanel UiPhone;
    void Awake()
    {
        UiPhone = this;
    }
    public void OnOpenPanel()
    {
        gameObject.SetActive(true);
        // Only the error text is cleared. The input fields keep their earlier contents.
        lblErrorNotice.text = string.Empty;
    }
    public void OnClosePanel()
    {
        gameObject.SetActive(false);
    }
    public void OnOpenAgreenmentClicked()
    {
        // Changes the global login state instead of opening a panel directly.
        LoginManager.GetInstance().SetLoginState(LoginState.LS_USER_AGREENMENT);
    }
    public void OnClearAccountClicked()
    {
        inputAccount.value = string.Empty;
    }
    public void OnClearPasswordClicked()
    {
        inputPassword.value = string.Empty;
    }
    public void OnClearPasswordConfirmClicked()
    {
        inputPasswordConfirm.value = string.Empty;
    }
    public void OnClearPhoneNumberClicked()
    {
        inputPhoneNumber.value = string.Empty;
    }
    public void OnRegistClicked()
    {
        //点击账户注册
        Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.ClickAccountUI_AccountRegist);
        string userName = inputAccount.value;
        string password = inputPassword.value;
        // Left empty, so the phone argument passed to RegistAccountNormal is always string.Empty
        // here.
        string phoneNum = string.Empty;
        string passwordConfirm = string.Empty;
        // The checks stop at the first failure: empty account, empty password, empty confirmation,
        // account length 6 to 12, password length 6 to 12, Chinese characters, then mismatch. So a
        // mismatched but too-short password reports the length error.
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
        passwordConfirm = inputPasswordConfirm.value;
        if (string.IsNullOrEmpty(passwordConfirm))
        {
            lblErrorNotice.text = StormLocalization.Get("Enter_PasswordConfirm");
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
        // An ordinary case-sensitive string comparison.
        if (password != passwordConfirm)
        {
            lblErrorNotice.text = StormLocalization.Get("PasswordConfirm_Not_Match");
            return;
        }
        LoginManager.GetInstance().RegistAccountNormal(userName, password,phoneNum);
        // Marked after the request is handed to LoginManager.
        Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.ClickAccountUI_AccountRegist_successSend);
    }
}
