using System;
using System.IO;
using System.Linq;
using Xunit;

public class StartUpTests
{
    /// <summary>For changeAssets: the copied setting file with one text replaced.</summary>
    static Action<string> ReplaceInSetting(string text, string replacement)
    {
        // Edits TestGame's copy, not the repository's file. If text is absent, Replace leaves the
        // file as it was.
        return assets =>
        {
            string setting = Path.Combine(assets, "StreamingAssets", "setting.txt");
            File.WriteAllText(setting, File.ReadAllText(setting).Replace(text, replacement));
        };
    }

    [Fact]
    public void AFreshStartRunsTheStartUpToTheUserAgreement()
    {
        using (TestGame game = new TestGame().Start())
        {
            Assert.Equal(DownloadManager.STATE_PREENTERGAME, DownloadManager.state);
            Assert.Equal(LoginState.LS_USER_AGREENMENT, LoginManager.curLoginState);
            Assert.Contains("[UIAgreementKorea] UIUserAgreenmentPanel", game.Screen());
            Assert.Contains("Terms of Service", game.Screen());
            Assert.Equal(3, LoginManager.gameServersDataAll.Count);
            Assert.Equal("Frost", LoginManager.curSlectedGameServer.serverName);
            Assert.Contains(game.serverLog, l => l.StartsWith("activeIDFA.py") && l.EndsWith("-> 1"));
        }
    }

    [Fact]
    public void ThePlatformTheSettingNamesHasItsSdkStartedAtStart()
    {
        using (TestGame game = new TestGame(changeAssets: TestGame.Platform(EmPlatformType.PLATFORM_QIHOO)).Start())
        {
            // Logged treats this as a regular expression, so brackets, dots and parentheses are
            // escaped, and the ^ anchors it to the start of a line.
            Assert.True(game.Logged("^\\[android\\] com.dratavo.fblx.qihoo.QihooGameSdk.initSDK\\(\"1\", \"1\", 0\\)"));
            Assert.True(PlatformManager.GetInstance().GetCurrentPlatformController().isInit);
            Assert.False(game.Logged("GooglePlayGameSdk"));
            Assert.Contains(game.serverLog, l => l.StartsWith("activeIDFA.py") && l.Contains("sdkEnum=12"));
        }
    }

    [Fact]
    public void ABadClientConfigurationRequestShowsItsNoticeAndGoesNoFurther()
    {
        // With the branch number emptied, the server answers the configuration request with 101.
        // Start-up stays in STATE_DOWNLOADSERVERURL and never asks for the game server list.
        using (TestGame game = new TestGame(changeAssets: ReplaceInSetting("branchNumber = WAN2.5.0", "branchNumber =")).Start())
        {
            Assert.Contains(game.serverLog, l => l.StartsWith("clientPubServerData.py") && l.EndsWith("-> 101"));
            Assert.Contains("The client configuration request was refused.", game.Screen());
            Assert.Equal(DownloadManager.STATE_DOWNLOADSERVERURL, DownloadManager.state);
            Assert.DoesNotContain(game.serverLog, l => l.StartsWith("clientGameServerData.py"));

            game.Do("click UINoticePanel OnOkClicked");
            // Confirming this notice quits the app instead of retrying.
            Assert.True(UnityEngine.Application.quitRequested);
        }
    }

    [Fact]
    public void AReplyWithAnUnknownCodeShowsItAndRetryAsksAgain()
    {
        // The address answers with the first-start mark's "0", a code the configuration request does not know.
        using (TestGame game = new TestGame(changeAssets: ReplaceInSetting("clientPubServerData.py", "activeIDFA.py")).Start())
        {
            Assert.Contains("The server list request failed, code:0", game.Screen());
            Assert.Contains("label lblOK: \"Retry\"", game.Screen());

            game.Do("click UINoticePanel OnOkClicked");
            // Two requests to that address show that the retry sent the request again.
            Assert.Equal(2, game.serverLog.Count(l => l.StartsWith("activeIDFA.py")));
        }
    }

    [Fact]
    public void AnUnsupportedDeviceStopsBeforeAskingTheServer()
    {
        int memory = UnityEngine.SystemInfo.systemMemorySize;
        UnityEngine.SystemInfo.systemMemorySize = Config.limitMemory - 1;
        // systemMemorySize is a static that every test shares, so finally restores it even when an
        // assertion fails, after the using block has disposed the game.
        try
        {
            using (TestGame game = new TestGame().Start())
            {
                Assert.False(Main.canSupport);
                Assert.Equal(DownloadManager.STATE_LOADGAMEUPDATELANGUAGE, DownloadManager.state);
                Assert.Empty(game.serverLog);
            }
        }
        finally
        {
            UnityEngine.SystemInfo.systemMemorySize = memory;
        }
    }

    [Fact]
    public void AnEmptyReplyOffersRetryAndRetryAsksAgain()
    {
        using (TestGame game = new TestGame().Start(withServer: false))
        {
            Assert.Contains("The network is not available.", game.Screen());
            Assert.Contains("label lblOK: \"Retry\"", game.Screen());
            Assert.Equal(DownloadManager.STATE_DOWNLOADSERVERURL, DownloadManager.state);

            // The server starts before the click, on the port TestGame reserved, so the retried
            // request finds it.
            game.StartServer();
            game.Do("click UINoticePanel OnOkClicked");
            game.Wait(5);
            Assert.Equal(LoginState.LS_USER_AGREENMENT, LoginManager.curLoginState);
        }
    }
}
