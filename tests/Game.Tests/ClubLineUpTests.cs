/*
 * Checks the club PvP defence line-up panel: adding, removing and auto-filling heroes, the save
 * that closing the panel sends, and its two limits. OpenLineUp enters the game, sends the club
 * battle entry, waits a second and only then opens the panel. Each test then clicks by path
 * through game.Do, reads labels from game.Screen and reads the saved line-up from game.World.
 */
using System.Linq;
using System.Text.Json.Nodes;
using Xunit;

public class ClubLineUpTests
{
    const string Panel = "ClubFbPvpLineUpPanel";

    static TestGame OpenLineUp(TestGame game)
    {
        game.EnterGame();
        game.Do("call ClubBattleCGMessage.CG_Club_Enter_Battle");
        game.Wait(1);
        game.Do("open MainCity " + Panel);
        return game;
    }

    [Fact]
    public void TheDefenceLineUpAddsRemovesFillsAndIsSavedOnClose()
    {
        using (TestGame game = OpenLineUp(new TestGame()))
        {
            string screen = game.Screen();
            Assert.Contains("label totalCount: \"6/8\"", screen);
            Assert.Contains("label heroInCtrlArray1/roleNameLabel: \"Borin\"", screen);
            Assert.Contains("label heroListGrid/ClubFbHeroItem(Clone)/roleNameLabel: \"Cyra\"", screen);

            // Adding the first listed hero and then removing slot 0 shifts the others up: Borin
            // moves to slot 0, Cyra to slot 1, and the removed Aria returns to the list.
            game.Do("click " + Panel + ".heroListGrid.itemObjList[0] OnClick");
            game.Do("click " + Panel + ".heroInCtrlArray[0] OnClick");
            screen = game.Screen();
            Assert.Contains("label heroInCtrlArray0/roleNameLabel: \"Borin\"", screen);
            Assert.Contains("label heroInCtrlArray1/roleNameLabel: \"Cyra\"", screen);
            Assert.Contains("label heroListGrid/ClubFbHeroItem(Clone)/roleNameLabel: \"Aria\"", screen);
            game.Do("click " + Panel + ".heroListGrid.itemObjList[0] OnClick");
            game.Do("click " + Panel + " OnCloseBtnClicked");
            game.Wait(1);
            // The saved order follows the slots, with coordId counting 1, 2, 3 from slot 0; Aria,
            // added back last, is key 500011.
            JsonArray saved = game.World["clubs"]["7001"]["pvpLineUp"].AsArray();
            Assert.Equal(new long[] { 500021, 500031, 500011 }, saved.Select(h => (long)h["key"]));
            Assert.Equal(new[] { 1, 2, 3 }, saved.Select(h => (int)h["coordId"]));

            game.Do("open MainCity " + Panel);
            // Auto-select adds one more hero, and closing saves all four with a tip.
            game.Do("click " + Panel + " OnAutomaticSelectBtnClicked");
            Assert.Contains("label totalCount: \"4/8\"", game.Screen());
            game.Do("click " + Panel + " OnCloseBtnClicked");
            game.Wait(1);

            Assert.DoesNotContain(Panel, game.Screen());
            Assert.True(game.Logged(@"^\[tip\] Saved\.$"));
            saved = game.World["clubs"]["7001"]["pvpLineUp"].AsArray();
            Assert.Equal(new long[] { 500021, 500031, 500011, 500041 }, saved.Select(h => (long)h["key"]));
            Assert.Equal(new[] { 1, 2, 3, 4 }, ClubBattleDataCenter.GetPvpHerosInList().Select(h => h.coordId));
        }
    }

    [Fact]
    public void AnEmptyLineUpIsRefusedAndANinthHeroIsNotAdded()
    {
        using (TestGame game = OpenLineUp(new TestGame(world =>
        {
            // Five more castle heroes, Member5 to Member9 with keys 900005 to 900009, bring the
            // pool past the eight slots.
            JsonArray heroes = world["clubs"]["7001"]["castleHeroes"].AsArray();
            for (int i = 5; i <= 9; i++)
                heroes.Add(new JsonObject { ["roleKey"] = 500001 + i * 10, ["roleName"] = "Member" + i, ["key"] = 900000 + i, ["heroId"] = 1001 });
        })))
        {
            // Removing every hero and then closing is refused: the tip is logged and the panel
            // stays open.
            game.Do("click " + Panel + " OnRemoveAllBtnClicked");
            game.Do("click " + Panel + " OnCloseBtnClicked");
            Assert.True(game.Logged(@"^\[tip\] The line-up cannot be empty\.$"));
            Assert.Contains("label totalCount: \"8/8\"", game.Screen());

            // Auto-select fills all eight slots, the last with Member8; clicking Member9 then adds
            // nothing, and no server log line mentions message 21025.
            game.Do("click " + Panel + " OnAutomaticSelectBtnClicked");
            game.Do("click " + Panel + ".heroListGrid.itemObjList[0] OnClick");
            string screen = game.Screen();
            Assert.Contains("label totalCount: \"0/8\"", screen);
            Assert.Contains("label heroInCtrlArray7/roleNameLabel: \"Member8\"", screen);
            Assert.Contains("label heroListGrid/ClubFbHeroItem(Clone)/roleNameLabel: \"Member9\"", screen);
            Assert.DoesNotContain(game.serverLog, l => l.Contains("message 21025"));
        }
    }
}
