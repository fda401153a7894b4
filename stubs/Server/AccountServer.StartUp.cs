// Stand-in account server: the start-up scripts (client configuration, game-server list, telemetry).
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace StandIn
{
    public partial class StandInServer
    {
        /// <summary>The account-server key the client signs start-up requests with.</summary>
        const string CLIENT_KEY = DownloadManager.key;
        /// <summary>The key the client signs account requests with.</summary>
        const string ACCOUNT_KEY = "SIGN_KEY_PLACEHOLDER";

        string AccountServerUrl { get { return BaseUrl + "/game_login/"; } }

        /// <summary>100;account server;resource server;statistics server;resource branch — or 101 (bad request), 102 (unknown batch).</summary>
        [Script("clientPubServerData.py")]
        string ClientConfig(Dictionary<string, string> q)
        {
            string batch = Get(q, "clientBatch"), gameCode = Get(q, "gameCode");
            if (batch == "" || gameCode == "" || Get(q, "safeMd5") != Sign(batch + gameCode + CLIENT_KEY)) return "101";
            if (!Array("clientBatches").Any(b => (string)b == batch)) return "102";
            return string.Join(";", "100", AccountServerUrl, BaseUrl + "/res", BaseUrl + "/stat", (string)world["resourceBranch"]);
        }

        /// <summary>200;id,name,host,port,state,working;... — or 201 (unknown batch), 202 (bad request), 203 (no servers).</summary>
        [Script("clientGameServerData.py")]
        string GameServerList(Dictionary<string, string> q)
        {
            string batch = Get(q, "clientBatch"), gameCode = Get(q, "gameCode");
            if (batch == "" || gameCode == "" || Get(q, "safeMd5") != Sign(batch + gameCode + CLIENT_KEY)) return "202";
            if (!Array("clientBatches").Any(b => (string)b == batch)) return "201";
            JsonArray servers = Array("gameServers");
            if (servers.Count == 0) return "203";
            return "200;" + string.Join(";", servers.Select(s => string.Join(",", (int)s["id"], (string)s["name"], (string)s["host"],
                (int)s["port"] == 0 ? port : (int)s["port"], (int)s["state"], (int)s["working"])));
        }

        /// <summary>The first-start mark; answers 1 when its signature holds, else 0.</summary>
        [Script("activeIDFA.py")]
        string ActiveMark(Dictionary<string, string> q)
        {
            string signed = string.Concat(new[] { "gameCode", "appId", "sdkEnum", "adSpreadChannel", "serverId", "appType", "deviceIDFA",
                "deviceIDFV", "deviceIMEI", "deviceMac", "deviceModel", "deviceOS", "clientVersion" }.Select(k => Get(q, k)));
            return Get(q, "safeMd5") == Sign(signed + ACCOUNT_KEY) ? "1" : "0";
        }

        [Script("flowUser.py")]
        string FlowMark(Dictionary<string, string> q) { return "1"; }

        [Script("clientTimeout.py")]
        string TimeoutReport(Dictionary<string, string> q) { return "1"; }

        [Script("exceptionInfo.py")]
        string ExceptionReport(Dictionary<string, string> q) { return "1"; }
    }
}
