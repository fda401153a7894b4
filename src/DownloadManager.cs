/*
 * Runs the client's startup loading as a state machine. Start enters STATE_LOADGAMEUPDATELANGUAGE,
 * and the language and agreement loads chain through their callbacks into STATE_DOWNLOADSERVERURL.
 * From there Update moves through the app version check, local version files, an optional resource
 * download, the game-server request and data initialization, ending in STATE_PREENTERGAME.
 * SetState stores the static state, resets step to 0 and runs one-time entry actions, while Update
 * calls the current state's handler every frame. A handler typically starts a request, bumps step
 * and then sits on that step until the request's callback bumps it again. Server addresses and
 * settings go into static fields that later states read.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Receives a text response; GET passes an empty string when the request fails.
/// </summary>
public delegate void RequestServerCallBack(string strResponse);

/// <summary>
/// Receives raw bytes; LoadSetting passes the bytes of the setting asset.
/// </summary>
public delegate void RequestServerByteCallBack(byte[] byteResponse);

public class DownloadManager : MonoBehaviour
{
    /// <summary>
    /// Values held in the static state field. SetState runs entry actions for them, but Update has
    /// a per-frame handler only for 1, 2, 4, 6, 7, 8 and 9, so the other states are driven only by
    /// their entry action and its callbacks.
    /// </summary>
    public const int STATE_NONE = 0;
    public const int STATE_DOWNLOADSERVERURL = 1;
    public const int STATE_LOADVERSIONFILE = 2;
    /// <summary>
    /// There is no state 3; STATE_CHECK_DATA is never entered.
    /// </summary>
    public const int STATE_CONNECT = 4;
    public const int STATE_CHECK_DATA = 5;
    public const int STATE_CHECKDOWNLOAD = 6;
    public const int STATE_DOWNLOAD = 7;
    public const int STATE_INITIALIZE = 8;
    public const int STATE_UPDATEVERSION = 9;
    public const int STATE_PREENTERGAME = 10;
    public const int STATE_LOADGAMEUPDATELANGUAGE = 11;
    public const int STATE_LOADGAMEAGREEMENTLEFT = 12;
    public const int STATE_LOADGAMEAGREEMENTRIGHT = 13;
    /// <summary>
    /// Sent in both server URLs and hashed into their safeMd5 signature.
    /// </summary>
    public const string gameCode = "1";           //游戏编号

    /// <summary>
    /// Concatenated after branch and gameCode before hashing, so only its hash appears in request
    /// URLs.
    /// </summary>
    public const string key = "YOUR_SIGN_KEY";  //秘钥

    public static string AppId = string.Empty;
    public static string loginServerInfo = string.Empty;
    public static string resouceServer = string.Empty;
    /// <summary>
    /// Default branch, replaced by the fifth field of the server-list response when that field is
    /// present.
    /// </summary>
    public static string resoruceBanch = "WAN2.5.0_00000_00001";

    //当前状态
    [HideInInspector]
    public static int state = STATE_NONE;
    /// <summary>
    /// Sub-step within the current state, zeroed by SetState. It is advanced both by Update
    /// handlers and by asynchronous callbacks, so each callback must fire once per request.
    /// </summary>
    private int step = 0;

    //服务器地址
    public static SettingTemplateVO setting;

    //统计服务器地址
    public static string statisticianServer;

    //语言是否更新
    public static bool resourceUpdated_language;

    /// <summary>
    /// Set in Awake; GetIntance returns null before then.
    /// </summary>
    public static DownloadManager instance;
    public static DownloadManager GetIntance()
    {
        return instance;
    }

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        // Startup begins with the loading panel hidden. The first state loads the update-language
        // asset, and that asset's callback continues the chain.
        UILoadingPanel.Show(false);
        //进入游戏刷新配置
        SetState(STATE_LOADGAMEUPDATELANGUAGE);

    }

	/// <summary>
	/// Storing state and zeroing step before the switch lets the new state's handler start at step
	/// 0, even when SetState is called from inside another handler. The entry actions here run once
	/// per transition, while the Update handlers run every frame.
	/// </summary>
	public void SetState (int newState)
	{
		state = newState;
		step = 0;
        TDDebug.LogLoad("DownloadManager State="+state);

        switch (state)
        {
            case STATE_DOWNLOADSERVERURL:
				// The server-list request needs the loaded setting, so Update skips this state's
				// handler until setting is non-null.
				StartCoroutine(LoadSetting(LoadSettingDone));
                UILoadingPanel.SetText(StormLocalization.GetGULK("LoadServerInfo"));
                break;
            case STATE_LOADVERSIONFILE:
                UILoadingPanel.SetText(StormLocalization.GetGULK("CheckNativeResource"));
                break;
            case STATE_CONNECT:
                UILoadingPanel.SetText(StormLocalization.GetGULK("ConnectToServer"));
                break;
            case STATE_CHECKDOWNLOAD:
                UILoadingPanel.SetText(StormLocalization.GetGULK("CheckResourceUpdate"));
                break;
            case STATE_DOWNLOAD:
                //埋点，资源及代码加载完成
                Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.DownloadRes);

                UILoadingPanel.SetText(StormLocalization.GetGULK("DownloadUpdate"));
                UILoadingPanel.ShowDownload(ResourceManager.downloadCountCur, ResourceManager.downloadCountTotal);
                break;
            case STATE_UPDATEVERSION:
                Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.CheckUpdateAPPVersion);
                break;
            case STATE_INITIALIZE:
                //埋点，初始化数据
                Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.InitializeData);

				UILoadingPanel.UpdateLoadingPercent(100, 100);
                UILoadingPanel.SetText(StormLocalization.GetGULK("LoadData"));
                break;
            case STATE_PREENTERGAME:

                UILoadingPanel.HideDownload();
                UILoadingPanel.Hide();

                // A client that is already logged in goes straight to the game server; otherwise
                // Main is told the download manager is done.
                if (LoginManager.curLoginState == LoginState.LS_LOGIN_SUCCESS)
                {
                    LoginManager.GetInstance().LoginGameServer();
                }
                else
                {
                    Main.InitDownloadMgrDone();
                }

                break;
            case STATE_LOADGAMEUPDATELANGUAGE:
                // These three states have no Update handler; each asset callback calls SetState
                // for the next state.
                StormLocalization.GetInstance().LoadGameUpdateLanguageAsset(LoadGameUpdateLanguageDone);
                break;
            case STATE_LOADGAMEAGREEMENTLEFT:
                StormLocalization.GetInstance().LoadGameAgreementLeftAsset(LoadGameAgreementLeftDone);
                break;
            case STATE_LOADGAMEAGREEMENTRIGHT:
                StormLocalization.GetInstance().LoadGameAgreementRightAsset(LoadGameAgreementRightDone);
                break;
        }
	}

	// Update is called once per frame
	void Update ()
	{
        // With timeScale at 0 no handler runs, so the whole sequence pauses.
        if (Time.timeScale == 0)
            return;

        switch (state)
        {
            case STATE_DOWNLOADSERVERURL:
                // LoadSettingDone assigns setting once the coroutine started on entry delivers the
                // asset.
                if (setting != null)
                {
                    UpdateDownLoadServerUrl();
                }
                break;
            case STATE_UPDATEVERSION:
                UpdateVersion();
                break;
            case STATE_LOADVERSIONFILE:
                UpdateLoadVersionFile();
                break;
            case STATE_CONNECT:
                UpdateConnect();
                break;
            case STATE_CHECKDOWNLOAD:
                UpdateCheckDownLoad();
                break;
            case STATE_DOWNLOAD:
                UpdateDownload();
                break;
            case STATE_INITIALIZE:
                UpdateInitialize();
                break;
        }
	}
    public IEnumerator LoadSetting(RequestServerByteCallBack callBack)
    {
        WWW www = new WWW(AssetBundlePath.GetSettingAssetPath());
        yield return www;

        // On an error only the message is logged and the callback is not invoked, so this call
        // leaves setting unassigned.
        if (string.IsNullOrEmpty(www.error))
        {
            callBack(www.bytes);
        }
        else
        {
            Debug.LogError(www.error);
        }
        www.Dispose();
    }

    private void LoadSettingDone(byte[] settingAssets)
    {
        setting = new SettingTemplateVO();
        ByteReader r = new ByteReader(settingAssets);
        Dictionary<string, string> table = r.ReadDictionary();

        string settingID;
        table.TryGetValue("settingID", out settingID);
        // On the ZhangQu platform a non-empty SDK service id replaces the table's branch; for
        // example, service id "s1" with bundle version "2.0" gives "s1_2.0". Every other path
        // reads branchNumber from the table and gets null when the key is absent.
        if (Main.platformType == EmPlatformType.PLATFORM_ZHANGQU)
        {
            string serviceId = ZhangQuGameSdk.getServiceId();
            if (!string.IsNullOrEmpty(serviceId))
            {
                setting.branchNumber = serviceId + "_" + Main.GetInstance().BundleVersion;
            }
            else
            {
                string branchNumber;
                table.TryGetValue("branchNumber", out branchNumber);
                setting.branchNumber = branchNumber;
            }
        }
        else
        {
            string branchNumber;
            table.TryGetValue("branchNumber", out branchNumber);
            setting.branchNumber = branchNumber;
        }
        
        // A missing key leaves centerServerAddress null.
        table.TryGetValue("centerServerAddress", out setting.centerServerAddress);

        //增加regionID、AppID 
        string regionID;
        string appID;
        table.TryGetValue("regionID", out regionID);
        table.TryGetValue("AppID", out appID);

        // Absent or empty values default to settingID 1 and regionID 0. Non-numeric text makes
        // int.Parse throw FormatException.
        setting.settingID = string.IsNullOrEmpty(settingID) ? 1 : int.Parse(settingID);
        setting.regionID = string.IsNullOrEmpty(regionID) ? 0 : int.Parse(regionID);
        // AppId keeps its previous value when the table has none.
        if (!string.IsNullOrEmpty(appID))
        {
            AppId = appID;
        }
        Debug.Log("app id " + appID);
    }
    /// <summary>
    /// 多语言文本--
    /// </summary>
    private void LoadMultiLanguageDone()
    {
        TDDebug.LogLoad("完成，多语言文本" + state);
        StormLocalization.Init();
    }
    /// <summary>
    /// Same work as LoadMultiLanguageDone, but it also moves UpdateInitialize from its waiting step
    /// 1 to step 2.
    /// </summary>
    private void LoadMultiLanguageDoneAndStepPlus()
    {
        TDDebug.LogLoad("完成，多语言文本" + state);
        StormLocalization.Init();
        ++step;
    }

    /// <summary>
    /// An unsupported device stops here behind the refuse panel; otherwise the agreement texts
    /// load, and the right one's callback enters STATE_DOWNLOADSERVERURL.
    /// </summary>
    private void LoadGameUpdateLanguageDone()
    {
        StormLocalization.InitGameUpdateLanguage();

        if (!Main.CheckDevicesSupport())
        {
            Main.canSupport = false;
            UIPanelManagerGlobal.GetInstance().OpenPanel("UIRefusePanel");
            return;
        }
        SetState(STATE_LOADGAMEAGREEMENTLEFT);
    }
    private void LoadGameAgreementLeftDone()
    {
        StormLocalization.InitGameAgreementLeft();
        SetState(STATE_LOADGAMEAGREEMENTRIGHT);
    }
    private void LoadGameAgreementRightDone()
    {
        StormLocalization.InitGameAgreementRight();
        SetState(STATE_DOWNLOADSERVERURL);
    }

    /// <summary>
    /// Polled every frame. When no app update is needed it moves on at once. Otherwise it waits
    /// until the player has chosen, and only the ignore choice moves on, so choosing to update
    /// leaves the state here.
    /// </summary>
    private void UpdateVersion()
    {
        UILoadingPanel.UpdateLoadingPercent(20, 40);

        //from update version manager  
        if (!UpdateVersionManager.GetInstance().CheckIfAppShouldUpdate())
        {
            SetState(STATE_LOADVERSIONFILE);//不更新
        }
        else
        {
            if (UpdateVersionManager.GetInstance().IsChoosedUpdateState())
            {
                if (!UpdateVersionManager.GetInstance().ChoosedUpdate())//点击了“忽略”按钮
                {
                    SetState(STATE_LOADVERSIONFILE);
                }
            }
        }
    }
    /// <summary>
    /// Step 0 sends the server-list request and moves to 1. SetServerInfos reaches 2 through
    /// CallBackLoadDone only on success, and any step above 1 enters STATE_UPDATEVERSION. After a
    /// failure step stays at 1 until a retry re-enters the state.
    /// </summary>
    private void UpdateDownLoadServerUrl()
    {
        UILoadingPanel.UpdateLoadingPercent(00, 20);
        if (step == 0)
        {
            TDDebug.LogLoad("开始下载 sever配置(根据setting表里的配置)");
            DownloadServersAdress(SetServerInfos);
            step++;
        }
        else if (step > 1)
        {
            SetState(STATE_UPDATEVERSION);
        }
    }
	/// <summary>
	/// Parses a semicolon-separated reply: return code, login server, resource server, statistics
	/// server, then optional branch and version-update fields.
	/// </summary>
	private void SetServerInfos(string strResponse)
    {
        // GET reports a failed request as an empty string, so this is the network-failure path;
        // the notice offers a retry that names RetryDownLoadServerInfo.
        if (string.IsNullOrEmpty(strResponse))
        {
            MUtils.ShowNotice(StormLocalization.GetGULK("InternetDisable"), gameObject, "RetryDownLoadServerInfo", string.Empty, StormLocalization.GetGULK("Retry"), string.Empty);
            Debug.LogError("下载登陆服务器地址时网络连接错误,请检查您的网络设置");
            return;
        }
        Debug.Log(strResponse);
        TDDebug.LogLoad("!!!!!!!!!!!第一次登陆得地址!!!!!!!!!!" + strResponse);

        // Split always returns at least one element, so Strs[0] exists for any non-empty response.
        string[] Strs = strResponse.Split(';');
        if (Strs.Length > 0)
        {
            string RetCode = Strs[0];
            int RetNum = 0;
            bool IsSucc = int.TryParse(RetCode, out RetNum);
            if (IsSucc)
            {
                // A code of 100 with fewer than four fields, or any other code, falls through to
                // the notice below, whose retry asks again.
                if (RetNum == 100 && Strs.Length > 3)
                {
                    loginServerInfo = Strs[1];
                    resouceServer = Strs[2];
                    statisticianServer = Strs[3];

                    //埋点，START
                    Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.OpenGame);

                    // Field 4 is optional. Fields 5, 8 and 7 go to SetUpdateInfo, in that order,
                    // only when there are more than eight fields, and field 9 is added when
                    // present; field 6 is not read. For example, exactly nine fields pass an empty
                    // fourth argument.
                    if (Strs.Length > 4)
                    { 
                        resoruceBanch = Strs[4];
                         TDDebug.LogLoad("resoruceBanch:" + resoruceBanch);
                        if (Strs.Length > 8)
                        {
                            // The component is added only if this object does not already have
                            // one.
                            if (gameObject.GetComponent<UpdateVersionManager>() == null)
                            {
                                gameObject.AddComponent<UpdateVersionManager>();
                            }
                            if (Strs.Length > 9)
                                UpdateVersionManager.GetInstance().SetUpdateInfo(Strs[5], Strs[8], Strs[7],Strs[9]); 
                            else
                            {
                                UpdateVersionManager.GetInstance().SetUpdateInfo(Strs[5], Strs[8], Strs[7], string.Empty);
                            }
                        }
                    }

                    // Moves step from 1 to 2 so UpdateDownLoadServerUrl advances on the next
                    // frame.
                    CallBackLoadDone();
                    return;
                }
                else if (RetNum == 102)
                {
                    // Codes 102 and 101 offer only the QuitGame action, with no retry.
                    MUtils.ShowNotice(StormLocalization.GetGULK("ClientBatchInvalid"), gameObject, "QuitGame", string.Empty, string.Empty, string.Empty);
                    Debug.LogError("请求客户端公共服务信息客户端批次号无效");
                    return;
                }
                else if (RetNum == 101)
                {
                    MUtils.ShowNotice(StormLocalization.GetGULK("ClientBatchParamInvalid"), gameObject, "QuitGame", string.Empty, string.Empty, string.Empty);
                    Debug.LogError("请求客户端公共服务信息无效参数");
                    return;
                }
            }
            // Also reached when the code is not an integer; the raw code text is appended to the
            // message.
            MUtils.ShowNotice(StormLocalization.GetGULK("ClientBatchInvalid_other") + RetCode, gameObject, "RetryDownLoadServerInfo", string.Empty, StormLocalization.GetGULK("Retry"), string.Empty);
        }
    }

    /// <summary>
    /// Step 0 starts the package version load (step 1), and its callback gives 2. Step 2 starts the
    /// persistent version load (step 3), and its callback gives 4, which enters
    /// STATE_CHECKDOWNLOAD. Steps 1 and 3 only wait.
    /// </summary>
    private void UpdateLoadVersionFile()
    {
        UILoadingPanel.UpdateLoadingPercent(40, 60);
        switch (step)
        {
            case 0://加载包内version,让zhuis tart 里的currentVersion赋值
                //埋点,START
                Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.LoadVersionFileStart);

                StartCoroutine(ResourceManager.GetInstance().LoadPackageVersion(CallBackLoadDone));
                step++;
                break;
            case 2://加载本地持久化version
                StartCoroutine(ResourceManager.GetInstance().LoadPersistentVersion(CallBackLoadDone));
                step++;
                break;
            case 4:
                //埋点，END
                Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.LoadVersionFileEnd);

                SetState(STATE_CHECKDOWNLOAD);
                break;
        }
    }

    /// <summary>
    /// Step 0 moves straight to 1. Step 1 requests the game-server list and waits at 2 until
    /// SetGameServerInfo accepts a reply and sets 3, after which it enters STATE_INITIALIZE.
    /// </summary>
    private void UpdateConnect()
    {
        UILoadingPanel.UpdateLoadingPercent(60, 80);

        if (step == 0)
        {
            TDDebug.LogLoad("发送设备信息完毕");
            step++;
        }
        else if (step == 1)
        {
            //埋点，CONNECTCENTERSERVER START
            Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.ConnectCenterServerStart);

            DownloadGameServerAdress(SetGameServerInfo);
            step++;
        }
        else if (step > 2)
        {
            SetState(STATE_INITIALIZE);
        }
    }

    /// <summary>
    /// Without server checking, or when CompareVersionFast(true) returns false, it goes straight to
    /// STATE_CONNECT. Otherwise it loads the server version (steps 0 to 1, callback to 2), compares
    /// it (2 to 3), and at step 3 decides whether to download.
    /// </summary>
    private void UpdateCheckDownLoad()
    {
        UILoadingPanel.UpdateLoadingPercent(80, 100);
        switch (step)
        {
            case 0:

                if (!Config.CHECKUPDATEWITHSERVER)
                {
                    SetState(STATE_CONNECT);
                }
                else
                {
                    if (ResourceManager.GetInstance().CompareVersionFast(true))
                    {
                        StartCoroutine(ResourceManager.GetInstance().LoadServerVersion(CallBackLoadDone));
                    }
                    else
                    {
                        SetState(STATE_CONNECT);
                        // The break skips the step++ below, which would otherwise bump the step
                        // that SetState has just reset to 0 for STATE_CONNECT.
                        break;
                    }
                    step++;
                }
                break;
            case 1:
                break;
            case 2:
                ResourceManager.GetInstance().CompareVersionWithServer();
                step++;
                break;

            case 3:
                //热更新说明
                if (ResourceManager.NeedUpdateLocalVersionFile)
                {
                    //checkUpdateState
                    if (ResourceManager.GetInstance().IsChoosedUpdateState())
                    {
                        if (ResourceManager.GetInstance().ChoosedUpdate())
                        {
                            SetState(STATE_DOWNLOAD);
                        }
                        else//cancel
                        {
                            SetState(STATE_CONNECT);
                        }
                    }
                }
                else
                {
                    SetState(STATE_CONNECT);
                }
                break;
        }
    }
    private void UpdateDownload()
    {
        switch (step)
        {
            case 0:
                ResourceManager.ToDownloadResource(CallBackLoadDone);
                UILoadingPanel.SetLoadingPercent(000);
                step++;
                break;
            case 1:
                break;
            case 2:
                SetState(STATE_CONNECT);
                break;
        }
    }

    /// <summary>
    /// Step 0 loads the language asset and its callback gives 2. Step 2 loads the static data
    /// center and InitLocalDataCenter gives 4. Step 4 finishes and enters STATE_PREENTERGAME.
    /// </summary>
    private void UpdateInitialize()
    {
        UILoadingPanel.UpdateLoadingPercent(100, 100);
        if (step == 0)
        {
            TDDebug.LogLoad("加载，多语言文本"+ state);

			StormLocalization.GetInstance().LoadLanguageAsset(LoadMultiLanguageDoneAndStepPlus);
			step++;
        }
        else if (step == 2)
        {
            TDDebug.LogLoad("加载，StaticDataCenter" + state);

            UILoadingPanel.UpdateLoadingPercent(00, 10);

            StartCoroutine(AssetBundleLoader.LoadStaticDataCenter(CallbackStaticDataCenterLoaded));
            step++;
        }
        else if (step == 4)
        {
            MarkGameAwake();
            SetState(STATE_PREENTERGAME);
            // SetState has already run PREENTERGAME's entry actions, including login or
            // InitDownloadMgrDone, before the App Store charge init runs.
            if (Main.platformType == EmPlatformType.PLATFORM_APPSTORE)
            {
                AppStoreGameSDK.GetInstance().SDKInitCharge();
            }
        }
           
    }

    private void InitLocalDataCenter()
    {
        var res = AssetBundleLoader.staticDataCenterAssetBundle.mainAsset as GameObject;
        // The instantiated object is parented under this manager, and InitDataMap runs only after
        // it exists.
        GameObject staticDataCenterGameObject = Instantiate(res);
        staticDataCenterGameObject.transform.parent = transform;

        StaticDataCenter.InitDataMap();

        // Unload(false) releases the bundle while keeping objects already loaded from it, so the
        // instance stays intact; the field is then cleared.
        AssetBundleLoader.staticDataCenterAssetBundle.Unload(false);
        AssetBundleLoader.staticDataCenterAssetBundle = null;

        // Moves UpdateInitialize from 3 to 4.
        step++;
    }

    private void CallbackStaticDataCenterLoaded()
    {
        InitLocalDataCenter();
        TDDebug.LogLoad("完成，StaticDataCenter"+ state);
    }

    private void MarkGameAwake()
    {
        string url = LoginManager.GetAwakeGameUrl();
        // Skipped entirely when LoginManager gives no URL.
        if (string.IsNullOrEmpty(url))
            return;
        NetService.instance.StartNewCoroutine(url, null, false);
    }

    #region 登陆服务器信息
    /// <summary>
    ///下载 所有服务器信息  服务器更新时候会用到
    /// </summary>
    /// <param name="callback"></param>
    public void DownloadServersAdress(RequestServerCallBack callback)
    {
        string branchNumber = setting.branchNumber;
        // The signature is the upper-cased 16-character MD5 of branch + gameCode + key.
        string urlParams = MUtils.Get16Md5Str(string.Concat(branchNumber, gameCode, key)).ToUpper();
        string centerServerUrl = setting.centerServerAddress;
        // centerServerAddress is a format string: {0} takes the branch, {1} the game code and {2}
        // the signature.
        string downLoadUrl = string.Format(centerServerUrl, branchNumber, gameCode, urlParams);
        TDDebug.LogLoad("DownloadServersAdress:" + downLoadUrl);
        StartCoroutine(GET(downLoadUrl, callback));
    }
    /// <summary>
    /// Named as a notice action. Re-entering the state reloads the setting and resends the
    /// server-list request from step 0.
    /// </summary>
    private void RetryDownLoadServerInfo()
    {
        SetState(STATE_DOWNLOADSERVERURL);
    }
    private void QuitGame()
    {
        Application.Quit();
    }
    /// <summary>
    /// Signs the request the same way as DownloadServersAdress, but builds the URL from
    /// loginServerInfo, so it depends on SetServerInfos having succeeded first.
    /// </summary>
    public void DownloadGameServerAdress(RequestServerCallBack callback)
    {
        //请求登陆服务器
        string branchNumber = setting.branchNumber;
        string urlParams = MUtils.Get16Md5Str(string.Concat(branchNumber, gameCode, key)).ToUpper();
        string gameServerUrl = string.Format(loginServerInfo + "clientGameServerData.py?clientBatch={0}&gameCode={1}&safeMd5={2}", branchNumber, gameCode, urlParams);
        // Removes spaces from the whole URL, including any inside loginServerInfo.
        gameServerUrl = gameServerUrl.Replace(" ", string.Empty);

        TDDebug.LogLogin("DownLoadGameServerAddress url = " + gameServerUrl);

        if (string.IsNullOrEmpty(gameServerUrl))
        {
            return;
        }
        StartCoroutine(GET(gameServerUrl, callback));
    }
    public void SetGameServerInfo(string strResponse)
    {
        // Only a reply that LoginManager accepts moves UpdateConnect from 2 to 3; otherwise the
        // state waits at 2.
        if (LoginManager.SetGameServerInfoByStr(strResponse))
            step++;
    }


    /// <summary>
    /// 多个文件加载完成后的回掉
    /// </summary>
    private void CallBackLoadDone()
    {
        step++;
    }

    public IEnumerator GET(string url, RequestServerCallBack callBack)
    {
        TDDebug.LogLoad(url);

        WWW www = new WWW(url);
        yield return www;

        // Any error reaches the callback as an empty string, not as the error text; SetServerInfos
        // treats that as a network failure.
        if (www.error != null)
        {
            Debug.LogError("GET" + url + "请求失败 error is :" + www.error);
            if (callBack != null)
                callBack(string.Empty);
        }
        else
        {
            TDDebug.LogLoad("request ok : " + www.text);
            if (callBack != null)
                callBack(www.text);
        }
        // Disposed after the callback returns, so callbacks must read what they need from the
        // response during the call.
        www.Dispose();
    }
    #endregion
}
