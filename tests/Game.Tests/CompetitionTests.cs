using System.Text.Json.Nodes;
using Xunit;

public class CompetitionTests
{
    [Fact]
    public void TheCompetitiveEntranceListsTheOpenedFunctionsAndAnEntryStartsItsScene()
    {
        using (TestGame game = new TestGame(world => world["roles"]["10001"]["functions"] = new JsonArray(7, 20, 13, 15)).EnterGame())
        {
            game.Do("open MainCity CompetitivePVEEntrance");
            string screen = game.Screen();
            Assert.Contains("label grid/UICompetitivePVEEntranceItem(Clone)/nameLabel: \"Infinite Tower\"", screen);
            Assert.Contains("label grid/UICompetitivePVEEntranceItem(Clone)/descLabel: \"Face the strongest of the server.\"", screen);
            Assert.Contains("sprite grid/UICompetitivePVEEntranceItem(Clone)/awardGrid/AwardItem(Clone)/icon: 3001", screen);
            Assert.DoesNotContain("Club Battle", screen);
            UICompetitivePVEEntrance entrance = UIPanelManagerMainCity.GetInstance().GetPanelCtrl<UICompetitivePVEEntrance>("CompetitivePVEEntrance");
            Assert.Same(entrance.grid.itemObjList[1].GetComponent<UICompetitivePVEEntranceItem>().enterBtn.gameObject, entrance.wayToSkyMountPoint.bindOjbect);

            game.Do("click CompetitivePVEEntrance.grid.itemObjList[1] OnClick");
            game.Wait(1);
            Assert.True(game.Logged("scene Warhighest has nothing to build"));
            Assert.True(UIPanelManagerWarhighest.GetInstance().gameObject.activeSelf);
            Assert.DoesNotContain("MainCityPanel", game.Screen());
        }
    }
}
