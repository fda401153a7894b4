/*
 * Login screen shown after sign-in, displaying the current server and account and offering three
 * routes. ChooseServer switches the login state and downloads the server list. ChangeAccount
 * clears the stored login and returns to login-type choice, going through the SDK's switch-account
 * flow on one platform. EnterGame requests a version string; GetResourchBanchVersion parses it and
 * may hand over to an update. Otherwise it enters the download check or logs into the game server.
 */
using StormSDK;
using UnityEngine;

public class UILoginServerPanel : UIPanelCtrlBase
{
    public GameObject switchAcountLabel;//切换账号标签
    public UILabel lblUserID;
    public UILabel lblServerName;
    public UISprite serverStatus;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        SetUIInfo();
    }

    //设置界面信息
    public void SetUIInfo()
    {
        //设置切换账号标签是否显示，兼容新版张趣SDK
        BasePlatform platForm = PlatformManager.GetInstance().GetCurrentPlatformController();
        // The label is hidden only on this platform, and only when the SDK does not report "1". On
        // other platforms it keeps its scene state.
        if (platForm != null && Main.platformType == EmPlatformType.PLATFORM_ZHANGQU)
        {
            if (ZhangQuGameSdk.isopenSwitchAccountSupport() != "1")
            {
                switchAcountLabel.SetActive(false);
            }
        }

        GameServerVO serverInfo = LoginManager.GetEffectServerInfo();

        // With no current server, the name and status keep their previous values.
        if (null != serverInfo)
        {
            lblServerName.text = serverInfo.serverName;
            SetGameServerStatus(serverInfo.serverWorking);
        }

        if (LoginManager.isYKLogin)
        {
            // Guest IDs longer than four characters are cut short: a seven-character ID shows its
            // first four characters followed by two dots.
            if (LoginManager.GetInstance().userID.Length > 4)
                lblUserID.text = StormLocalization.Get("Login_YK") + LoginManager.GetInstance().userID.Substring(0, 4) + "..";
            else
                lblUserID.text = StormLocalization.Get("Login_YK") + LoginManager.GetInstance().userID;
        }
        else
        {
            lblUserID.text = LoginManager.loginAccount;
        }
    }

    //设置状态
    public void SetGameServerStatus(int status)
    {
        if (null != serverStatus)
        {
            serverStatus.spriteName = LoginManager.imageStatus[status];
        }
    }

    /// <summary>
    /// 选择服务器
    /// </summary>
    public void ChooseServer()
    {
        LoginManager.GetInstance().SetLoginState(LoginState.LS_CHOOSE_SERVER);
        DownloadManager.GetIntance().DownloadGameServerAdress(DownloadManager.GetIntance().SetGameServerInfo);
    }

    /// <summary>
    /// 切换账号
    /// </summary>
    public void ChangeAccount()
    {
        BasePlatform platForm = PlatformManager.GetInstance().GetCurrentPlatformController();
        // On that platform with switching unavailable, nothing happens. On every other platform
        // the local reset runs directly.
        if (platForm != null && Main.platformType == EmPlatformType.PLATFORM_ZHANGQU)//切换账号
        {
            if (ZhangQuGameSdk.isopenSwitchAccountSupport() == "1")//账号切换功能是否可用
            {
                LoginManager.SetLoginInfo(true, string.Empty, string.Empty);
                LoginManager.GetInstance().SetLoginState(LoginState.LS_CHOOSE_LOGIN_TYPE);
                ZhangQuGameSdk.openSwitchAccount();
            }
        }
        else
        {
            LoginManager.SetLoginInfo(true, string.Empty, string.Empty);
            LoginManager.GetInstance().SetLoginState(LoginState.LS_CHOOSE_LOGIN_TYPE);
        }
    }

    /// <summary>
    /// 进入游戏
    /// </summary>
    public void EnterGame()
    {
        Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.ClickEnterGame);
        // GetResourchBanchVersion receives the response text as its callback.
        DownloadManager.instance.DownloadServersAdress(GetResourchBanchVersion);
    }
    void GetResourchBanchVersion(string strResponse)
    {
        if(!string.IsNullOrEmpty(strResponse))
        {
            // The response is split on semicolons. Field 0 must parse to 100 and at least five
            // fields must exist before anything is read; field 4 then becomes the resource branch.
            string[] strContent = strResponse.Split(';');
            if(strContent.Length>0)
            {
                string retCode = strContent[0];
                int retCodeValue = 0;
                bool bIsValue=int.TryParse(retCode,out retCodeValue);
                if(bIsValue&&retCodeValue == 100&&strContent.Length>4)
                {
                    DownloadManager.resoruceBanch = strContent[4];
                    TDDebug.LogLoad("resoruceBanch:" + DownloadManager.resoruceBanch, DebugLevel.Info);
                    // With nine or more fields, fields 5, 8 and 7 are passed to the update manager
                    // in that order, plus field 9 when a tenth field exists or an empty string
                    // when it doesn't. If SetUpdateInfo returns true, the method stops here.
                    if(strContent.Length>8)
                    {
                        // The component is added to this object if it is missing, before
                        // UpdateVersionManager.GetInstance() is called.
                        if (gameObject.GetComponent<UpdateVersionManager>() == null)
                            gameObject.AddComponent<UpdateVersionManager>();

                        if(strContent.Length>9)
                        {
                            if (UpdateVersionManager.GetInstance().SetUpdateInfo(strContent[5], strContent[8], strContent[7], strContent[9]))
                                return;
                        }
                        else
                        {
                            if (UpdateVersionManager.GetInstance().SetUpdateInfo(strContent[5], strContent[8], strContent[7], string.Empty))
                                return;
                        }
                    }
                    
                }
                    
            }          
        }

        // The method falls through to here on an empty or unparsed response, a code other than
        // 100, too few fields, or SetUpdateInfo returning false. A true CompareVersionFast(false)
        // leads to the download check; a false one leads to game-server login.
        if (ResourceManager.GetInstance().CompareVersionFast(false))
        {
            Main.EnterCheckDownLoadState();
            DownloadManager.GetIntance().SetState(DownloadState.DOWNLOAD_SERVERCONFIG);
        }
        else
            LoginManager.GetInstance().LoginGameServer();
    }
   

}
