using UnityEngine;

/// <summary>
/// The start scene's object. Awake puts on the scene what it holds: the start-up (DownloadManager), login
/// (LoginManager), the network (NetService), the platform's SDK (PlatformManager), notifications, and the UI root
/// with its panel managers and the loading screen. It also carries the build's platform, telemetry and the switches
/// between screens.
/// </summary>
public class Main : MonoBehaviour
{
    private static Main instance;

    /// <summary>
    /// The platform this build is for (EmPlatformType): the setting file's platformType, Google Play when absent.
    /// </summary>
    public static int platformType = EmPlatformType.PLATFORM_GOOGLEPLAY;
    public static bool canSupport = true;

    public const string CITY_SCENE = "MainCity";
    public const string MAIN_CITY_PANEL = "MainCityPanel";
    public const string TOWER_SCENE = "Tower";
    public const string WARHIGHEST_SCENE = "Warhighest";

    private static string changeScenePanel;
    private static object[] changeScenePanelArgs;

    public string BundleVersion = "1.0.0";

    /// <summary>
    /// The battle scene; its map is the wave's.
    /// </summary>
    public const string BATTLE_SCENE = "BattleScene";

    /// <summary>
    /// The mass PvP battle's scene: both sides' paths.
    /// </summary>
    public const string MASS_PVP_SCENE = "MassPVPScene";

    /// <summary>
    /// The battle being entered or fought: its wave, level, mode and the screen it came from.
    /// </summary>
    public static int waveID;
    public static int levelID;
    public static EBattleGameMode gameMode = EBattleGameMode.NORMAL;
    public static BattleType battleType = BattleType.NORMAL_BATTLE;
    private static float gameSpeed = 1f;

    private GameObject uiRoot;

    public static Main GetInstance()
    {
        return instance;
    }

    void Awake()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
        BundleVersion = Application.version;

        uiRoot = new GameObject("UI Root");
        uiRoot.AddComponent<UIRoot>();
        DontDestroyOnLoad(uiRoot);
        AddUI("UI/UIPanelManagerGlobal");
        AddUI("UI/UIPanelManagerLogin").SetActive(false);
        AddUI("UI/UIPanelManagerMainCity").SetActive(false);
        AddUI("UI/UIPanelManagerBattle").SetActive(false);
        AddUI("UI/UIPanelManagerClub").SetActive(false);
        AddUI("UI/UIPanelManagerWarhighest").SetActive(false);
        AddUI(UIPanelManagerBase.PANEL_PATH + "UILoadingPanel");
        UIPanelManagerGlobal.GetInstance().forceInputPanel.gameObject.SetActive(false);
        UIPanelManagerGlobal.GetInstance().flowerPanel.SetActive(false);

