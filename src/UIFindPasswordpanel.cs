/*
 * Password-recovery form. It checks the account and phone fields locally, shows the first failing
 * rule as a localized message, and only then asks LoginManager to send the recovery request. Both
 * return buttons set the same login state.
 */
using UnityEngine;
public class UIFindPasswordpanel:UIPanelCtrlBase
{
    public UIInput inputAccount;
    public UIInput inputPhoneNumber;
    public UILabel lblErrorNotice;
    /// <summary>
    /// Static handle to this form, set in Awake. With several instances it holds whichever woke
    /// last.
    /// </summary>
    public static UIFindPasswordpanel UiPhone;
    private void Awake()
    {
        UiPhone = this;
    }
    protected override void _OnOpen(params object[] obj)
    {
        // Only the error text is reset on open. The inputs keep what was last entered.
        lblErrorNotice.text = string.Empty;
    }
    public void OnClearPhoneNumberClicked()
    {
        inputPhoneNumber.value = string.Empty;
    }
    public void OnClearAccountClicked()
    {
        inputAccount.value = string.Empty;
    }
    public void OnReturnLoginRegistClicked()
    {
        LoginManager.GetInstance().SetLoginState(LoginState.LS_NEW_LOGIN_REGIST);
    }
    public void OnGotoLoginPanelClicked()
    {
        LoginManager.GetInstance().SetLoginState(LoginState.LS_NEW_LOGIN_REGIST);

    }
    public void OnFindPasswordClicked()
    {
        string userName = inputAccount.value;
        string phoneNumber = inputPhoneNumber.value;
        // The checks run in a fixed order and stop at the first failure: empty account, empty
        // phone, Chinese characters in the account, account length from 6 to 12 counted by
        // GetCharactorCount, then phone format. Only one message is ever shown.
        if (string.IsNullOrEmpty(userName))
        {
            lblErrorNotice.text = StormLocalization.Get("Enter_Correct_Account");
            return;
        }
        if (string.IsNullOrEmpty(phoneNumber))
        {
            lblErrorNotice.text = StormLocalization.Get("Enter_Telephone");
            return;
        }
        if (MUtils.IsChinese(userName))
        {
            lblErrorNotice.text = StormLocalization.Get("Account_Cannot_Chinese");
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
        if (!MUtils.IsTelePhone(phoneNumber))
        {
            lblErrorNotice.text = StormLocalization.Get("Enter_Correct_Telephone");
            return;
        }
        // The third argument is always an empty string here.
        LoginManager.GetInstance().SendFindPassword(userName, phoneNumber,string.Empty);
    }
}
