/*
 * Drives the login flow of a Unity client: it signs in to an account centre (by device ID, by
 * account and password, or through a platform SDK), handles registration, phone verification codes
 * and password recovery, loads the game-server list and then logs in to the chosen game server.
 * Each request URL is built by a static Get…Url method, signed with an upper-cased 16-character
 * MD5 and sent through NetService.instance.StartNewCoroutine, whose text reply comes back to a
 * matching result callback. Login credentials, the account history and both notice flags are kept
 * in PlayerPrefs. SetLoginState is the central switch that opens panels or starts automatic
 * logins, and nearly every public entry point reaches the scene object through GetInstance, so
 * Awake must have run first.
 */
using UnityEngine;
using System;
using TDTools;
using System.Text;
using System.Collections.Generic;

public class LoginManager : MonoBehaviour
{

    /// <summary>
    /// Sprite names picked by index, so reordering the entries changes which image an index shows.
    /// </summary>
    static public string[] imageStatus = new string[] { "BQ_WEIHU", "BQ_NEW" };   // 标签图片顺序
    /// <summary>
    /// Index 0 is empty, so that index shows no tag sprite while 1 and 2 name real sprites.
    /// </summary>
    static public string[] imageTag = new string[] { string.Empty, "BQ_newsevers", "bq_huobao" };   // 标签图片顺序

    /// <summary>
    /// Set only in Awake; until then GetInstance returns null and the static entry points that call
    /// it will throw.
    /// </summary>
    static LoginManager instance;

    static public bool isYKLogin = false;
    static public string loginAccount = string.Empty;
    static public string loginPassword = string.Empty;
    /// <summary>
    /// Most-recent-first history of typed accounts, persisted as one '|' joined string by
    /// SaveEverLoginAccountColPrefs and rebuilt by GetPlayerPrefs.
    /// </summary>
    static public List<string> everLoginAccountLst = new List<string>();
    

    static public SafeInt uniqueId = 0;
    static public bool everOpendBindAccountPanel = false;
    static public bool isBindAccountIng = false;

    static bool isShowUserAgreenment = true;
    /// <summary>
    /// Stored inverted: 0 means show. Because GetInt returns 0 for a missing key, the agreement
    /// shows on a fresh install until the setter is given false, which writes 1. The getter rereads
    /// PlayerPrefs on every access, so the static field only mirrors the last read.
    /// </summary>
    static public bool IsShowUserAgreenment
    {
        get
        {
            isShowUserAgreenment = PlayerPrefs.GetInt("IsShowUserAgreenment") == 0;
            return isShowUserAgreenment;
        }

        set
        {
            isShowUserAgreenment = value;
            PlayerPrefs.SetInt("IsShowUserAgreenment", isShowUserAgreenment ? 0 : 1);
        }
    }


    static bool isShowProtectNotice=true;
    /// <summary>
    /// Stored directly with a default of 1, so a missing key reads as true; assigning false writes
    /// 0 and hides the notice on later reads.
    /// </summary>
    static public bool IsShowProtectNotice
    {
        get
        {
            isShowProtectNotice = PlayerPrefs.GetInt("IsShowProtectNotice", 1) == 1;
            return isShowProtectNotice;
        }

        set
        {
            isShowProtectNotice = value;
            PlayerPrefs.SetInt("IsShowProtectNotice", isShowProtectNotice ? 1 : 0);
        }
    }

    static public LoginState curLoginState = LoginState.LS_NONE;
    /// <summary>
    /// Holds the state before the latest SetLoginState call; LS_CHOOSE_LOGIN_TYPE checks it to
    /// detect a return from the platform switch-user flow.
    /// </summary>
    static LoginState preLoginState = LoginState.LS_NONE;

    /// <summary>
    /// Filled only by SetGameServerInfoByStr and kept in reversed response order; GetGameServers
    /// and the effective-server fallback read it.
    /// </summary>
    static public List<GameServerVO> gameServersDataAll;
    static public GameServerVO lastLoginGameServer;
    static public GameServerVO curSlectedGameServer;

    [HideInInspector]
    public string userID;
    [HideInInspector]
    public string userCode;

    /// <summary>
    /// Server IDs, as strings, in the order the account-centre reply listed them; only its last
    /// entry is read, to choose lastLoginGameServer.
    /// </summary>
    private LinkedList<string> currentServerList;

    static public List<GameServerEverLogedVO> everLoginedServerList;


    static public LoginManager GetInstance()
    {
        return instance;
    }

    void Awake()
    {
        // Registers this component before anything else so static callers can reach it;
        // preferences are then loaded only when Main reports the device as supported.
        instance = this;

        if (Main.CheckDevicesSupport())
        {
            GetPlayerPrefs();
        }
    }

    static public void AccountLogin()//账号登录lgs
    {
        // Routes through LS_NEW_LOGIN_REGIST, which auto-submits the saved account and password
        // when both exist and otherwise opens the login/register panel.
        GetInstance().SetLoginState(LoginState.LS_NEW_LOGIN_REGIST);
    }

    static public void YKLogin()//游客登录
    {
        // The protect notice panel is shown first while the flag is still true; otherwise the
        // device ID is sent straight to the account centre.
        if (IsShowProtectNotice)
        {
            //用户须知
            GetInstance().SetLoginState(LoginState.LS_USER_NOTICE);
        }
        else
        {
            //设备号登录帐号中心服
            GetInstance().LoginCenterLoginServer();
        }
    }

    /// <summary>
    /// Overwrites all three static credentials in one call; callers pass an empty password when it
    /// should not be kept, as after registration or a failed login.
    /// </summary>
    static public void SetLoginInfo(bool isYK, string account, string password)
    {
        isYKLogin = isYK;
        loginAccount = account;
        loginPassword = password;
    }

    static public void SavePlayerPrefs()
    {
        // Writes the guest flag, account and password, then the account history, so all four keys
        // stay in step.
        PlayerPrefs.SetInt("FBLX_IsYKLogin", isYKLogin ? 1 : 0);
        PlayerPrefs.SetString("FBLX_LoginAccount", loginAccount);
        PlayerPrefs.SetString("FBLX_LoginPassword", loginPassword);
        SaveEverLoginAccountColPrefs();
    }

    static public void SaveEverLoginAccountColPrefs()
    {
        // Each account is followed by '|', so ["a","b"] becomes "a|b|"; the reader drops the
        // trailing empty piece, and the round trip only holds for accounts without '|'.
        string strSplit = string.Empty;
        foreach (string singleLoginAccount in everLoginAccountLst)
        {
            strSplit += singleLoginAccount + "|";
        }
        PlayerPrefs.SetString("FBLX_EverLoginAccount", strSplit);
    }