        gameObject.AddComponent<UpdateVersionManager>();
        gameObject.AddComponent<DownloadManager>();
        gameObject.AddComponent<LoginManager>();
        gameObject.AddComponent<NetService>();
        StartCoroutine(DownloadManager.GetIntance().LoadSetting(InitPlatform));
    }

    /// <summary>
    /// The setting file is read: the platform it names has its SDK started.
    /// </summary>
    private void InitPlatform(byte[] settingAssets)
    {
        string platform;
        if (new ByteReader(settingAssets).ReadDictionary().TryGetValue("platformType", out platform))
        {
            platformType = int.Parse(platform);
        }
        PlatformManager.GetInstance().Init();
    }

    private GameObject AddUI(string prefabPath)
    {
        GameObject go = Instantiate(Resources.Load(prefabPath)) as GameObject;
        go.name = go.name.Replace("(Clone)", string.Empty);
        go.transform.SetParent(uiRoot.transform, false);
        return go;
    }

    public static bool CheckDevicesSupport()
    {
        return SystemInfo.systemMemorySize >= Config.limitMemory && SystemInfo.processorCount >= Config.limitProcessorCount;
    }

    /// <summary>
    /// The start-up is done: the login screens take over.
    /// </summary>
    public static void InitDownloadMgrDone()
    {
        UIPanelManagerLogin.SetUIActive(true);
        LoginManager.GetInstance().SetLoginState(LoginState.LS_CHOOSE_LOGIN_TYPE);
    }

    /// <summary>
    /// Back to the loading screen while the start-up checks the resources again before entering a server.
    /// </summary>
    public static void EnterCheckDownLoadState()
    {
        UIPanelManagerLogin.SetUIActive(false);
        UILoadingPanel.Show(false);
    }

    public static void QuitGame()
    {
        Application.Quit();
    }

    /// <summary>
    /// Leaves the current screens for the main city: its UI comes up once the city scene has loaded.
    /// </summary>
    public static void StartCityScene()
    {
        UIPanelManagerLogin.GetInstance().Release();
        UIPanelManagerLogin.SetUIActive(false);
        UIPanelManagerBattle.SetUIActive(false);
        UIPanelManagerMainCity.SetUIActive(true);
        Application.LoadLevel(CITY_SCENE);
    }

    /// <summary>
    /// Leaves the main city for the infinite tower: the battle UI comes up and the tower's scene loads.
    /// </summary>
    public static void StartTowerScene()
    {
        UIPanelManagerMainCity.SetUIActive(false);
        UIPanelManagerBattle.SetUIActive(true);
        Application.LoadLevel(TOWER_SCENE);
    }

    /// <summary>
    /// Leaves the main city for the war-highest screens and their scene.
    /// </summary>
    public static void StartWarhighestScene()
    {
        UIPanelManagerMainCity.SetUIActive(false);
        UIPanelManagerWarhighest.SetUIActive(true);
        Application.LoadLevel(WARHIGHEST_SCENE);
    }

    /// <summary>
    /// A main-city panel to open, with its arguments, when the city scene has loaded.
    /// </summary>
    public static void SetChangeScenePanel(string panelName, params object[] args)
    {
        changeScenePanel = panelName;
        changeScenePanelArgs = args;
    }

    void OnLevelWasLoaded(int level)
    {
        if (Application.loadedLevelName != CITY_SCENE)
        {
            return;
        }
        UIPanelManagerMainCity.GetInstance().OpenPanel(MAIN_CITY_PANEL);
        if (changeScenePanel != null)
        {
            UIPanelManagerMainCity.GetInstance().OpenPanel(changeScenePanel, changeScenePanelArgs);
            changeScenePanel = null;
        }
    }

    /// <summary>
    /// Back to the login screens: the session is dropped, the game's screens go, and the login type is chosen
    /// again (through the platform's account switch when switchUser).
    /// </summary>
    public static void ReturnTOLogin(bool switchUser, bool clearSession)
    {
        if (clearSession)
        {
            NetService.ClearAllData();
        }
        UIPanelManagerMainCity.GetInstance().Release();
        UIPanelManagerMainCity.SetUIActive(false);
        UIPanelManagerBattle.GetInstance().Release();
        UIPanelManagerBattle.SetUIActive(false);
        UIPanelManagerLogin.SetUIActive(true);
        if (switchUser)
        {
            LoginManager.GetInstance().SetLoginState(LoginState.LS_SWITCH_USER);
        }
        LoginManager.GetInstance().SetLoginState(LoginState.LS_CHOOSE_LOGIN_TYPE);
    }

    /// <summary>
    /// The OK of the notice that the game server refused the login check.
    /// </summary>
    private void SendMessageCallReturnTOLogin()
    {
        ReturnTOLogin(false, true);
    }

    /// <summary>
    /// Reports a start-up or login milestone to the account server; the reply is not read.
    /// </summary>
    public void SendMarkPointInfo(Config.EmMarkPoint point)
    {
        if (string.IsNullOrEmpty(DownloadManager.loginServerInfo) || NetService.instance == null)
        {
            return;
        }
        string url = string.Format(DownloadManager.loginServerInfo + Config.StartGameMarkPointUrl,
            DownloadManager.gameCode, DownloadManager.AppId, platformType,
            DownloadManager.setting == null ? 0 : DownloadManager.setting.regionID, LoginManager.GetEffectServerId(),
            "android", SystemInfo.deviceUniqueIdentifier, SystemInfo.deviceUniqueIdentifier, SystemInfo.deviceUniqueIdentifier,
            AndroidIntraction.getMacAddress(), PlatformName.GetPlatformName(), SystemInfo.operatingSystem, BundleVersion, (int)point);
        NetService.instance.StartNewCoroutine(url.Replace(" ", string.Empty), null, false);
    }

    /// <summary>
    /// Shows the game's announcement after the account login.
    /// </summary>
    public void OpenGameNotice()
    {
        SendMarkPointInfo(Config.EmMarkPoint.OpenAnnouncement);
    }

    /// <summary>
    /// Reports a slow request to the statistics server; the reply is not read.
    /// </summary>
    public void SendMsgHandlerUrl(MsgWriter msg, long now, long receiveServerTime)
    {
        if (string.IsNullOrEmpty(DownloadManager.statisticianServer))
        {
            return;
        }
        string url = string.Format(Config.MsgHandleTimeUrl, DownloadManager.statisticianServer, DownloadManager.gameCode,
            LoginManager.GetEffectServerId(), LoginManager.GetInstance().userID, BundleVersion, msg.serialID, msg.messageID,
            now - msg.sendTimeOnserverTime, msg.sendTimeOnserverTime, receiveServerTime, SystemDataCenter.minProcessTime,
            msg.sendTimes, (int)LoginManager.uniqueId, now);
        NetService.instance.StartNewCoroutine(url, null, false);
    }

    /// <summary>
    /// Enters a wave: the battle takes its level and mode from the wave's data, and the battle scene loads with
    /// the wave's map; the level manager then runs the battle.
    /// </summary>
    public static void StartBattleScene(int wave)
    {
        BattleNormalSetVO waveData = StaticDataCenter.GetBattleNormalTemplate(wave);
        if (waveData == null)
        {
            return;
        }
        waveID = wave;
        levelID = waveData.levelID;
        gameMode = (EBattleGameMode)waveData.gameMode;
        battleType = BattleType.NORMAL_BATTLE;
        LoadLevelScene<LevelManagerBattle>(BATTLE_SCENE);
    }

    /// <summary>
    /// Enters the mass PvP battle whose sides PvpDataCenter holds.
    /// </summary>
    public static void StartMassPVPScene()
    {
        LoadLevelScene<LevelManagerMassPVP>(MASS_PVP_SCENE);
    }

    private static void LoadLevelScene<T>(string scene) where T : LevelManagerBase
    {
        LevelManagerBase level = FindObjectOfType<LevelManagerBase>();
        if (level != null)
        {
            level.Release();
        }
        LevelInfo oldLevel = LevelInfo.GetInstance();
        Application.LoadLevel(scene);
        instance.StartCoroutine(instance.StartLevelManager<T>(oldLevel));
    }

    /// <summary>
    /// Once the battle scene is in, its level root gets the manager that runs the battle.
    /// </summary>
    private System.Collections.IEnumerator StartLevelManager<T>(LevelInfo oldLevel) where T : LevelManagerBase
    {
        while (LevelInfo.GetInstance() == null || ReferenceEquals(LevelInfo.GetInstance(), oldLevel))
        {
            yield return null;
        }
        LevelInfo.GetInstance().gameObject.AddComponent<T>();
    }

    public static bool IsInClubPveBattle()
    {
        return battleType == BattleType.CLUB_BATTLE;
    }

    public static bool IsInWarHighestPveBattle()
    {
        return battleType == BattleType.WARHIGHEST_BATTLE;
    }

    /// <summary>
    /// The speed the battle runs at.
    /// </summary>
    public static void SetGameSpeed(float speed)
    {
        gameSpeed = speed;
        Time.timeScale = speed;
    }

    /// <summary>
    /// Slows the battle to a part of its speed (a boss's death), or back.
    /// </summary>
    public static void SetGameSlow(bool slow, float scale)
    {
        Time.timeScale = slow ? gameSpeed * scale : gameSpeed;
    }
}
