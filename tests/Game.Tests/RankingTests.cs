/*
 * Checks the leaderboard panels against the test world. For the total ranking panel it checks one
 * tab per rank kind, what each tab fills in for the list and for the role's own row, and which
 * server requests it sends. It then checks the club-battle and world-boss rankings. Tabs are
 * clicked by index into rankTabListGrid.itemObjList, ordered in the default world as Arena, Power,
 * Chapter stars, Heroes, Equipment, Ornaments, Clubs, Tower stars. Requests counts server log
 * lines to show when data is fetched again and when it is reused.
 */
using System.Linq;
using System.Text.Json.Nodes;
using Xunit;

public class RankingTests
{
    /// <summary>
    /// Counts log lines naming the message id while holding the log's own lock, so the count is not
    /// taken while code locking the same list is changing it.
    /// </summary>
    static int Requests(TestGame game, short id)
    {
        lock (game.serverLog) return game.serverLog.Count(l => l.Contains("message " + id));
    }

    [Fact]
    public void TheLeaderboardsShowATabPerTemplateTheListAndTheOwnRankAndASecondVisitUsesWhatWasFetched()
    {
        using (TestGame game = new TestGame().EnterGame())
        {
            game.Do("open MainCity TotalRankingPanel");
            game.Wait(1);
            string screen = game.Screen();
            foreach (string tab in new[] { "Arena", "Power", "Chapter stars", "Heroes", "Equipment", "Ornaments", "Clubs", "Tower stars" })
                Assert.Contains("rankTabListGrid/UITotalRankItemDetail(Clone)/nameLabel: \"" + tab + "\"", screen);
            // The arena list's shown row is Borin with 2140.
            Assert.Contains("rankGrid/UIRankItemDetail(Clone)/nameLabel: \"Borin\"", screen);
            Assert.Contains("rankGrid/UIRankItemDetail(Clone)/valueLabel: \"2140\"", screen);
            Assert.Contains("label selftRankLabel: \"2\"", screen);
            // The arena tab shows a rank but no own value row.
            Assert.DoesNotContain("selfValueLabel", screen);

            game.Do("click TotalRankingPanel.rankTabListGrid.itemObjList[1] OnClick");
            game.Wait(1);
            screen = game.Screen();
            Assert.Contains("rankGrid/UIRankItemDetail(Clone)/valueLabel: \"48200\"", screen);
            Assert.Contains("label selftValueTileLabel: \"My power:\"", screen);
            Assert.Contains("label selfValueLabel: \"15600\"", screen);
            Assert.Contains("label selftRankLabel: \"2\"", screen);

            // Two list requests so far, one per tab visited.
            int lists = Requests(game, NetMessageType.CG_Show_Rank), selves = Requests(game, NetMessageType.CG_Self_Rank);
            Assert.Equal(2, lists);
            game.Do("click TotalRankingPanel.rankTabListGrid.itemObjList[0] OnClick");
            game.Wait(1);
            Assert.Contains("rankGrid/UIRankItemDetail(Clone)/valueLabel: \"2140\"", game.Screen());
            // Returning to arena redraws 2140 from data already fetched: neither request count
            // grows.
            Assert.Equal(lists, Requests(game, NetMessageType.CG_Show_Rank));
            Assert.Equal(selves, Requests(game, NetMessageType.CG_Self_Rank));

            game.Do("click TotalRankingPanel.rankGrid.itemObjList[1] OnClick");
            // A ranked row opens a panel this client lacks, which is logged instead of opened.
            Assert.True(game.Logged("panel RoleOwnHeroPanel is not part of this client"));
        }
    }

    [Fact]
    public void TheHeroEquipmentAndClubTabsFillTheirOwnRowsAndAClubRowAsksForThatClub()
    {
        using (TestGame game = new TestGame().EnterGame())
        {
            game.Do("open MainCity TotalRankingPanel");
            game.Do("click TotalRankingPanel.rankTabListGrid.itemObjList[3] OnClick");
            game.Wait(1);
            string screen = game.Screen();
            Assert.Contains("rankGrid/UIRankHeroItemDetail(Clone)/valueLabel: \"9100\"", screen);
            Assert.Contains("label selftValueTileLabel: \"My strongest hero:\"", screen);
            Assert.Contains("label selfValueLabel: \"4200\"", screen);

            // Index 5 is the Ornaments tab, which fills its rows with the equipment row prefab in
            // place of the hero rows.
            game.Do("click TotalRankingPanel.rankTabListGrid.itemObjList[5] OnClick");
            game.Wait(1);
            Assert.Contains("rankGrid/UIRankEquipmentItemDetail(Clone)/nameLabel: \"Cyra\"", game.Screen());
            Assert.DoesNotContain("UIRankHeroItemDetail", game.Screen());

            UITotalRankingPanel panel = (UITotalRankingPanel)UIPanelManagerMainCity.GetInstance().TryGetPanel("TotalRankingPanel");
            game.Do("click TotalRankingPanel.rankTabListGrid.itemObjList[7] OnClick");
            game.Wait(1);
            // Tower stars (index 7) shows the star image; the club tab hides it again.
            Assert.True(panel.starImage.activeSelf);
            game.Do("click TotalRankingPanel.rankTabListGrid.itemObjList[6] OnClick");
            game.Wait(1);
            Assert.False(panel.starImage.activeSelf);
            screen = game.Screen();
            Assert.Contains("rankGrid/UIRankClubItemDetail(Clone)/nameLabel: \"Iron Wolves\"", screen);
            Assert.Contains("label selfValueLabel: \"Night Owls\"", screen);
            Assert.Contains("label selftRankLabel: \"2\"", screen);
            // Showing club rows asks for no club details; only clicking a club row sends one
            // CG_Show_Club_Info.
            Assert.Equal(0, Requests(game, NetMessageType.CG_Show_Club_Info));
            game.Do("click TotalRankingPanel.rankGrid.itemObjList[0] OnClick");
            game.Wait(1);
            Assert.Equal(1, Requests(game, NetMessageType.CG_Show_Club_Info));
        }
    }

