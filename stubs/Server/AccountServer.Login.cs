// Stand-in account server: account login and registration scripts.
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
    }
}
