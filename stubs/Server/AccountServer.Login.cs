// Stand-in account server: the login, guest login, registration, phone-code and password-recovery scripts.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace StandIn
{
    public partial class StandInServer
    {
        int nextUserCode = 1;

        static string Code(EmErrorNotice code) { return ((int)code).ToString(); }

        /// <summary>
        /// A successful login: a new user code for the game server, then one entry per game server where the
        /// account has a role (serverId|roleName|level|headIcon).
        /// </summary>
        string LoginReply(JsonObject account)
        {
            account["userCode"] = "UC" + (nextUserCode++) + "X" + account["userID"];
            List<string> fields = new List<string> { Code(EmErrorNotice.LOGIN_SUCC), account["userID"].ToString(), (string)account["userCode"] };
            if (account["servers"] is JsonArray servers)
                foreach (JsonNode id in servers)
                {
                    JsonObject role = Role(account["userID"].ToString());
                    fields.Add(string.Join("|", (int)id, (string)role["name"] ?? "", (int?)role["lv"] ?? 1, (int?)role["headIcon"] ?? 1));
                }
            return string.Join("&", fields);
        }

        [Script("login.py")]
        string Login(Dictionary<string, string> q)
        {
            string name = Get(q, "userName"), password = Get(q, "passWord");
            if (name == "") return Code(EmErrorNotice.LOGIN_USERNAME_CANNOT_NULL);
            if (password == "") return Code(EmErrorNotice.LOGIN_PASSWORD_CANNOT_NULL);
            if (Get(q, "gameCode") == "") return Code(EmErrorNotice.LOGIN_GAMECODE_CANNOT_NULL);
            if (Get(q, "safeMd5") == "") return Code(EmErrorNotice.LOGIN_SAFEMD5_CANNOT_NULL);
            if (Get(q, "safeMd5") != Sign(name + password + Get(q, "gameCode") + ACCOUNT_KEY)) return Code(EmErrorNotice.LOGIN_SAFEMD5_ERROE);
            JsonObject account = FindAccount(a => (string)a["name"] == name);
            if (account == null || (string)account["password"] != password) return Code(EmErrorNotice.LOGIN_PASSWORD_ERROR);
            return LoginReply(account);
        }

        /// <summary>Guest login by device id: the device's guest account, made on its first login.</summary>
        [Script("newQuickerData.py")]
        string GuestLogin(Dictionary<string, string> q)
        {
            string device = Get(q, "IDFA");
            if (device == "") return Code(EmErrorNotice.LOGIN_USERNAME_CANNOT_NULL);
            if (Get(q, "gameCode") == "") return Code(EmErrorNotice.LOGIN_GAMECODE_CANNOT_NULL);
            if (Get(q, "safeMd5") != Sign(device + Get(q, "IDFV") + Get(q, "gameCode") + ACCOUNT_KEY)) return Code(EmErrorNotice.LOGIN_SAFEMD5_ERROE);
            JsonObject account = FindAccount(a => (bool?)a["guest"] == true && (string)a["device"] == device)
                ?? NewAccount(new JsonObject { ["guest"] = true, ["device"] = device });
            return LoginReply(account);
        }

        /// <summary>Registration by name and password; the new account is logged in at once.</summary>
        [Script("registered.py")]
        string Register(Dictionary<string, string> q)
        {
            string name = Get(q, "userName"), password = Get(q, "passWord"), confirm = Get(q, "confirmPassWord");
            if (name == "") return Code(EmErrorNotice.REGISTER_USERNAME_CANNOT_NULL);
            if (password == "") return Code(EmErrorNotice.REGISTER_PASSWORD_CANNOT_NULL);
            if (confirm == "") return Code(EmErrorNotice.REGISTER_CONFIRMPASSWORD_CANNOT_NULL);
            if (Get(q, "gameCode") == "") return Code(EmErrorNotice.REGISTER_GAMECODE_CANNOT_NULL);
            if (Get(q, "safeMd5") == "") return Code(EmErrorNotice.REGISTER_SAFEMD5_CANNOT_NULL);
            if (name.Length < 6) return Code(EmErrorNotice.REGISTER_USERNAME_TOO_SHORT);
            if (name.Length > 12) return Code(EmErrorNotice.REGISTER_USERNAME_TOO_LONG);
            if (password.Length < 6) return Code(EmErrorNotice.REGISTER_PASSWORD_TOO_SHORT);
            if (password.Length > 12) return Code(EmErrorNotice.REGISTER_PASSWORD_TOO_LONG);
            if (password != confirm) return Code(EmErrorNotice.REGISTER_CONFIRMPASSWORD_DIFFERENT);
            if (Get(q, "safeMd5") != Sign(name + password + confirm + Get(q, "gameCode") + ACCOUNT_KEY)) return Code(EmErrorNotice.REGISTER_SAFEMD5_ERROE);
            if (FindAccount(a => (string)a["name"] == name) != null) return Code(EmErrorNotice.REGISTER_USENAME_USED);
            JsonObject account = NewAccount(new JsonObject { ["name"] = name, ["password"] = password });
            if (Get(q, "bindPhone") != "") account["phone"] = Get(q, "bindPhone");
            return LoginReply(account);
        }

        /// <summary>The codes sent to phones for registration, by phone number.</summary>
        readonly Dictionary<string, string> phoneCodes = new Dictionary<string, string>();
        readonly Random codeRandom = new Random();

        /// <summary>Sends a registration code to a phone that no account uses yet (the message is this log line).</summary>
        [Script("registerFetchIdentifyCode.py")]
        string FetchPhoneCode(Dictionary<string, string> q)
        {
            string phone = Get(q, "bindPhone");
            string refusal = CheckPhone(phone, Get(q, "gameCode"), Get(q, "safeMd5"), phone + Get(q, "gameCode"));
            if (refusal != null) return refusal;
            phoneCodes[phone] = codeRandom.Next(100000, 1000000).ToString();
            Log("sms to " + phone + ": your registration code is " + phoneCodes[phone]);
            return Code(EmErrorNotice.REGISTERFETCHIDENTIFYCODE_SUCC);
        }

        /// <summary>Registration by phone with the code sent to it; the phone number becomes the account name.</summary>
        [Script("newPhoneRegister.py")]
        string PhoneRegister(Dictionary<string, string> q)
        {
            string phone = Get(q, "bindPhone"), password = Get(q, "passWord"), code = Get(q, "identifyCode");
            string refusal = CheckPhone(phone, Get(q, "gameCode"), Get(q, "safeMd5"), phone + password + code + Get(q, "gameCode"));
            if (refusal != null) return refusal;
            if (password == "") return Code(EmErrorNotice.NEWPHONEREGISTERED_PASSWORD_CANNOT_NULL);
            if (code == "") return Code(EmErrorNotice.NEWPHONEREGISTERED_IDENTIFYCODE_CANNOT_NULL);
            if (!phoneCodes.TryGetValue(phone, out string sent) || sent != code) return Code(EmErrorNotice.NEWPHONEREGISTERED_IDENTIFYCODE_ERROR);
            phoneCodes.Remove(phone);
            JsonObject account = NewAccount(new JsonObject { ["name"] = phone, ["password"] = password, ["phone"] = phone });
            return LoginReply(account).Replace(Code(EmErrorNotice.LOGIN_SUCC) + "&", Code(EmErrorNotice.NEWPHONEREGISTERED_SUCC) + "&");
        }

        /// <summary>The refusal of a phone-registration request, or null: a number no account uses yet, and the signature.</summary>
        string CheckPhone(string phone, string gameCode, string safeMd5, string signed)
        {
            if (phone == "") return Code(EmErrorNotice.NEWPHONEREGISTERED_BINDPHONE_CANNOT_NULL);
            if (!phone.All(char.IsDigit)) return Code(EmErrorNotice.NEWPHONEREGISTERED_BINDPHONE_NONUMBER);
            if (gameCode == "") return Code(EmErrorNotice.NEWPHONEREGISTERED_GAMECODE_CANNOT_NULL);
            if (safeMd5 == "") return Code(EmErrorNotice.NEWPHONEREGISTERED_SAFEMD5_CANNOT_NULL);
            if (safeMd5 != Sign(signed + ACCOUNT_KEY)) return Code(EmErrorNotice.NEWPHONEREGISTERED_SAFEMD5_ERROE);
            if (FindAccount(a => (string)a["phone"] == phone || (string)a["name"] == phone) != null) return Code(EmErrorNotice.NEWPHONEREGISTERED_BINDPHONE_USE);
            return null;
        }

        /// <summary>Sends an account's password to its bound phone (the message is this log line).</summary>
        [Script("findPassWord.py")]
        string FindPassword(Dictionary<string, string> q)
        {
            string name = Get(q, "userName"), phone = Get(q, "bindPhone");
            if (name == "") return Code(EmErrorNotice.LOGIN_USERNAME_CANNOT_NULL);
            if (phone == "") return Code(EmErrorNotice.NEWPHONEREGISTERED_BINDPHONE_CANNOT_NULL);
            if (Get(q, "gameCode") == "") return Code(EmErrorNotice.LOGIN_GAMECODE_CANNOT_NULL);
            if (Get(q, "safeMd5") != Sign(name + phone + Get(q, "identifyCode") + Get(q, "gameCode") + ACCOUNT_KEY)) return Code(EmErrorNotice.LOGIN_SAFEMD5_ERROE);
            JsonObject account = FindAccount(a => (string)a["name"] == name);
            if (account == null || (string)account["phone"] != phone) return Code(EmErrorNotice.FINDPASSWORD_BINDPHONE_ERROR);
            Log("sms to " + phone + ": the password of " + name + " is " + (string)account["password"]);
            return Code(EmErrorNotice.FINDPASSWORD_SUCC);
        }

        /// <summary>Adds an account with the next free user id.</summary>
        JsonObject NewAccount(JsonObject account)
        {
            account["userID"] = Array("accounts").Select(a => (long?)a["userID"] ?? 0).DefaultIfEmpty(10000).Max() + 1;
            Array("accounts").Add(account);
            return account;
        }
    }
}