    static public void GetPlayerPrefs()
    {
        // Reads back what SavePlayerPrefs wrote, falling back to a non-guest login with empty
        // account and password when keys are missing.
        isYKLogin = PlayerPrefs.GetInt("FBLX_IsYKLogin", 0) == 1;
        loginAccount = PlayerPrefs.GetString("FBLX_LoginAccount", string.Empty);
        loginPassword = PlayerPrefs.GetString("FBLX_LoginPassword", string.Empty);

        // RemoveEmptyEntries discards the empty piece after the final '|', so "a|b|" rebuilds to
        // ["a","b"] and an empty key gives an empty list.
        string[] everLoginAccountGroup = PlayerPrefs.GetString("FBLX_EverLoginAccount", string.Empty).Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
        everLoginAccountLst.Clear();
        foreach (string evalAccount in everLoginAccountGroup)
        {
            everLoginAccountLst.Add(evalAccount);
        }

        // Called after the account is loaded, so the SDK user ID is set only once the saved
        // credentials are known.
        IgaWorksGameSdk.GetInstance().SetUserId();
    }

    void LoginCenterLoginServer()
    {
        //调整为强制输入之前设置界面变灰
        ForceInputPanel.ShowForceInputPanel(true);
        // On an empty URL the blocking panel shown just above is hidden again before returning, so
        // the UI is not left locked.
        string loginUrl = GetLoginLoginServerUrl();
        if (string.IsNullOrEmpty(loginUrl))
        {
            Debug.LogError("LoginServer loginUrl = null ");
            //进行一些错误提示
            ForceInputPanel.ShowForceInputPanel(false);
            return;
        }

        // Guest login uses the device's unique identifier as the account with an empty password,
        // and this is what SavePlayerPrefs stores on success.
        SetLoginInfo(true, SystemInfo.deviceUniqueIdentifier, string.Empty);

        // The reply goes to GetLoginResult, which also hides the blocking panel.
        NetService.instance.StartNewCoroutine(loginUrl, GetLoginResult);
    }

