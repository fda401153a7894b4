/*
 * Checks entering the game. A saved account reaches the main city with its name, an opened
 * function and its currencies shown. The server picker switches the selected server. The game
 * server's refusals and a failed login check keep the player at, or return them to, the login
 * panel.
 */
using System.Text.Json.Nodes;
using Xunit;

public class EnterGameTests
{
    [Fact]
    public void ASavedAccountLogsInEntersTheGameAndTheCityShowsItsCurrencies()
    {
        using (TestGame game = new TestGame().EnterGame())
        {
            Assert.Equal("Aria", RoleDataCenter.roleInfoData.roleInfoBean.name);
            Assert.True(RoleDataCenter.IsFunctionOpened(7));
            string screen = game.Screen();
            Assert.Contains("[MainCityPanel] UIPanelCtrlBase", screen);
            Assert.Contains("label goldNum: \"125,000\"", screen);
            Assert.Contains("label diamondNum: \"880\"", screen);
            Assert.DoesNotContain("LoginGamePanel", screen);
        }
    }

    [Fact]
    public void ChoosingAServerFromItsAreaSelectsItAndTheLoginPanelShowsIt()
    {
        using (TestGame game = new TestGame().LogIn())
        {
            Assert.Contains("label lblServerName: \"Ember\"", game.Screen());

            game.Do("click LoginGamePanel ChooseServer");
            string screen = game.Screen();
            // The area list holds a row for the player's own servers as well as a numbered server
            // range.
            Assert.Contains("label gridServerArea/UIItemChooseServerArea(Clone)/lblArea: \"My servers\"", screen);
            Assert.Contains("label gridServerArea/UIItemChooseServerArea(Clone)/lblArea: \"S1~S3\"", screen);
            Assert.Contains("lblServerName: \"Dawn\"", screen);

            // Index 1 is the second area row, and clicking it fills the detail grid. The first
            // detail row is then picked, which closes the picker and changes the selected server.
            game.Do("click ChooseServerPanel.gridServerArea.itemObjList[1] OnClick");
            Assert.Contains("sprite gridServerDetail/UIItemChooseServerDetail(Clone)/serverTag: bq_huobao", game.Screen());
            game.Do("click ChooseServerPanel.gridServerDetail.itemObjList[0] OnClick");
            Assert.Contains("label lblServerName: \"Frost\"", game.Screen());
            Assert.DoesNotContain("ChooseServerPanel", game.Screen());
            Assert.Equal(3, LoginManager.curSlectedGameServer.serverID);
        }
    }

    [Fact]
    public void TheGameServerRefusesBannedAndNonWhitelistedAccountsAndAFailedCheckReturnsToLogin()
    {
        using (TestGame game = new TestGame().EnterGame("banned01", "secret01"))
        {
            Assert.Contains("This account is banned for cheating.", game.Screen());
            Assert.Contains("[LoginGamePanel]", game.Screen());
        }
        // The constructor's callback edits the fake world before the game starts, so the server
        // refuses this otherwise valid default account.
        using (TestGame game = new TestGame(world => world["whitelistOnly"] = true).EnterGame())
        {
            Assert.Contains("The server is open to testers only.", game.Screen());
            Assert.DoesNotContain("MainCityPanel", game.Screen());
        }
        using (TestGame game = new TestGame().LogIn())
        {
            // This changes after login but before entering, so the stored user code no longer
            // matches and the enter-game check fails.
            game.World["accounts"][0]["userCode"] = "stale";
            game.Do("click LoginGamePanel EnterGame");
            game.Wait(1);
            Assert.Contains("The login check failed. Please log in again.", game.Screen());
            game.Do("click UINoticePanel OnOkClicked");
            game.Wait(1);
            // The state is back at logged-in rather than in the game: the account login stands,
            // and only the game entry was undone.
            Assert.Equal(LoginState.LS_LOGIN_SUCCESS, LoginManager.curLoginState);
            Assert.Contains("[LoginGamePanel]", game.Screen());
        }
    }
}