    [Fact]
    public void APlayerWithoutARankOrClubShowsNoRank()
    {
        // clubId 0 means no club, so the club tab shows no own club and no rank.
        using (TestGame game = new TestGame(world => world["roles"]["10001"]["clubId"] = 0).EnterGame())
        {
            game.Do("open MainCity TotalRankingPanel");
            game.Wait(1);
            game.Do("click TotalRankingPanel.rankTabListGrid.itemObjList[6] OnClick");
            game.Wait(1);
            string screen = game.Screen();
            Assert.Contains("label selftValueTileLabel: \"My club:\"", screen);
            Assert.Contains("label selfValueLabel: \"No club\"", screen);
            Assert.Contains("label selftRankLabel: \"No rank\"", screen);

            game.Do("click TotalRankingPanel.rankTabListGrid.itemObjList[2] OnClick");
            game.Wait(1);
            screen = game.Screen();
            Assert.Contains("rankGrid/UIRankItemDetail(Clone)/nameLabel: \"Cyra\"", screen);
            Assert.Contains("label selftValueTileLabel: \"My stars:\"", screen);
            // Chapter stars gives the role no rank either, though the list itself has entries.
            Assert.Contains("label selftRankLabel: \"No rank\"", screen);
        }
    }

    [Fact]
    public void TheClubTabStaysHiddenWhileFunction29IsClosed()
    {
        // The function list holds 7 and 20 but not 29, so the club tab is left out and seven of
        // the eight tabs remain.
        using (TestGame game = new TestGame(world => world["roles"]["10001"]["functions"] = new JsonArray(7, 20)).EnterGame())
        {
            game.Do("open MainCity TotalRankingPanel");
            game.Wait(1);
            string screen = game.Screen();
            Assert.Contains("nameLabel: \"Tower stars\"", screen);
            Assert.DoesNotContain("nameLabel: \"Clubs\"", screen);
            Assert.Equal(7, ((UITotalRankingPanel)UIPanelManagerMainCity.GetInstance().TryGetPanel("TotalRankingPanel")).rankTabListGrid.itemObjList.Count);
        }
    }

    [Fact]
    public void TheClubBattleRankingListsTheClubsAndTheOwnClubsRankAndProgress()
    {
        using (TestGame game = new TestGame().EnterGame())
        {
            // Sent before the panel opens, so its reply is in place when the panel fills its rows.
            game.Do("call ClubBattleCGMessage.CG_Club_Enter_Battle");
            game.Wait(1);
            game.Do("open MainCity ClubFbRankingPanel");
            game.Wait(1);
            string screen = game.Screen();
            Assert.Contains("rankItemGrid/UIClubFbRankingItem(Clone)/clubName: \"Iron Wolves\"", screen);
            Assert.Contains("rankItemGrid/UIClubFbRankingItem(Clone)/clubProgress: \"Citadel\"", screen);
            Assert.Contains("rankItemGrid/UIClubFbRankingItem(Clone)/clubMenberNumLabel: \"27/30\"", screen);
            Assert.Contains("label clubFbProgress: \"Fortress\"", screen);
            Assert.Contains("label clubFbRanking: \"2\"", screen);
        }
    }

    [Fact]
    public void TheWorldBossRankingShowsTheDamageListByDamageAndCloses()
    {
        using (TestGame game = new TestGame().EnterGame())
        {
            // Fetches the boss ranking first; OpenPanel is then handed BossDataCenter.bossRankList
            // as its argument.
            game.Do("call BossCGMessage.CG_Get_BossRanking true");
            game.Wait(1);
            game.Do("open MainCity WorldBossRankPanel");
            game.Do("click WorldBossRankPanel OpenPanel @BossDataCenter.bossRankList");
            string screen = game.Screen();
            int first = screen.IndexOf("nameLabel: \"Borin\""), second = screen.IndexOf("nameLabel: \"Aria\"");
            // Borin's row must come before Aria's in the screen text, the order the list is sorted
            // in by damage.
            Assert.True(first >= 0 && first < second);
            Assert.Contains("gridRank/WorldBossRankItem(Clone)/damageLabel: \"1250000\"", screen);
            game.Do("click WorldBossRankPanel ClosePanel");
            Assert.DoesNotContain("WorldBossRankPanel", game.Screen());
        }
    }
}