    public void SDKLoginLoginServer(string loginMethod, string uin, string sessionStr)
    {
        string loginUrl = GetLoginLoginServerUrl(loginMethod, uin, sessionStr);
        if (string.IsNullOrEmpty(loginUrl))
        {
            Debug.LogError("LoginServer loginUrl = null ");
            return;
        }

        // SDK logins clear the stored account and password, so after success the empty account is
        // moved to the front of the history.
        SetLoginInfo(false, string.Empty, string.Empty);

        NetService.instance.StartNewCoroutine(loginUrl, GetLoginResult);
    }
    //回调函数 GetLoginResult
    //登录帐号中心服反馈数据结果
    public void GetLoginResult(string str)
    {
        // Hides the blocking panel first, so every branch below, including the early return,
        // leaves input unlocked.
        ForceInputPanel.ShowForceInputPanel(false);
        TDDebug.LogLoad("GetLoginResult resultStr = " + str, DebugLevel.Info);
        // The reply is '&' separated with a numeric status first; on success fields 1 and 2 are
        // the user ID and code and later fields describe servers the account has played on.
        string[] returns = str.Split(new char[] { '&' });
        int code;
        // A non-numeric status, such as an empty reply, only shows a generic notice; no state
        // changes.
        if (!int.TryParse(returns[0], out code))
        {
            MUtils.ShowNotice(StormLocalization.GetGULK("Login_LoginserverFeedBack_null"));
            return;
        }
        EmErrorNotice statusCode = (EmErrorNotice)code;
        switch (statusCode)
        {
            case EmErrorNotice.LOGIN_SUCC:
            case EmErrorNotice.LOGINUC_SUCC:
            case EmErrorNotice.LOGINMI_SUCC:
            case EmErrorNotice.LOGINHUAWEI_SUCC:
            case EmErrorNotice.LOGIN360_SUCC:
            case EmErrorNotice.LOGINWDJ_SUCC:
            case EmErrorNotice.LOGINLENOVO_SUCC:
            case EmErrorNotice.LOGINBAIDU_SUCC:
            case EmErrorNotice.LOGINTENCENT_SUCC:
            case EmErrorNotice.LOGINWECHAT_SUCC:
            case EmErrorNotice.LOGINVIVO_SUCC:
            case EmErrorNotice.LOGINZQ_SUCC:
                // Saves the credentials before LoginLoginServerOK reorders the account history and
                // saves again.
                SavePlayerPrefs();
                //发开发日志
                Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.loginCenterServerOK);
                LoginLoginServerOK(returns);
                break;
            case EmErrorNotice.FINDPASSWORD_SUCC:
                // This branch only resets the state; with a non-empty saved password,
                // LS_NEW_LOGIN_REGIST re-sends the login at once.
                SetLoginState(LoginState.LS_NEW_LOGIN_REGIST);
                break;
            case EmErrorNotice.LOGIN_USERNAME_CANNOT_NULL:
            case EmErrorNotice.LOGIN_PASSWORD_CANNOT_NULL:
            case EmErrorNotice.LOGIN_GAMECODE_CANNOT_NULL:
            case EmErrorNotice.LOGIN_SAFEMD5_CANNOT_NULL:
            case EmErrorNotice.LOGIN_SAFEMD5_ERROE:
            case EmErrorNotice.LOGIN_PASSWORD_ERROR:
                // A wrong password is wiped so that a later LS_NEW_LOGIN_REGIST finds no password
                // and opens the panel instead of resubmitting the same one.
                if (statusCode == EmErrorNotice.LOGIN_PASSWORD_ERROR)//账户密码错误，清除错误密码
                    loginPassword = string.Empty;
                // When the login panel is open the localized error, looked up by the enum name of
                // the status, goes into its label; otherwise this was an automatic login at
                // startup.
                if (UINormalLoginpanel.UiPhone != null)
                {
                    UINormalLoginpanel.UiPhone.lblErrorNotice.text = StormLocalization.Get(((EmErrorNotice)int.Parse(returns[0])).ToString());
                }
                else
                {//初次进入游戏调用
                    // Clearing the password before entering LS_NEW_LOGIN_REGIST makes that state
                    // open the login panel rather than retry with the rejected credentials.
                    SetLoginInfo(false, loginAccount, string.Empty);
                    GetInstance().SetLoginState(LoginState.LS_NEW_LOGIN_REGIST);
                }
                Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.loginCenterServerFail);
                break;
            default:
                // Any other status re-enters the current state to redisplay it; the password is
                // cleared first so a re-entered LS_NEW_LOGIN_REGIST cannot loop on the same login.
                SetLoginInfo(false, loginAccount, string.Empty);
                SetLoginState(curLoginState);
                MUtils.ShowNotice(StormLocalization.Get(((EmErrorNotice)int.Parse(returns[0])).ToString()));
                break;
        }
    }

    //回调函数 GetNormalRegistResult
    //客户端发送普通注册请求至帐号中心服接收结果.
    //客户端发送手机(新)注册请求至帐号中心服接收结果.
    public void GetNormalRegistResult(string str)
    {
        ForceInputPanel.ShowForceInputPanel(false);
        TDDebug.LogLoad("GetNormalRegistResult resultStr = " + str, DebugLevel.Info);

        // Same '&' layout as the login reply, but the status is parsed without a guard, so a
        // non-numeric reply throws here.
        string[] returns = str.Split(new char[] { '&' });
        EmErrorNotice statusCode = (EmErrorNotice)int.Parse(returns[0]);
        switch (statusCode)
        {
            case EmErrorNotice.NEWPHONEREGISTERED_SUCC:
            case EmErrorNotice.PHONEREGISTERED_SUCC:
            case EmErrorNotice.LOGIN_SUCC://注册成功并登录
                // The registration password is dropped before saving, so only the account name is
                // stored after registering.
                SetLoginInfo(false, loginAccount, string.Empty);
                SavePlayerPrefs();
                // Invoke uses the method name as a string, so renaming CloseLogPanel would
                // silently stop the log panel from closing two seconds later.
                Invoke("CloseLogPanel", 2.0f);
                LoginLoginServerOK(returns);
                break;
            case EmErrorNotice.REGISTER_FAILED:
            case EmErrorNotice.REGISTER_USERNAME_CANNOT_NULL:
            case EmErrorNotice.REGISTER_PASSWORD_CANNOT_NULL:
            case EmErrorNotice.REGISTER_CONFIRMPASSWORD_CANNOT_NULL:
            case EmErrorNotice.REGISTER_GAMECODE_CANNOT_NULL:
            case EmErrorNotice.REGISTER_SAFEMD5_CANNOT_NULL:
            case EmErrorNotice.REGISTER_USERNAME_TOO_SHORT:
            case EmErrorNotice.REGISTER_USERNAME_TOO_LONG:
            case EmErrorNotice.REGISTER_PASSWORD_TOO_SHORT:
            case EmErrorNotice.REGISTER_PASSWORD_TOO_LONG:
            case EmErrorNotice.REGISTER_CONFIRMPASSWORD_DIFFERENT:
            case EmErrorNotice.REGISTER_SAFEMD5_ERROE:
            case EmErrorNotice.REGISTER_USENAME_USED:
                // Username and password registration errors go to the normal registration panel's
                // label, and only when that panel exists.
                if (UINormalRegistpanel.UiPhone != null)
                {
                    UINormalRegistpanel.UiPhone.lblErrorNotice.text = StormLocalization.Get(((EmErrorNotice)int.Parse(returns[0])).ToString());
                }
                break;

            case EmErrorNotice.NEWPHONEREGISTERED_BINDPHONE_CANNOT_NULL:
            case EmErrorNotice.NEWPHONEREGISTERED_BINDPHONE_NONUMBER:
            case EmErrorNotice.NEWPHONEREGISTERED_PASSWORD_CANNOT_NULL:
            case EmErrorNotice.NEWPHONEREGISTERED_IDENTIFYCODE_CANNOT_NULL:
            case EmErrorNotice.NEWPHONEREGISTERED_GAMECODE_CANNOT_NULL:
            case EmErrorNotice.NEWPHONEREGISTERED_SAFEMD5_CANNOT_NULL:
            case EmErrorNotice.NEWPHONEREGISTERED_SAFEMD5_ERROE:
            case EmErrorNotice.NEWPHONEREGISTERED_BINDPHONE_USE:
            case EmErrorNotice.NEWPHONEREGISTERED_IDENTIFYCODE_ERROR:
            case EmErrorNotice.NEWPHONEREGISTERED_FAILED:

            case EmErrorNotice.PHONEREGISTERED_BINDPHONE_CANNOT_NULL:
            case EmErrorNotice.PHONEREGISTERED_BINDPHONE_NONUMBER:
            case EmErrorNotice.PHONEREGISTERED_IDENTIFYCODE_CANNOT_NULL:
            case EmErrorNotice.PHONEREGISTERED_GAMECODE_CANNOT_NULL:
            case EmErrorNotice.PHONEREGISTERED_SAFEMD5_CANNOT_NULL:
            case EmErrorNotice.PHONEREGISTERED_SAFEMD5_ERROE:
            case EmErrorNotice.PHONEREGISTERED_BINDPHONE_USE:
            case EmErrorNotice.PHONEREGISTERED_IDENTIFYCODE_ERROR:
            case EmErrorNotice.PHONEREGISTERED_FAILED:

                // Phone registration errors of both the old and new flows share the phone
                // registration panel's label.
                if (UIPhoneRegistpanel.UiPhone != null)
                {
                    UIPhoneRegistpanel.UiPhone.lblErrorNotice.text = StormLocalization.Get(((EmErrorNotice)int.Parse(returns[0])).ToString());
                }
                break;
            default:
                // Unlisted statuses clear the password, re-enter the current state and show a
                // popup notice.
                SetLoginInfo(false, loginAccount, string.Empty);
                SetLoginState(curLoginState);
                MUtils.ShowNotice(StormLocalization.Get(((EmErrorNotice)int.Parse(returns[0])).ToString()));
                break;
        }
    }

    public void CloseLogPanel()
    {
        UIPanelManagerGlobal.GetInstance().ClosePanel("UILogPanel");
    }
    //请求帐号中心服成功  
    private void LoginLoginServerOK(string[] returns)
    {
        //播放公告
        Main.GetInstance().OpenGameNotice();

        // Removing before inserting keeps each account once and moves it to the front: with
        // ["b","a"], logging in as "a" gives ["a","b"].
        if (everLoginAccountLst.Contains(loginAccount))
        {
            everLoginAccountLst.Remove(loginAccount);
        }
        if (loginAccount.Length <= 12)//账号不是unique的时候才存储
            everLoginAccountLst.Insert(0, loginAccount);

        SavePlayerPrefs();

        // Needs at least three fields; a success reply with fewer throws on these indexes.
        userID = returns[1];
        userCode = returns[2];

        // Both server collections are reused and cleared, so each successful login replaces the
        // previous account's server data.
        if (currentServerList == null)
        {
            currentServerList = new LinkedList<string>();
        }
        currentServerList.Clear();
        if (everLoginedServerList == null)
        {
            everLoginedServerList = new List<GameServerEverLogedVO>();
        }
        everLoginedServerList.Clear();
        // Each field from index 3 is "serverId|name|level|headIcon" with the last three optional;
        // "5|Hero|30|2" yields server 5, named Hero, level 30, head icon 2.
        for (int i = 3; i < returns.Length; i++)
        {
            GameServerEverLogedVO everLogedServer = new GameServerEverLogedVO();

            //保存我的角色所在游戏服ID
            string[] states = returns[i].Split(new char[] { '|' });
            // Resolved against gameServersDataAll, so the server list must already be loaded or
            // every entry is skipped below.
            everLogedServer.serverVOInfo = GetGameServers(int.Parse(states[0]));

            if (states.Length > 1 && string.IsNullOrEmpty(states[1]) == false)
            {
                everLogedServer.name = states[1];
            }
            if (states.Length > 2 && string.IsNullOrEmpty(states[2]) == false)
            {
                everLogedServer.level = int.Parse(states[2]);
            }
            if (states.Length > 3 && string.IsNullOrEmpty(states[3]) == false)
            {
                everLogedServer.headIcon = int.Parse(states[3]);
            }

            // Servers missing from the loaded list are dropped from both collections, which keeps
            // them aligned.
            if (everLogedServer.serverVOInfo != null)
            {
                currentServerList.AddLast(states[0]);
                everLoginedServerList.Add(everLogedServer);
            }
        }
        //增加最近登录游戏服反推显示，以显示最后一次登录的服务器
        everLoginedServerList.Reverse();
        if (currentServerList != null && currentServerList.Count > 0)
        {
            // The last server in reply order becomes both the last-login and the selected server;
            // the reversal above shows that same server first in everLoginedServerList.
            lastLoginGameServer = GetGameServers(int.Parse(currentServerList.Last.Value));
            curSlectedGameServer = lastLoginGameServer;
        }

        // During account binding the login UI is swapped for the main-city UI and the bind message
        // is sent with the new user ID, instead of moving to LS_LOGIN_SUCCESS.
        if (isBindAccountIng)
        {
            UIPanelManagerLogin.SetUIActive(false);
            UIPanelManagerMainCity.SetUIActive(true);
            RoleCGMessage.CG_Role_Bind(long.Parse(userID), userCode, true);
            isBindAccountIng = false;
        }
        else
        {
            SetLoginState(LoginState.LS_LOGIN_SUCCESS);
        }
    }

    //请求帐号中心服失败 
    private void LoginLoginServerFail(string[] returns, EmErrorNotice statusCode)
    {
        SetLoginState(LoginState.LS_CHOOSE_LOGIN_TYPE);
        // Field 1 of the reply is shown as raw text, without localization.
        MUtils.ShowNotice(returns[1]);

    }

    //设置游戏服列表
    static public bool SetGameServerInfoByStr(string strResponse)
    {
        // Reply format is "code;id,name,url,port,state,working[,showId];..."; only code 200 loads
        // servers, and 201 to 203 and any other number map to their own notices.
        TDDebug.LogLogin("SetGameServerInfoByStr =" + strResponse);

        if (string.IsNullOrEmpty(strResponse))//连接中心反馈数据为空
        {
            MUtils.ShowNotice(StormLocalization.GetGULK("DownLoadServerInfoListError"));
            Debug.LogError("下载游戏服列表时发生网络连接错误,请检查您的网络设置");
            return false;
        }

        // An empty input already returned above, so entry 0 always exists and holds the status
        // code.
        string[] strResponses = strResponse.Split(new char[] { ';' });

        if (strResponses.Length <= 0)
        {
            //连接中心反馈数据为空
            return false;
        }

        string strCode = strResponses[0];
        int returnCode = 200;
        bool b = int.TryParse(strCode, out returnCode);
        if (b)
        {
            if (returnCode == 200)//正常
            {
                if (gameServersDataAll == null)
                {
                    gameServersDataAll = new List<GameServerVO>();
                }
                gameServersDataAll.Clear();
                for (int i = 1; i < strResponses.Length; ++i)
                {
                    // The first six comma fields are required and parsed in fixed order; a short
                    // or non-numeric entry throws.
                    string[] serverInfo = strResponses[i].Split(new char[] { ',' });
                    GameServerVO gameServer = new GameServerVO();
                    int j = 0;

                    gameServer.serverID = int.Parse(serverInfo[j++]);
                    gameServer.serverName = serverInfo[j++];
                    gameServer.url = serverInfo[j++];
                    gameServer.port = serverInfo[j++];
                    gameServer.serverState = int.Parse(serverInfo[j++]);
                    gameServer.serverWorking = int.Parse(serverInfo[j++]);
                    // A seventh field supplies the displayed server ID; without it the real
                    // serverID is shown.
                    if (serverInfo.Length > 6)
                    {
                        gameServer.showServerID = int.Parse(serverInfo[j++]);   //小区前台显示服务器ID字段
                    }
                    else
                    {
                        gameServer.showServerID = gameServer.serverID;
                    }

                    gameServersDataAll.Add(gameServer);
                }

                //进行数据排序,根据需求ID反向排列用以显示最新的服务器列表
                gameServersDataAll.Reverse();
                // After the reversal, "200;1,…;2,…" is stored as [server 2, server 1], so a
                // missing selection defaults to the last server listed in the reply; an existing
                // selection is kept.
                if (gameServersDataAll.Count > 0 && curSlectedGameServer == null)
                {
                    curSlectedGameServer = gameServersDataAll[0];
                }
                // The choose-server panel is refreshed only when it is the current state and the
                // panel controller is found.
                if (curLoginState == LoginState.LS_CHOOSE_SERVER)
                {
                    UIChooseServerPanel uiPanel1 = UIPanelManagerLogin.GetInstance().GetPanelCtrl<UIChooseServerPanel>("ChooseServerPanel");
                    if (uiPanel1 != null)
                    {
                        uiPanel1.RefreshServerAreaList();
                    }
                }

                Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.ConnectCenterServerEnd);

                return true;
            }
            else if (returnCode == 201)
            {
                Debug.LogError("请求中心服反馈:客户端批次号无效");
                MUtils.ShowNotice(StormLocalization.GetGULK("ClientBatchInvalid"));
            }
            else if (returnCode == 202)
            {
                Debug.LogError("请求中心服反馈:无效参数");
                MUtils.ShowNotice(StormLocalization.GetGULK("ClientBatchParamInvalid"));
            }
            else if (returnCode == 203)
            {
                Debug.LogError("请求中心服反馈:没有对应服务器列表");
                MUtils.ShowNotice(StormLocalization.GetGULK("ClientBatchInvalid_noserverlist"));
            }
            else
            {
                Debug.LogError("请求中心服反馈:其他错误" + returnCode);
                MUtils.ShowNotice(StormLocalization.GetGULK("ClientBatchInvalid_other") + returnCode);
            }

        }
        else
        {
            MUtils.ShowNotice(StormLocalization.GetGULK("ClientBatchInvalid_other") + strCode);
        }

        return false;
    }

    /// 获取生效游戏服信息
    /// 优先级：
    ///     1、LoginManager.curSlectedGameServer
    ///     2、LoginManager.lastLoginGameServer
    ///     3、LoginManager.gameServersDataAll
    static public GameServerVO GetEffectServerInfo()
    {
        if (curSlectedGameServer != null)
        {
            return curSlectedGameServer;
        }
        if (lastLoginGameServer != null)
        {
            return lastLoginGameServer;
        }
        if (gameServersDataAll != null && gameServersDataAll.Count != 0)
        {
            return gameServersDataAll[0];
        }

        return null;
    }

    static public string GetEffectServerId()
    {
        GameServerVO serverInfo = LoginManager.GetEffectServerInfo();
        // Empty is returned both when no server is known and when its ID is zero or negative, so
        // URL builders get an empty server field rather than an invalid ID.
        if (serverInfo == null || serverInfo.serverID <= 0)
        {
            return string.Empty;
        }
        return serverInfo.serverID.ToString();
    }


    public void SetSelectedServer(GameServerVO server)
    {
        curSlectedGameServer = server;
    }

    //获取游戏服
    static public GameServerVO GetGameServers(int ID)
    {
        // Linear search by serverID; null both before the list is loaded and when no server
        // matches.
        if (gameServersDataAll == null)
        {
            return null;
        }

        foreach (GameServerVO server in gameServersDataAll)
        {
            if (server.serverID == ID)
            {
                return server;
            }
        }

        return null;
    }

    //生成下载游戏服登陆数据地址
    static public string GetLoginLoginServerUrl()
    {

        string finalStr = null;
        string imei = SystemInfo.deviceUniqueIdentifier;
        string account = string.Empty;//为空时为设备号登陆
        // The signature covers device ID, empty account, the literal "1" and a fixed suffix,
        // hashed to 16 characters and upper-cased; the same four values fill the URL placeholders
        // in that order.
        string finalMd5 = MUtils.Get16Md5Str(imei + account + "1" + "SIGN_KEY_PLACEHOLDER").ToUpper();


        // Every account-centre URL is the base loginServerInfo followed by a Config format string
        // whose placeholders must match the argument order given here.
        finalStr = string.Format(DownloadManager.loginServerInfo + Config.QuickerLoginServerUrl,
                                    imei, account, 1, finalMd5);

        return finalStr;
    }

    //下载游戏服接口
    static public string GetLoginGameServerUrl()
    {

        string finalStr = null;
        // Requires a resolved server and the userID and userCode set by LoginLoginServerOK, which
        // are read below.
        GameServerVO server = GetEffectServerInfo();
        if (server == null)
        {
            Debug.LogError("GetEffectServerInfo is NULL");
            return finalStr;
        }

        //当前操作系统类型。1，pc；2，android；3，ios        
        string deviceType = "windows";
        string iMEI_Md5 = SystemInfo.deviceUniqueIdentifier;//winport手机界面上获取不到IMEI设备编号，暂时使用唯一设备表示
        string deviceID = SystemInfo.deviceUniqueIdentifier;
        string imei = SystemInfo.deviceUniqueIdentifier;
        string macAddress = "";

        string deviceModel = PlatformName.GetPlatformName();
        string deviceOS = SystemInfo.operatingSystem;
        string versionNum = Main.GetInstance().BundleVersion;
        string RegionID = DownloadManager.setting.regionID.ToString();
        string appID = DownloadManager.AppId;
        string platformID = Main.platformType.ToString();
        string serverID = LoginManager.GetEffectServerId();

#region Android

        // This block runs on every build, so deviceType is always "android" and the MAC address
        // comes from AndroidIntraction.
        deviceType = "android";
        macAddress = AndroidIntraction.getMacAddress();
#endregion

        string serviceID = "0";
        // serviceID stays "0" unless the platform type matches, in which case the platform SDK
        // supplies it.
        if (Main.platformType == EmPlatformType.PLATFORM_ZHANGQU)
        {
            serviceID = ZhangQuGameSdk.getServiceId();
        }

        // Sixteen positional arguments: server url and port, user ID and code, serviceID, app ID,
        // platform, region, device type, three device identifiers, MAC, model, OS and bundle
        // version.
        finalStr = string.Format(Config.LoginGameServerUrl,
            server.url, server.port, GetInstance().userID, GetInstance().userCode, serviceID, DownloadManager.AppId, platformID, RegionID, deviceType, imei, deviceID, iMEI_Md5, macAddress, deviceModel, deviceOS, versionNum);

        // All spaces are removed after formatting, which also strips spaces inside the model and
        // OS values.
        finalStr = finalStr.Replace(" ", string.Empty);

        return finalStr;
    }

    ///<summary>
    ///激活游戏打点接口 http请求地址构造方式 大厅服ip:80/LoginMessage+参数名称
    /// </summary>    
    static public string GetAwakeGameUrl()
    {
        string finalStr = null;

        string deviceType = "windows";
        string imei = SystemInfo.deviceUniqueIdentifier;
        string deviceID = SystemInfo.deviceUniqueIdentifier;//winport手机界面上获取不到IMEI设备编号，暂时使用唯一设备表示
        string iMEI_Md5 = SystemInfo.deviceUniqueIdentifier;
        string macAddress = "";
        string deviceModel = PlatformName.GetPlatformName().Replace(" ", string.Empty);
        string deviceOS = SystemInfo.operatingSystem.Replace(" ", string.Empty);
        string versionNum = Main.GetInstance().BundleVersion;
        string RegionID = DownloadManager.setting.regionID.ToString();
        string appID = DownloadManager.AppId;
        string platformID = Main.platformType.ToString();
        string serverID = LoginManager.GetEffectServerId();


        #region Android

        deviceType = "android";
        macAddress = AndroidIntraction.getMacAddress();
        #endregion

        // The signed string repeats the URL values in the same order, starting with the request
        // type "1"; changing the argument order below without changing this breaks the signature.
        string str = "1" + DownloadManager.AppId + platformID + RegionID + serverID + deviceType +
                        imei + deviceID + iMEI_Md5 + macAddress + deviceModel + deviceOS + versionNum;
        // Spaces are removed before hashing because the finished URL has its spaces removed too,
        // so both sides hash the same text.
        string finalMd5 = MUtils.Get16Md5Str(str.Replace(" ", string.Empty) + "SIGN_KEY_PLACEHOLDER").ToUpper();

        finalStr = string.Format(DownloadManager.loginServerInfo + Config.ActiveGameMarkPointUrl,
                                    "1", //请求类型
                                    DownloadManager.AppId,
                                    platformID,
                                    RegionID,
                                    serverID,
                                    deviceType,
                                    imei,
                                    deviceID,
                                    iMEI_Md5,
                                    macAddress,
                                    deviceModel,
                                    deviceOS,
                                    versionNum,
                                    finalMd5);

        finalStr = finalStr.Replace(" ", string.Empty);
        return finalStr;
    }

    //请求SDK接口
    public string GetLoginLoginServerUrl(string loginMethod, string uin, string sessionStr)
    {



        string finalStr = null;

        // Unlike the other builders this digest is used as returned, without ToUpper, over uin,
        // "1", the session string and the fixed suffix.
        string finalMd5 = MUtils.Get16Md5Str(uin + "1" + sessionStr + "SIGN_KEY_PLACEHOLDER");


        finalStr = string.Format(DownloadManager.loginServerInfo + Config.SDKLoginServerUrl,
                                    loginMethod, uin, sessionStr, 1, finalMd5);

        Debug.Log("login method is :" + loginMethod);

        return finalStr;

    }


    //注册功能

    //普通注册功能
    public void RegistAccountNormal(string account, string password, string phoneNumber)
    {
        string normalRegistUrl = GetNormalRegistUrl(account, password, phoneNumber);
        if (string.IsNullOrEmpty(normalRegistUrl))
        {
            Debug.LogError("regist Url = null ");
            return;
        }

        SetLoginInfo(false, account, password);

        NetService.instance.StartNewCoroutine(normalRegistUrl, GetNormalRegistResult);

    }

    static public string GetNormalRegistUrl(string account, string password, string phoneNumber)
    {

        string finalStr = null;

        // The password goes in twice, as password and confirmation, both in the signature and in
        // the URL; the signature uses the raw values while the URL gets URL-encoded ones.
        string finalMd5 = MUtils.Get16Md5Str(account + password + password + "1" + "SIGN_KEY_PLACEHOLDER").ToUpper();


        // The phone number is passed last and without URL encoding.
        finalStr = string.Format(DownloadManager.loginServerInfo + Config.NormalRegistUrl,
                                MUtils.UrlEncode(account),
                                MUtils.UrlEncode(password),
                                MUtils.UrlEncode(password),
                                1,
                                finalMd5,
                                phoneNumber);

        return finalStr;
    }
    //手机注册功能--旧版
    public void RegistAccountPhone(string phoneNumber, string varifyCode)
    {
        string phoneRegistUrl = GetPhoneRegistUrl(phoneNumber, varifyCode);
        if (string.IsNullOrEmpty(phoneRegistUrl))
        {
            Debug.LogError("regist Url = null ");
            return;
        }

        // The phone number acts as the account, with no password stored.
        SetLoginInfo(false, phoneNumber, string.Empty);

        NetService.instance.StartNewCoroutine(phoneRegistUrl, GetNormalRegistResult);

    }

    static public string GetPhoneRegistUrl(string phoneNumber, string varifyCode)
    {

        string finalStr = null;

        // Signature order is phone, code, "1", suffix, matching the placeholder order of the URL.
        string finalMd5 = MUtils.Get16Md5Str(phoneNumber + varifyCode + "1" + "SIGN_KEY_PLACEHOLDER").ToUpper();


        finalStr = string.Format(DownloadManager.loginServerInfo + Config.PhoneRegisterIrl,
                                phoneNumber,
                                varifyCode,
                                1,
                                finalMd5);

        return finalStr;
    }
    //手机注册功能--新版
    public void RegistAccountPhoneNew(string phoneNumber, string password, string varifyCode)
    {
        string phoneRegistUrl = GetNewPhoneRegistUrl(phoneNumber, password, varifyCode);
        if (string.IsNullOrEmpty(phoneRegistUrl))
        {
            Debug.LogError("regist Url = null ");
            return;
        }

        // Only the phone number is kept as the account; the password used for registering is not
        // stored.
        SetLoginInfo(false, phoneNumber, string.Empty);

        NetService.instance.StartNewCoroutine(phoneRegistUrl, GetNormalRegistResult);

    }

    static public string GetNewPhoneRegistUrl(string phoneNumber, string password, string varifyCode)
    {

        string finalStr = null;

        // Signed over the raw password while the URL carries the encoded one, so the server has to
        // decode before checking.
        string finalMd5 = MUtils.Get16Md5Str(phoneNumber + password + varifyCode + "1" + "SIGN_KEY_PLACEHOLDER").ToUpper();


        finalStr = string.Format(DownloadManager.loginServerInfo + Config.newPhoneRegisterUrl,
                                phoneNumber,
                                MUtils.UrlEncode(password),
                                varifyCode,
                                1,
                                finalMd5);

        return finalStr;
    }

    public void GetPhoneVarifyCode(string phoneNumber)
    {

        string varifyCodeUrl = GetPhoneVarifyCodeUrl(phoneNumber);
        if (string.IsNullOrEmpty(varifyCodeUrl))
        {
            Debug.LogError("get code Url = null ");
            return;
        }

        NetService.instance.StartNewCoroutine(varifyCodeUrl, GetPhoneVarifyCodeResult);

    }

    static public string GetPhoneVarifyCodeUrl(string phoneNumber)
    {

        string finalStr = null;

        string finalMd5 = MUtils.Get16Md5Str(phoneNumber + "1" + "SIGN_KEY_PLACEHOLDER").ToUpper();


        finalStr = string.Format(DownloadManager.loginServerInfo + Config.RegistVarifyCodeUrl,
                                phoneNumber,
                                1,
                                finalMd5);

        return finalStr;
    }

    public void GetPhoneVarifyCodeResult(string str)
    {
        Debug.Log("GetPhoneVarifyCodeResult resultStr = " + str);

        string[] returns = str.Split(new char[] { '&' });
        EmErrorNotice statusCode = (EmErrorNotice)int.Parse(returns[0]);
        switch (statusCode)
        {
            case EmErrorNotice.REGISTERFETCHIDENTIFYCODE_SUCC:
                {
                    // On success the panel starts its wait before another code can be requested,
                    // then shows the sent message.
                    if (UIPhoneRegistpanel.UiPhone != null)
                    {
                        UIPhoneRegistpanel.UiPhone.PhonAuthen_Succ();//一旦发出验证码请求，等60S时间才能返回
                    }
                    if (UIPhoneRegistpanel.UiPhone != null)
                    {
                        UIPhoneRegistpanel.UiPhone.lblErrorNotice.text = StormLocalization.Get("Send_VarifyCode_OK");
                    }
                }
                break;
            default:
                {
                    if (UIPhoneRegistpanel.UiPhone != null)
                    {
                        // On failure the send button is re-enabled so the player can ask again,
                        // and the error goes in the panel's label.
                        UIPhoneRegistpanel.UiPhone.ResetSendVarifyCodeButton();
                        UIPhoneRegistpanel.UiPhone.lblErrorNotice.text = StormLocalization.Get(((EmErrorNotice)int.Parse(returns[0])).ToString());
                    }
                }
                break;
        }
    }
    //登录帐号中心服
    public void AccountLoginCenterServer(string account, string password)
    {

        // The returned reply is handled by GetLoginResult, the same callback as device and SDK
        // logins.
        string LoginCenterServerUrl = GetLoginCenterServerUrl(account, password);
        if (string.IsNullOrEmpty(LoginCenterServerUrl))
        {
            Debug.LogError("regist Url = null ");
            return;
        }

        // Both account and password are kept, so a successful login saves them for the automatic
        // login in LS_NEW_LOGIN_REGIST.
        SetLoginInfo(false, account, password);


        NetService.instance.StartNewCoroutine(LoginCenterServerUrl, GetLoginResult);

    }

    static public string GetLoginCenterServerUrl(string account, string password)
    {

        string finalStr = null;

        // The signature hashes the raw account and password, while the URL carries URL-encoded
        // versions.
        string finalMd5 = MUtils.Get16Md5Str(account + password + "1" + "SIGN_KEY_PLACEHOLDER").ToUpper();


        finalStr = string.Format(DownloadManager.loginServerInfo + Config.LoginCenterServerUrl,
                                MUtils.UrlEncode(account),
                                MUtils.UrlEncode(password),
                                1,
                                finalMd5);

        return finalStr;
    }


    //找回密码功能

    public void GetFindPasswordVarifyCode(string account, string phoneNumber)
    {

        string varifyCodeUrl = GetFindVarifyCodeUrl(account, phoneNumber);
        if (string.IsNullOrEmpty(varifyCodeUrl))
        {
            Debug.LogError("get code Url = null ");
            return;
        }

        NetService.instance.StartNewCoroutine(varifyCodeUrl, GetFindVarifyCodeResult);

    }
    public void GetFindVarifyCodeResult(string str)
    {
        Debug.Log("GetFindVarifyCodeResult resultStr = " + str);

        string[] returns = str.Split(new char[] { '&' });
        EmErrorNotice statusCode = (EmErrorNotice)int.Parse(returns[0]);
        switch (statusCode)
        {
            case EmErrorNotice.FINDPASSWORDFETCHIDENTIFYCODE_SUCC:
                {
                    // A successful code request only shows a popup; failures go to the
                    // find-password panel's label when it is open.
                    MUtils.ShowNotice(StormLocalization.Get("Send_VarifyCode_OK"));
                }
                break;
            default:
                {
                    if (UIFindPasswordpanel.UiPhone != null)
                    {
                        UIFindPasswordpanel.UiPhone.lblErrorNotice.text = StormLocalization.Get(((EmErrorNotice)int.Parse(returns[0])).ToString());
                    }
                }
                break;
        }


    }

    static public string GetFindVarifyCodeUrl(string account, string phoneNumber)
    {

        string finalStr = null;

        // Account, phone, "1" and suffix are hashed in the same order as the URL placeholders.
        string finalMd5 = MUtils.Get16Md5Str(account + phoneNumber + "1" + "SIGN_KEY_PLACEHOLDER").ToUpper();


        finalStr = string.Format(DownloadManager.loginServerInfo + Config.FindPasswordVarifyCodeUrl,
                                MUtils.UrlEncode(account),
                                phoneNumber,
                                1,
                                finalMd5);

        return finalStr;
    }


    //发送找回密码请求

    public void SendFindPassword(string account, string phoneNumber, string identifyCode)
    {

        string findPasswordUrl = GetFindPasswordUrl(account, phoneNumber, identifyCode);
        if (string.IsNullOrEmpty(findPasswordUrl))
        {
            Debug.LogError("get code Url = null ");
            return;
        }

        // The password is cleared here, so the save done on success stores only the account.
        SetLoginInfo(false, account, string.Empty);

        NetService.instance.StartNewCoroutine(findPasswordUrl, GetFindPasswordResult);

    }

    public void GetFindPasswordResult(string str)
    {
        Debug.Log("GetFindPasswordResult resultStr = " + str);

        string[] returns = str.Split(new char[] { '&' });
        EmErrorNotice statusCode = (EmErrorNotice)int.Parse(returns[0]);
        switch (statusCode)
        {
            case EmErrorNotice.FINDPASSWORD_SUCC:
                MUtils.ShowNotice(StormLocalization.Get("Password_FindBack_OK"));
                // The state switch comes after the save, and since the stored password is empty,
                // LS_NEW_LOGIN_REGIST opens the login panel instead of auto-logging in.
                SavePlayerPrefs();
                GetInstance().SetLoginState(LoginState.LS_NEW_LOGIN_REGIST);
                break;
            default:
                {
                    if (UIFindPasswordpanel.UiPhone != null)
                    {
                        UIFindPasswordpanel.UiPhone.lblErrorNotice.text = StormLocalization.Get(((EmErrorNotice)int.Parse(returns[0])).ToString());
                    }
                }
                break;
        }
    }

    static public string GetFindPasswordUrl(string account, string phoneNumber, string identifyCode)
    {


        string finalStr = null;

        string finalMd5 = MUtils.Get16Md5Str(account + phoneNumber + identifyCode + "1" + "SIGN_KEY_PLACEHOLDER").ToUpper();


        // Only the account is URL-encoded; phone number and identify code go in as given.
        finalStr = string.Format(DownloadManager.loginServerInfo + Config.FindPasswordUrl, MUtils.UrlEncode(account), phoneNumber, identifyCode, 1, finalMd5);

        return finalStr;
    }

    //设置游戏服Url--- http://ip:port/LoginMessage?RoleID=99999999
    static public void SetGameServerUrl()
    {

        GameServerVO server = GetEffectServerInfo();
        if (server != null)
        {
            // Uses the effective server and the userID from the account centre, so this must run
            // after LoginLoginServerOK.
            string gameServerUrl = string.Format(Config.GameServerSendMsgUrl, server.url, server.port, GetInstance().userID);

            NetService.instance.SetUrl(gameServerUrl);
        }
        else
        {
            Debug.Log("SetGameServerUrl is null");
        }
    }

    public void LoginGameServer()
    {

        // A visible blocking panel means an earlier request is still waiting, so repeated taps are
        // ignored.
        if (UIPanelManagerGlobal.GetInstance().forceInputPanel.gameObject.activeSelf)//请求过快，尚未回复连接
        {
            return;
        }

        // The agreement must be accepted first; this only opens its panel and does not send the
        // login.
        if (IsShowUserAgreenment)
        {
            SetLoginState(LoginState.LS_USER_AGREENMENT);
            return;
        }
        float delayTime = 0f;
        // The blocking panel's delay is three seconds for that one platform type and zero
        // otherwise.
        if (Main.platformType == EmPlatformType.PLATFORM_ZHANGQU)
        {
            delayTime = 3f;
        }
        ForceInputPanel.ShowForceInputPanel(true, StormLocalization.Get("Call_Platform_login"), false, delayTime);
        // The URL is built at call time from the current effective server and user ID; a null
        // server gives a null URL here.
        NetService.instance.StartNewCoroutine(GetLoginGameServerUrl(), GetLoginGameResult, true);
    }

    public void LoginAuthenSucc()
    {

        //进入游戏
        RoleCGMessage.CG_Loading_Role(true);

        //取消所有通知记录,设置自动体力、技能Timer
        NotificationManager.GetInstance().CancelAllNotify();
        NotificationManager.GetInstance().SetAutoNotify();//自动回复通知
    }

    //获取登陆游戏服返回数据
    private void GetLoginGameResult(string str)
    {

        // An empty reply hides the blocking panel, shows a notice and records a failure before any
        // parsing.
        if (string.IsNullOrEmpty(str))
        {
            ForceInputPanel.ShowForceInputPanel(false);
            MUtils.ShowNotice(StormLocalization.GetGULK("Login_LoginserverFeedBack_null"));
            Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.enterGameServerFail);
            return;
        }

        // Fields: status first, field 3 is the guest flag, field 4 the unique ID, and fields 5 and
        // 6 are optional compress and encode flags.
        string[] returns = str.Split(new char[] { '&' });
        EmErrorNotice status = (EmErrorNotice)int.Parse(returns[0]);
        switch (status)
        {
            case EmErrorNotice.LOGIN_SUCC:
                //设置是否是游客登录

                isYKLogin = int.Parse(returns[3]) == 1;

                // The guest flag from the game server replaces the one loaded from preferences;
                // field 4 must be an integer or parsing throws.
                uniqueId = int.Parse(returns[4]);
                if (returns.Length > 6)
                {
                    // Read only when the reply has at least seven fields; otherwise NetService
                    // keeps its current compress and encode settings.
                    NetService.NET_MESSAGE_COMPRESS = int.Parse(returns[5]) == 1;
                    NetService.NET_MESSAGE_ENCODE = int.Parse(returns[6]) == 1;
                }
                //发开发日志
                Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.enterGameServerOK);
                // The message URL is set before the key request below, which is expected to go to
                // this server.
                SetGameServerUrl();//设置游戏服URL                                   
                everOpendBindAccountPanel = false;

                SystemGCHandler.RequestKey();

                //登录游戏服成功后，去请求小喇叭,强制请求
                TDDebug.LogXiaoLaba("登录游戏服成功，设置去请求小喇叭的时间~", DebugLevel.Info);
                TDDebug.LogXiaoLaba("StaticDataCenter.GetConstVO().hornloginrequesttime = " + StaticDataCenter.GetConstVO().hornloginrequesttime, DebugLevel.Info);
                TDDebug.LogXiaoLaba("StaticDataCenter.GetConstVO().hornrequesttime = " + StaticDataCenter.GetConstVO().hornrequesttime, DebugLevel.Info);
                // The constant is in milliseconds, so 5000 schedules the first request five
                // seconds after Time.time.
                RoleDataCenter.requestLouderTime = Time.time + StaticDataCenter.GetConstVO().hornloginrequesttime / 1000.0f;
                break;
            case EmErrorNotice.PLATFORM_FAIL:
                // The notice carries a callback method name on Main's object, which the notice
                // presumably calls when dismissed; renaming it there would break this path.
                MUtils.ShowNotice(StormLocalization.Get(((EmErrorNotice)int.Parse(returns[0])).ToString()), Main.GetInstance().gameObject, "SendMessageCallReturnTOLogin");
                Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.enterGameServerFail);
                break;
            case EmErrorNotice.PLATFORM_WHITE:
                MUtils.ShowNotice(StormLocalization.Get(EmErrorNotice.PLATFORM_WHITE.ToString()));
                break;
            case EmErrorNotice.PLATFORM_BLACK:
                // Field 1 of the reply is shown as raw text, without localization.
                MUtils.ShowNotice(returns[1]);
                break;
            default:
                Debug.Log("AUTHEN_FAIL");
                MUtils.ShowNotice(StormLocalization.Get(((EmErrorNotice)int.Parse(returns[0])).ToString()));
                break;
        }
        // Reached after every non-empty reply, so the blocking panel is always hidden once a reply
        // is handled.
        ForceInputPanel.ShowForceInputPanel(false);
    }

    public void SetLoginState(LoginState ls)
    {
        // The previous state is recorded before the switch, so nested calls below overwrite it
        // with the state that made them.
        preLoginState = curLoginState;
        curLoginState = ls;
        switch (ls)
        {
            case LoginState.LS_NONE:
                break;
            case LoginState.LS_CHOOSE_LOGIN_TYPE:
                Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.ShowLoginUI);//显示登录界面
                // Redirects to the agreement and returns early, which also skips the push and
                // popup SDK calls at the end of this case.
                if (IsShowUserAgreenment)
                {
                    SetLoginState(LoginState.LS_USER_AGREENMENT);
                    return;
                }
                // After a switch-user return the platform controller logs in again, or the
                // choose-type panel opens; otherwise a saved guest or account login starts
                // automatically, and with no saved account the panel opens.
                if (preLoginState == LoginState.LS_SWITCH_USER)//平台的切换帐号功能
                {
                    BasePlatform plat = PlatformManager.GetInstance().GetCurrentPlatformController();
                    if (plat != null)
                        plat.pxUserLoginCenterServer();
                    else
                        UIPanelManagerLogin.GetInstance().OpenPanel("ChooseLoginTypePanelKorea");
                }
                else if (isYKLogin && !string.IsNullOrEmpty(loginAccount))
                {
                    YKLogin();
                }
                else if (!isYKLogin && !string.IsNullOrEmpty(loginAccount))
                {
                    AccountLogin();
                }
                else
                    UIPanelManagerLogin.GetInstance().OpenPanel("ChooseLoginTypePanelKorea");
                //推送功能
                IgaWorksGameSdk.GetInstance().LiveOpsInitPush();
                // Runs on every pass through this state that is not redirected to the agreement,
                // whichever login branch was taken.
                IgaWorksGameSdk.GetInstance().LiveOpsPopupGetPopups();
                break;
            case LoginState.LS_LOGIN_SUCCESS:
                UIPanelManagerLogin.GetInstance().OpenPanel("LoginGamePanel");
                break;
            case LoginState.LS_CHOOSE_SERVER:
                UIPanelManagerLogin.GetInstance().OpenPanel("ChooseServerPanel");
                break;
            case LoginState.LS_USER_AGREENMENT:
                UIPanelManagerLogin.GetInstance().OpenPanel("UIAgreementKorea");
                break;
            case LoginState.LS_USER_NOTICE:
                UIPanelManagerLogin.GetInstance().OpenPanel("ProtectNoticePanel");
                break;
            case LoginState.LS_NEW_REGIST:
                UIPanelManagerLogin.GetInstance().OpenPanel("LoginAndRegistpanelKorea", 1);//手机注册
                break;
            case LoginState.LS_NEW_LOGIN_REGIST:
                // Only a saved non-guest account with a non-empty password is submitted
                // automatically; clearing loginPassword elsewhere is what makes this state show
                // the panel instead.
                if (!isYKLogin
                    && !string.IsNullOrEmpty(loginAccount)
                    && !string.IsNullOrEmpty(loginPassword)
                )
                {
                    LoginManager.GetInstance().AccountLoginCenterServer(loginAccount, loginPassword);
                }
                else
                    UIPanelManagerLogin.GetInstance().OpenPanel("LoginAndRegistpanelKorea");
                break;
            case LoginState.LS_FIND_PASSWORD:
                UIPanelManagerLogin.GetInstance().OpenPanel("FindPasswordpanel");
                break;
            case LoginState.LS_END:
                break;
        }
    }
}
