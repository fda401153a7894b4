/*
 * Tests three pieces of the chapter screen: the star award box, the PvP check panel with its arena
 * line-up, and the get-stronger button. Each test starts a TestGame and enters the game. It then
 * either builds a UI prefab straight from Resources through Make and calls its methods, or sends
 * text commands through game.Do and reads the outcome from game.Screen, game.Logged and the data
 * centers. A panel that this client lacks only leaves a log line, so the tests check for that line
 * instead of the panel.
 */
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

public class ChapterTests
{
    /// <summary>
    /// Instantiates a fresh copy of the named Resources prefab and activates it before reading the
    /// component, so each call gives a new, shown widget.
    /// </summary>
    static T Make<T>(string prefab) where T : Component
    {
        GameObject go = (GameObject)Object.Instantiate(Resources.Load(prefab));
        go.SetActive(true);
        return go.GetComponent<T>();
    }

    [Fact]
    public void AStarBoxShowsItsStateOpensTheRewardPanelAndPlaysItsEffects()
    {
        using (TestGame game = new TestGame().EnterGame())
        {
            FbAwardBox box = Make<FbAwardBox>("UIItem/FbAwardBox");
            Assert.False(box.effectReady.gameObject.activeSelf);

            // Star number 9 with the sixth argument at 5 is not enough yet, so the box shows
            // closed and PlayCanGetEffect leaves the ready effect off.
            box.SetStarNumAndLevelID(false, false, 9, 101, EmAwardLevel.NORMAL, 5, false);
            box.PlayCanGetEffect();
            Assert.Equal("9", box.lblStarNumber.text);
            Assert.True(box.objNotOpen.activeSelf);
            Assert.False(box.effectReady.gameObject.activeSelf);

            // The same box with 9 against 9 now qualifies, and the ready particles play.
            box.SetStarNumAndLevelID(false, false, 9, 101, EmAwardLevel.NORMAL, 9, false);
            box.PlayCanGetEffect();
            Assert.True(box.effectReady.GetComponent<ParticleSystem>().isPlaying);

            // Opening stores the box in openingBox and asks for the reward panel, which is only
            // logged as missing here.
            box.OnBtnOpenClicked();
            Assert.Same(box, FbAwardBox.openingBox);
            Assert.True(game.Logged("panel FbStarAwardUIpanel is not part of this client"));
            box.PlayOpenEffect();
            Assert.False(box.effectReady.gameObject.activeSelf);
            Assert.True(box.effectOpen.GetComponent<ParticleSystem>().isPlaying);

            // The last argument set to true switches the box to its already-open look, and a star
            // number of 0 below hides the whole box.
            box.SetStarNumAndLevelID(false, false, 9, 101, EmAwardLevel.NORMAL, 9, true);
            Assert.True(box.objAlreadyOpen.activeSelf);
            Assert.False(box.objNotOpen.activeSelf);
            box.SetStarNumAndLevelID(false, false, 0, 101, EmAwardLevel.NORMAL, 9, false);
            Assert.False(box.gameObject.activeSelf);
        }
    }

    [Fact]
    public void ThePvpCheckShowsItsRowItsFormationButtonOpensTheArenaLineUpAndEnterStartsItsWave()
    {
        using (TestGame game = new TestGame(world =>
        {
            // Two heroes of the same kind, keys 11 and 12 at levels 3 and 7; clicking list item 0
            // and saving stores key 12, the level-7 hero.
            world["roles"]["10001"]["heroes"] = new JsonArray(
                new JsonObject { ["key"] = 11, ["heroId"] = 1001, ["lv"] = 3, ["power"] = 300 },
                new JsonObject { ["key"] = 12, ["heroId"] = 1001, ["lv"] = 7, ["power"] = 700 });
        }).EnterGame())
        {
            // The @ argument hands the panel the second PvP check template as its data.
            game.Do("open MainCity FbChallengeUIpanel @BattlePvPCheckTemplateVODataCenter.instance.array[1]");
            Assert.Contains("label lblWaveDes: \"Two rivals guard the crossing: break their line-up.\"", game.Screen());

            game.Do("click FbChallengeUIpanel OnBuZhengBtnClicked");
            Assert.Contains("label heroListGrid/ArenaUpHeroItem(Clone)/lvLabel: \"Lv.7\"", game.Screen());
            game.Do("click ArenaLineUpPanel.heroListGrid.itemObjList[0] OnClick");
            game.Do("click ArenaLineUpPanel SaveFormation");
            Assert.Contains("label arenaUpHeroItemList0/lvLabel: \"Lv.7\"", game.Screen());
            Assert.Equal(12, Assert.Single(ArenaDataCenter.GetMyFormation()).heroKey);
            // Taking the only hero out and saving is refused with a tip.
            game.Do("click ArenaLineUpPanel.arenaUpHeroItemList[0] OnClick");
            game.Do("click ArenaLineUpPanel SaveFormation");
            Assert.True(game.Logged(@"^\[tip\] The line-up cannot be empty\.$"));
            game.Do("click ArenaLineUpPanel CloseClick");

            // The chosen wave, 2, shows in both the battle data and Main only after the one-second
            // wait.
            game.Do("click FbChallengeUIpanel OnEnterBtnClicked");
            game.Wait(1);
            Assert.Equal(2, BattleFieldDataCenter.CurPVPCheckWaveID);
            Assert.Equal(2, Main.waveID);
            Assert.Contains("[UIPostedPanel]", game.Screen());
        }
    }

    [Fact]
    public void AGetStrongerButtonIsLockedWithItsTipUntilItsFunctionOpensThenGoesToItsPanel()
    {
        using (TestGame game = new TestGame().EnterGame())
        {
            // put on a field the control lacks throws with this message rather than being ignored.
            Assert.Equal("FbEnhanceSuggestCtrl has no field functionTyp",
                Assert.Throws<System.Exception>(() => game.Do("put FbEnhanceSuggestCtrl functionTyp=GodClub")).Message);
            Assert.Null(GameObject.Find("FbEnhanceSuggestCtrl"));
            FbEnhanceSuggestCtrl ctrl = Make<FbEnhanceSuggestCtrl>("UIItem/FbEnhanceSuggestCtrl");
            Assert.False(ctrl.GetAndSetOpenState());
            Assert.False(ctrl.GetComponent<BoxCollider>().enabled);
            Assert.Equal("Heroes open at level 5.", ctrl.lblOpenDes.text);

            // Opening the Hero function turns the same control to open without rebuilding it, and
            // the lock tip then hides.
            RoleDataCenter.openedFunctions.Add((int)EmFunctionID.Hero);
            Assert.True(ctrl.GetAndSetOpenState());
            Assert.False(ctrl.lblOpenDes.gameObject.activeSelf);

            ctrl.OnBtnGotoClicked();
            game.Wait(1);
            Assert.True(game.Logged("panel HeroInfoPanel is not part of this client"));
            Assert.Contains("[MainCityPanel]", game.Screen());
        }
    }
}
