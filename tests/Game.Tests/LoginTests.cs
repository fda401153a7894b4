/*
 * Walks the account flow from first start to entering the game. It covers the user agreement,
 * choosing account or guest login, login and registration by name or phone, and the
 * remembered-account drop-down. It also covers password recovery, changing account and binding a
 * guest to a new account. Each test builds a fresh game, mostly through StartAccepted, which seeds
 * the client's saved preferences first. It then clicks and types into panels and checks the
 * rendered screen, the fake server's log and the accounts in its world data.
 */
using System.Linq;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class LoginTests
{
    /// <summary>A start with the user agreement already accepted and, when given, a saved login.</summary>
    static TestGame StartAccepted(string account = null, string password = "", bool guest = false, string remembered = "")
    {
        // The preferences below are written after construction but before Start, so they are in
        // place when the client starts.
        TestGame game = new TestGame();
        PlayerPrefs.SetInt("IsShowUserAgreenment", 1);
        // Remembered accounts are one string of names, each followed by '|', as in
        // "player01|abcdefghijklmnop|". The default empty string leaves the drop-down empty.
        PlayerPrefs.SetString("FBLX_EverLoginAccount", remembered);
        // Only a non-null account writes a saved login. The guest flag marks it as a device login,
        // whose account is the device identifier in the binding test.
        if (account != null)
        {
            PlayerPrefs.SetInt("FBLX_IsYKLogin", guest ? 1 : 0);
            PlayerPrefs.SetString("FBLX_LoginAccount", account);
            PlayerPrefs.SetString("FBLX_LoginPassword", password);
        }
        return game.Start();
    }

    /// <summary>The localised text of a key, which must exist.</summary>
    static string Text(string key)
    {
        // Fails when Get returns the key itself, so a missing or misspelt key cannot let a screen
        // check pass by matching the raw key.
        Assert.NotEqual(key, StormLocalization.Get(key));
        return StormLocalization.Get(key);
    }

    static JsonObject Account(TestGame game, string name)
    {
        // FirstOrDefault gives null when no account has that name. Callers that index the result
        // then fail with a NullReferenceException rather than an assertion.
        return game.World["accounts"].AsArray().Select(a => a.AsObject()).FirstOrDefault(a => (string)a["name"] == name);
    }

    [Fact]
    public void TheAgreementNeedsBothTogglesAndOkGoesOnToRegistration()
    {
        using (TestGame game = new TestGame().Start())
        {
            // Only the left toggle is ticked: OK stays disabled, and clicking it anyway shows the
            // read-first notice.
            game.Do("click toggleAgreenmentLeft OnClick");
            game.Do("click UIAgreementKorea OnToggleValueChange");
            Assert.Contains("button btnOK: disabled", game.Screen());
            game.Do("click UIAgreementKorea OnOkBtnClicked");
            Assert.Contains(Text("Read_UserAgreenmnet_First"), game.Screen());
            game.Do("click UINoticePanel OnOkClicked");

            game.Do("click toggleAgreenmentRight OnClick");
            game.Do("click UIAgreementKorea OnToggleValueChange");
            Assert.Contains("button btnOK: enabled", game.Screen());
            game.Do("click UIAgreementKorea OnOkBtnClicked");
            // Accepting stores the same flag that StartAccepted sets directly. The first page
            // after it is registration, not login.
            Assert.Equal(1, PlayerPrefs.GetInt("IsShowUserAgreenment"));
            Assert.Contains("[LoginAndRegistpanelKorea]", game.Screen());
            Assert.Contains("normalRegistPanel/inputAccount", game.Screen());
            Assert.DoesNotContain("normalLoginPanel", game.Screen());
        }
    }

    [Fact]
    public void TheLoginTypeLeadsToAccountLoginOrTheGuestNotice()
    {
        using (TestGame game = StartAccepted())
        {
            Assert.Contains("[ChooseLoginTypePanelKorea]", game.Screen());
            game.Do("click ChooseLoginTypePanelKorea AccountLogin");
            Assert.Contains("[LoginAndRegistpanelKorea]", game.Screen());
            // Returns to the type choice so the guest path can be tried in the same game.
            game.Do("click LoginAndRegistpanelKorea OnReturnLoginRegistClicked");
            game.Do("click ChooseLoginTypePanelKorea YKLogin");
            Assert.Contains("[GuestRegistNotice]", game.Screen());
            game.Do("click GuestRegistNotice OnRegistAccountClicked");
            Assert.DoesNotContain("[GuestRegistNotice]", game.Screen());
            Assert.Contains("[LoginAndRegistpanelKorea]", game.Screen());
            // Leaving the guest notice for registration does not switch the client into guest
            // login.
            Assert.False(LoginManager.isYKLogin);
        }
    }

    [Fact]
    public void AGuestSeesTheProtectNoticeOnceAndLogsInByDeviceId()
    {
        using (TestGame game = StartAccepted())
        {
            game.Do("click ChooseLoginTypePanelKorea YKLogin");
            game.Do("click GuestRegistNotice OnYKLoginClicked");
            Assert.Contains("[ProtectNoticePanel]", game.Screen());
            // Back abandons the guest path. The second attempt below must show the notice again,
            // and this time it is continued.
            game.Do("click ProtectNoticePanel Back");
            Assert.Contains("[ChooseLoginTypePanelKorea]", game.Screen());

            game.Do("click ChooseLoginTypePanelKorea YKLogin");
            game.Do("click GuestRegistNotice OnYKLoginClicked");
            game.Do("click ProtectNoticePanel ContinueExperience");
            game.Wait(0.5f);
            // Single also checks that exactly one guest account was created, tied to this device's
            // identifier.
            JsonObject guest = game.World["accounts"].AsArray().Select(a => a.AsObject()).Single(a => (bool?)a["guest"] == true);
            Assert.Equal(SystemInfo.deviceUniqueIdentifier, (string)guest["device"]);
            string id = guest["userID"].ToString();
            // The label shows the guest text and only the first four characters of the user ID. An
            // ID of 12345678 would read as that text followed by 1234..
            Assert.Contains("label lblUserID: \"" + Text("Login_YK") + id.Substring(0, 4) + "..\"", game.Screen());
            // Guest logins are not added to the remembered accounts.
            Assert.Empty(LoginManager.everLoginAccountLst);

            // After a restart the guest is logged in again by device with the same user ID. The
            // Single below shows that no second guest account was created.
            game.Restart();
            Assert.Contains("[LoginGamePanel]", game.Screen());
            Assert.Equal(id, LoginManager.GetInstance().userID);
            Assert.Single(game.World["accounts"].AsArray(), a => (bool?)a["guest"] == true);
        }
    }

    [Fact]
    public void AnAccountLogsInAfterAWrongPasswordAndLogsInByItselfOnTheNextStart()
    {
        using (TestGame game = StartAccepted())
        {
            game.Do("click ChooseLoginTypePanelKorea AccountLogin");
            // Tab 0 is the login form; the account page otherwise opens on registration.
            game.Do("click LoginAndRegistpanelKorea.uiTab SelectTab 0");
            game.Do("type popupListAccount.inputAccount player01");
            game.Do("type normalLoginPanel.inputPassword wrong123");
            game.Do("click normalLoginPanel OnLoginClicked");
            game.Wait(0.2f);
            Assert.Contains("label normalLoginPanel/lblErrorNotice: \"" + Text("LOGIN_PASSWORD_ERROR") + "\"", game.Screen());

            game.Do("type normalLoginPanel.inputPassword secret01");
            game.Do("click normalLoginPanel OnLoginClicked");
            game.Wait(0.2f);
            Assert.Contains("[LoginGamePanel]", game.Screen());

            game.Restart();
            // The restart sent the saved name and the correct password with no input from the
            // test, and the logged reply starts as the pattern requires.
            Assert.Contains(game.serverLog, l => Regex.IsMatch(l, "^login.py userName=player01&passWord=secret01.* -> 1&10001&"));
            Assert.Contains("label lblUserID: \"player01\"", game.Screen());
        }
    }

    [Fact]
    public void TheDropDownPicksAndDeletesRememberedAccounts()
    {
        using (TestGame game = StartAccepted("player01", "", false, "player01|abcdefghijklmnop|"))
        {
            // The saved login name is prefilled into the account field.
            Assert.Contains("input normalLoginPanel/popupListAccount/inputAccount: \"player01\"", game.Screen());
            game.Do("click popupListAccount OnArrowDownClicked");
            // The sixteen-letter name shows as its first twelve letters followed by "...".
            // CurAccountName below keeps the full name.
            Assert.Contains("lblAccountName: \"abcdefghijkl...\"", game.Screen());
            // Item 1 is the second remembered name, since the saved string lists player01 first.
            game.Do("click popupListAccount.gridDownList SelectItem 1");
            Assert.Equal("abcdefghijklmnop", UINormalLoginpanel.UiPhone.popupListAccount.CurAccountName);
            Assert.Contains("inputAccount: \"abcdefghijkl...\"", game.Screen());

            game.Do("click popupListAccount OnArrowDownClicked");
            // Deleting player01 removes it from the saved list and leaves the trailing separator
            // after the remaining name. It also clears the saved login, because it was the current
            // account.
            game.Do("click popupListAccount.gridDownList.itemObjList[0] OnBtnDeleteClick");
            Assert.Equal("abcdefghijklmnop|", PlayerPrefs.GetString("FBLX_EverLoginAccount"));
            Assert.Equal("", PlayerPrefs.GetString("FBLX_LoginAccount"));
            Assert.Single(UINormalLoginpanel.UiPhone.popupListAccount.gridDownList.itemObjList);
        }
    }

    [Fact]
    public void RegistrationRefusesAUsedNameAndLogsTheNewAccountIn()
    {
        using (TestGame game = StartAccepted())
        {
            game.Do("click ChooseLoginTypePanelKorea AccountLogin");
            game.Do("type normalRegistPanel.inputAccount player01");
            game.Do("type normalRegistPanel.inputPassword newpass1");
            game.Do("type normalRegistPanel.inputPasswordConfirm newpass1");
            game.Do("click normalRegistPanel OnRegistClicked");
            game.Wait(0.2f);
            // player01 already exists in the fake world, so registration is refused with the
            // used-name text.
            Assert.Contains("label normalRegistPanel/lblErrorNotice: \"" + Text("REGISTER_USENAME_USED") + "\"", game.Screen());

            // Only the name changes; both password fields keep newpass1 from the refused attempt.
            game.Do("type normalRegistPanel.inputAccount newbie77");
            game.Do("click normalRegistPanel OnRegistClicked");
            game.Wait(0.2f);
            Assert.Equal("newpass1", (string)Account(game, "newbie77")["password"]);
            Assert.Contains("label lblUserID: \"newbie77\"", game.Screen());
            // A new registration logs the account in and puts its name at the front of the
            // remembered accounts.
            Assert.Equal("newbie77", LoginManager.everLoginAccountLst[0]);
        }
    }

    [Fact]
    public void PhoneRegistrationSendsACodeCountsDownAndRefusesAWrongCode()
    {
        using (TestGame game = StartAccepted())
        {
            game.Do("click ChooseLoginTypePanelKorea AccountLogin");
            game.Do("click LoginAndRegistpanelKorea.uiTab SelectTab 2");
            game.Do("type phoneRegistPanel.inputPhoneNumber 01055556666");
            game.Do("click phoneRegistPanel OnSendVarifyCodeClicked");
            // Ten seconds after sending, the resend button is disabled and counts down from 60: 60
            // - 10 gives the 50s shown.
            game.Wait(10);
            Assert.Contains("button phoneRegistPanel/btnSendMsg: disabled", game.Screen());
            Assert.Contains("label phoneRegistPanel/lblSendMsg: \"" + Text("Login_Regist_SendMsgAgain") + "\n(50s)\"", game.Screen());
            // The code is read from the fake server's SMS log line. Single fails if no code, or
            // more than one, was sent to this number.
            string code = game.serverLog.Select(l => Regex.Match(l, "sms to 01055556666: your registration code is (\\d+)")).Single(m => m.Success).Groups[1].Value;

            game.Do("type phoneRegistPanel.inputPassword phone123");
            // Types a code sure to differ from the real one: 654321 if the real code is 123456,
            // otherwise 123456.
            game.Do("type phoneRegistPanel.inputVarifyCode " + (code == "123456" ? "654321" : "123456"));
            // The agreement must be ticked, or the form stops at the read-agreement check, as the
            // field-check test shows.
            game.Do("click phoneRegistPanel.toggleAgreenment OnClick");
            game.Do("click phoneRegistPanel OnRegistClicked");
            game.Wait(0.2f);
            Assert.Contains("label phoneRegistPanel/lblErrorNotice: \"" + Text("NEWPHONEREGISTERED_IDENTIFYCODE_ERROR") + "\"", game.Screen());

            // Another 50 seconds make 60 in all, so the countdown has run out and sending is
            // enabled again.
            game.Wait(50);
            Assert.Contains("button phoneRegistPanel/btnSendMsg: enabled", game.Screen());
            game.Do("type phoneRegistPanel.inputVarifyCode " + code);
            game.Do("click phoneRegistPanel OnRegistClicked");
            game.Wait(0.2f);
            // A phone registration creates an account named by the phone number, which also
            // becomes the shown user ID.
            Assert.Equal("01055556666", (string)Account(game, "01055556666")["phone"]);
            Assert.Contains("label lblUserID: \"01055556666\"", game.Screen());
        }
    }

    [Fact]
    public void FindPasswordIsRefusedForAnotherPhoneAndSentForTheAccountsPhone()
    {
        using (TestGame game = StartAccepted())
        {
            game.Do("click ChooseLoginTypePanelKorea AccountLogin");
            game.Do("click LoginAndRegistpanelKorea.uiTab SelectTab 0");
            game.Do("click normalLoginPanel OnForgetPasswordClicked");
            game.Do("type FindPasswordpanel.inputAccount player01");
            // This number is not the phone bound to player01, so the server refuses with the
            // bind-phone error.
            game.Do("type FindPasswordpanel.inputPhoneNumber 01099998888");
            game.Do("click FindPasswordpanel OnFindPasswordClicked");
            game.Wait(0.2f);
            Assert.Contains("label lblErrorNotice: \"" + Text("FINDPASSWORD_BINDPHONE_ERROR") + "\"", game.Screen());

            game.Do("type FindPasswordpanel.inputPhoneNumber 01012345678");
            game.Do("click FindPasswordpanel OnFindPasswordClicked");
            game.Wait(0.2f);
            // The password goes by SMS to the bound phone. The client then shows the success
            // notice and fills the account into the login form.
            Assert.Contains(game.serverLog, l => l == "sms to 01012345678: the password of player01 is secret01");
            Assert.Contains(Text("Password_FindBack_OK"), game.Screen());
            Assert.Contains("input normalLoginPanel/popupListAccount/inputAccount: \"player01\"", game.Screen());
        }
    }

    [Fact]
    public void TheLoginGamePanelShowsServerAndAccountAndChangeAccountGoesBackToTheLoginType()
    {
        using (TestGame game = StartAccepted("player01", "secret01"))
        {
            string screen = game.Screen();
            Assert.Contains("label lblServerName: \"Ember\"", screen);
            Assert.Contains("sprite serverStatus: BQ_NEW", screen);
            Assert.Contains("label lblUserID: \"player01\"", screen);

            // Changing account clears the saved account name and returns to the login type choice.
            game.Do("click LoginGamePanel ChangeAccount");
            Assert.Contains("[ChooseLoginTypePanelKorea]", game.Screen());
            Assert.DoesNotContain("[LoginGamePanel]", game.Screen());
            Assert.Equal("", LoginManager.loginAccount);
        }
    }

    [Fact]
    public void ARegistrationWhileBindingBindsTheGuestInsteadOfLoggingIn()
    {
        // Starts with a saved guest login whose account is this device's identifier, so the guest
        // is logged in by device once the protect notice is continued.
        using (TestGame game = StartAccepted(SystemInfo.deviceUniqueIdentifier, "", true))
        {
            game.Do("click ProtectNoticePanel ContinueExperience");
            game.Wait(0.2f);
            game.Do("click LoginGamePanel EnterGame");
            game.Wait(2);
            // Keeps the guest's user ID to match it against the bind request in the server log.
            string guestId = LoginManager.GetInstance().userID;

            game.Do("open Global UIBindAccountPanel");
            // Opening the bind panel sets a flag that stays set. Choosing to bind sets
            // isBindAccountIng, which is cleared again once the bind is answered.
            Assert.True(LoginManager.everOpendBindAccountPanel);
            game.Do("click UIBindAccountPanel OnBindAccountClicked");
            Assert.True(LoginManager.isBindAccountIng);
            game.Do("type BindAccountRegistKoreapanel.inputAccount bound01");
            game.Do("type BindAccountRegistKoreapanel.inputPassword bound123");
            game.Do("type BindAccountRegistKoreapanel.inputPasswordConfirm bound123");
            // While binding, registering creates the new account and sends CG_Role_Bind for the
            // guest instead of logging the new account in. The game therefore stays in the main
            // city.
            game.Do("click BindAccountRegistKoreapanel OnRegistClicked");
            game.Wait(1);

            string bound = Account(game, "bound01")["userID"].ToString();
            Assert.False(LoginManager.isBindAccountIng);
            Assert.Contains(game.serverLog, l => Regex.IsMatch(l, "^hr uid=" + guestId + " serial=\\d+ message " + NetMessageType.CG_Role_Bind + "$"));
            // The fake world records the bind on the guest account as boundTo, holding the new
            // account's user ID.
            Assert.Equal(bound, (string)game.World["accounts"].AsArray().Single(a => (bool?)a["guest"] == true)["boundTo"]);
            Assert.Contains("[MainCityPanel]", game.Screen());
            Assert.DoesNotContain("[LoginGamePanel]", game.Screen());

            // Closes the notice still on screen from the first bind before trying again.
            game.Do("click UINoticePanel OnOkClicked");
            game.Do("open Global UIBindAccountPanel");
            game.Do("click UIBindAccountPanel OnBindAccountClicked");
            game.Do("type BindAccountRegistKoreapanel.inputAccount bound02");
            game.Do("type BindAccountRegistKoreapanel.inputPassword bound123");
            game.Do("type BindAccountRegistKoreapanel.inputPasswordConfirm bound123");
            game.Do("click BindAccountRegistKoreapanel OnRegistClicked");
            game.Wait(1);
            // A second bind of the same guest is refused with a notice. It leaves the earlier
            // boundTo untouched and opens no reconnect panel.
            Assert.Contains("The account could not be bound.", game.Screen());
            Assert.DoesNotContain("[UIReconnectPanel]", game.Screen());
            Assert.Equal(bound, (string)game.World["accounts"].AsArray().Single(a => (bool?)a["guest"] == true)["boundTo"]);
            Assert.Contains("[MainCityPanel]", game.Screen());
        }
    }

    [Fact]
    public void EachFieldCheckOfTheLoginAndRegistrationFormsShowsItsMessage()
    {
        using (TestGame game = StartAccepted())
        {
            game.Do("click ChooseLoginTypePanelKorea AccountLogin");
            game.Do("click LoginAndRegistpanelKorea.uiTab SelectTab 0");
            // Each case is account, password and expected text key. The lengths bracket the
            // limits: 3 characters are too short and 13 too long, while the 8 of player01 and
            // secret01 pass. Chinese characters are refused in either field.
            foreach (string[] c in new[] {
                new[] { "", "secret01", "Enter_Account" }, new[] { "player01", "", "Enter_Password" },
                new[] { "abc", "secret01", "Account_Length_Short" }, new[] { "abcdefghijklm", "secret01", "Account_Length_Long" },
                new[] { "player01", "abc", "Password_Length_Short" }, new[] { "player01", "abcdefghijklm", "Password_Length_Long" },
                new[] { "玩家abcd", "secret01", "Account_Cannot_Chinese" }, new[] { "player01", "密码abcd", "Password_Cannot_Chinese" } })
            {
                // The value is quoted so that an empty string is still typed, replacing what the
                // previous case left in the field.
                game.Do("type popupListAccount.inputAccount \"" + c[0] + "\"");
                game.Do("type normalLoginPanel.inputPassword \"" + c[1] + "\"");
                game.Do("click normalLoginPanel OnLoginClicked");
                // The label is checked right after the click with no wait, so these messages come
                // from the client before any request.
                Assert.Equal(Text(c[2]), UINormalLoginpanel.UiPhone.lblErrorNotice.text);
            }

            game.Do("click LoginAndRegistpanelKorea.uiTab SelectTab 1");
            // Cases are account, password, confirmation and expected key. The first case shows
            // that an empty password is reported even with a confirmation typed.
            foreach (string[] c in new[] {
                new[] { "newbie77", "", "abc", "Enter_Password" }, new[] { "newbie77", "abcdef", "", "Enter_PasswordConfirm" },
                new[] { "newbie77", "abc", "abc", "Password_Length_Short" }, new[] { "newbie77", "abcdef", "abcdeg", "PasswordConfirm_Not_Match" } })
            {
                game.Do("type normalRegistPanel.inputAccount \"" + c[0] + "\"");
                game.Do("type normalRegistPanel.inputPassword \"" + c[1] + "\"");
                game.Do("type normalRegistPanel.inputPasswordConfirm \"" + c[2] + "\"");
                game.Do("click normalRegistPanel OnRegistClicked");
                Assert.Equal(Text(c[3]), UINormalRegistpanel.UiPhone.lblErrorNotice.text);
            }

            game.Do("click LoginAndRegistpanelKorea.uiTab SelectTab 2");
            // Cases are phone, code, password and expected key. The second case shows the phone
            // format is checked before the one-character code. The last, with every field filled
            // but the agreement unticked, shows the agreement is checked before the code.
            foreach (string[] c in new[] {
                new[] { "", "", "", "Enter_Telephone" }, new[] { "12345", "1", "phone123", "Enter_Correct_Telephone" },
                new[] { "01055556666", "1", "", "Enter_Password" }, new[] { "01055556666", "12a4", "phone123", "Read_Agreenmnet_First" } })
            {
                game.Do("type phoneRegistPanel.inputPhoneNumber \"" + c[0] + "\"");
                game.Do("type phoneRegistPanel.inputVarifyCode \"" + c[1] + "\"");
                game.Do("type phoneRegistPanel.inputPassword \"" + c[2] + "\"");
                game.Do("click phoneRegistPanel OnRegistClicked");
                Assert.Equal(Text(c[3]), UIPhoneRegistpanel.UiPhone.lblErrorNotice.text);
            }
            // Ticking the agreement with the last case's fields still in place shows that the code
            // 12a4 is then refused.
            game.Do("click phoneRegistPanel.toggleAgreenment OnClick");
            game.Do("click phoneRegistPanel OnRegistClicked");
            Assert.Equal(Text("Enter_Correct_VarifyCode"), UIPhoneRegistpanel.UiPhone.lblErrorNotice.text);
            // None of these checks reached the login, registration or phone-registration requests
            // on the server.
            Assert.DoesNotContain(game.serverLog, l => Regex.IsMatch(l, "^(login|registered|newPhoneRegister).py"));
        }
    }
}
