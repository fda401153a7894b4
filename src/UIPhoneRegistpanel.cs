/*
 * Phone-registration tab with a resend cooldown. When PhonAuthen_Succ is called, sending codes is
 * locked for 60 seconds. Update counts down while the tab is active and updates the button label.
 * OnOpenPanel subtracts the real time that passed while the tab was hidden, so the lock keeps
 * running across tab switches. Registration checks the fields locally and then sends phone,
 * password and code to LoginManager.
 */
using UnityEngine;

public class UIPhoneRegistpanel : MonoBehaviour {
    public UIInput inputPhoneNumber;
    public UIInput inputPassword;
    public UIInput inputVarifyCode;
    public UIToggle toggleAgreenment;
    public UIButton btnSendMsg;
    public UILabel lblSendMsg;
    public UILabel lblErrorNotice;
    /// <summary>
    /// Real-time stamp taken on close and on open. OnOpenPanel measures the hidden interval from
    /// it.
    /// </summary>
    private float lastOpenTime;
    /// <summary>
    /// Seconds left in the resend cooldown. Zero means the send button is free.
    /// </summary>
    private float showTime = 0;
    public static UIPhoneRegistpanel UiPhone;
    void Awake()
    {
        UiPhone = this;
    }
    void Update()
    {
        if (gameObject.activeInHierarchy)
        {
            if (showTime > 0)
            {
                // Uses scaled frame time while visible, while time spent hidden is measured in
                // real time on reopen.
                showTime = showTime - Time.deltaTime;
                if (showTime <= 0)
                {
                    ResetSendVarifyCodeButton();
                }
                else
                {
                    // The seconds shown are cut down to a whole number, so 37.8 left is shown as
                    // 37s.
                    lblSendMsg.text = StormLocalization.Get("Login_Regist_SendMsgAgain") + "\n(" + ((int)showTime).ToString() + "s)";
                }
            }
        }
    }
    public void OnOpenAgreenmentClicked()
    {
        LoginManager.GetInstance().SetLoginState(LoginState.LS_USER_AGREENMENT);
    }

    public void OnClearPhoneNumberClicked()
    {
        inputPhoneNumber.value = string.Empty;
    }
    public void OnClearPasswordClicked()
    {
        inputPassword.value = string.Empty;
    }
    public void OnClearVarifyCodeClicked()
    {
        inputVarifyCode.value = string.Empty;
    }
    public void OnOpenPanel()
    {
        // Closed with 40 seconds left and reopened 15 real seconds later gives 25 left.
        showTime = showTime - (UnityEngine.Time.realtimeSinceStartup - lastOpenTime);
        // Once the cooldown has run out, the button and label are reset here because Update only
        // resets them when the count crosses zero while the tab is visible.
        if(showTime <=0)
        {
            showTime = 0 ;
            btnSendMsg.isEnabled = true;
            lblSendMsg.text = StormLocalization.Get("Login_Regist_SendMsg");
        }
        lastOpenTime = UnityEngine.Time.realtimeSinceStartup;
        lblErrorNotice.text = string.Empty;
        gameObject.SetActive(true);
    }
    public void OnClosePanel()
    {
        lastOpenTime = UnityEngine.Time.realtimeSinceStartup;
        gameObject.SetActive(false);
    }
    public void OnRegistClicked()
    {
        //手机快速注册
        Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.ClickAccountUI_PhoneRegist);
        string phoneNumber = inputPhoneNumber.value;
        string varifyCode = inputVarifyCode.value;
        string password = inputPassword.value;
        // The checks stop at the first failure: empty phone, empty code, empty password, phone
        // format, password length 6 to 12, Chinese characters, agreement toggle, then a numeric
        // code.
        if (string.IsNullOrEmpty(phoneNumber))
        {
            lblErrorNotice.text = StormLocalization.Get("Enter_Telephone");
            return;
        }
        if (string.IsNullOrEmpty(varifyCode))
        {
            lblErrorNotice.text = StormLocalization.Get("Enter_VarifyCode");
            return;
        }
        if (string.IsNullOrEmpty(password))
        {
            lblErrorNotice.text = StormLocalization.Get("Enter_Password");
            return;
        }

        if (!MUtils.IsTelePhone(phoneNumber))
        {
            lblErrorNotice.text = StormLocalization.Get("Enter_Correct_Telephone");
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
        if (MUtils.IsChinese(password))
        {
            lblErrorNotice.text = StormLocalization.Get("Password_Cannot_Chinese");
            return;
        }
        // Without a toggle assigned, the agreement check is skipped.
        if (toggleAgreenment != null && !toggleAgreenment.value)
        {
            lblErrorNotice.text = StormLocalization.Get("Read_Agreenmnet_First");
            return;
        }
        if (!MUtils.IsNumber(varifyCode))
        {
            lblErrorNotice.text = StormLocalization.Get("Enter_Correct_VarifyCode");
            return;
        }
        LoginManager.GetInstance().RegistAccountPhoneNew(phoneNumber, password, varifyCode);
        Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.ClickAccountUI_PhoneRegist_successSend);
    }
    public void OnSendVarifyCodeClicked()
    {
        string phoneNumber = inputPhoneNumber.value;
        if (string.IsNullOrEmpty(phoneNumber))
        {
            lblErrorNotice.text = StormLocalization.Get("Enter_Telephone");
            return;
        }
        if (!MUtils.IsTelePhone(phoneNumber))
        {
            lblErrorNotice.text = StormLocalization.Get("Enter_Correct_Telephone");
            return;
        }
        // Sending does not start the cooldown. The cooldown starts only when PhonAuthen_Succ is
        // called.
        LoginManager.GetInstance().GetPhoneVarifyCode(phoneNumber); 
    }
    public void PhonAuthen_Succ()
    {
        // Locks the send button for 60 seconds. Update and OnOpenPanel count this value down.
        showTime = 60;
        btnSendMsg.isEnabled = false;
    }
    public void ResetSendVarifyCodeButton()
    {
        // Ends the cooldown at once and restores the plain send label.
        showTime = 0;
        btnSendMsg.isEnabled = true;
        lblSendMsg.text = StormLocalization.Get("Login_Regist_SendMsg");
    }
}
