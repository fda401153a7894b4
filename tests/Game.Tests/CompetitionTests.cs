/*
 * Tests the competition screens: the main page as its status changes, the bracket on the review
 * tab, the hero models the display manager shows, the sign-up line-up built from the arena
 * formation, and the competitive entrance. Panels are opened and clicked by text commands through
 * game.Do, then read through the panel objects, the screen dump and the log. ModelsShown counts
 * how many competition model slots hold a model.
 */
using System.Collections.Generic;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

public class CompetitionTests
{
    static int ModelsShown()
    {
        int shown = 0;
        // A slot counts only while its modelObj is set; closing the panel drops the count from 3
        // to 0.
        foreach (DisplayModelController slot in DisplayModelManager.instance.competitionHeroModelArray) if (slot.modelObj != null) shown++;
        return shown;
    }

    [Fact]
    public void TheCompetitionShowsItsHeroesItsPageByStatusAndTheBracketOnTheReviewTab()
    {
        using (TestGame game = new TestGame().EnterGame())
        {
            game.Do("open MainCity CompetitionPanel");
            CompetitionPanel panel = UIPanelManagerMainCity.GetInstance().GetPanelCtrl<CompetitionPanel>("CompetitionPanel");
            CompetitionMainFieldPage main = panel.mainFieldPage;
            Assert.True(main.signUpGroup.activeSelf && main.lightSignUpBtn.activeSelf);
            Assert.False(main.graySignUpBtn.activeSelf || main.top8Ctrl.gameObject.activeSelf);
            Assert.Equal(3, ModelsShown());

            // Renaming the second top-eight player makes the champion label, checked below, show
            // that name with level 80.
            CompetitionDataCenter.competitionData.top8Players[1].nickname = "Aria";
            game.Do("click CompetitionPanel.tabCtrl SelectTab 2");
            CompetionTop8Ctrl top8 = main.top8Ctrl;
            Assert.True(top8.gameObject.activeSelf);
            Assert.Equal(Color.gray, top8.lineArray[0].color);
            Assert.Equal(Color.white, top8.lineArray[3].color);
            Assert.True(top8.top8CoupleArray[0].roleBCtrl.winMark.activeSelf && top8.top8CoupleArray[0].endMark.activeSelf);
            Assert.Contains("label mainFieldPage/top8Ctrl/championRoleCtrl/roleNameLabel: \"Aria LV.80\"", game.Screen());

            game.Do("click CompetitionPanel.tabCtrl SelectTab 1");
            Assert.False(top8.gameObject.activeSelf);
            Assert.True(main.myFightCtrl.activeSelf);

            // testStatus 3 with testBtn forces the ended state. The short waits let the panel take
            // it up before and after tab 0 is chosen, and that tab then shows the end group and
            // the models.
            panel.testStatus = 3;
            panel.testBtn = true;
            game.Wait(0.1f);
            game.Do("click CompetitionPanel.tabCtrl SelectTab 0");
            game.Wait(0.1f);
            Assert.True(main.endGroup.activeSelf && main.heroModelGroup.activeSelf);
            Assert.False(main.signUpGroup.activeSelf || main.myFightCtrl.activeSelf);
            Assert.Equal(3, ModelsShown());

            game.Do("click CompetitionPanel CloseClick");
            game.Wait(0.1f);
            Assert.Equal(0, ModelsShown());
        }
    }

    [Theory]
    [InlineData(1013)]
    [InlineData(1012)]
    public void AModelShownWithoutBackgroundPlaysTheClipsOfTheNextBackgroundAndAShorterListRestartsThem(int firstModel)
    {
        using (TestGame game = new TestGame().EnterGame())
        {
            // The first model, 1013 or 1012 as given, is shown before any background is set; after
            // background 1, hero 1013 plays DaiJi01.
            game.Do("call DisplayModelManager.ShowModel " + firstModel);
            game.Do("call DisplayModelManager.ShowBackground 1");
            game.Do("call DisplayModelManager.ShowModel 1013");
            Animation clips = DisplayModelManager.instance.showModelCtrl.modelObj.GetComponent<Animation>();
            Assert.True(clips.IsPlaying("DaiJi01"));

            // The furnace background lists one clip; the same hero shown with it starts that clip again.
            game.Do("call DisplayModelManager.ShowBackground 2");
            game.Do("call DisplayModelManager.ShowModel 1013");
            Assert.True(clips.IsPlaying("DaiJi01"));
        }
    }

    [Fact]
    public void SigningUpOpensTheLineUpFilledFromTheArenaFormationAndSavingCompactsIt()
    {
        using (TestGame game = new TestGame().EnterGame())
        {
            // Hero keys are collected so that slots can be compared by key; keys[0] sits at
            // formation index 1, which lands in line-up slot 0.
            long[] keys = HeroDataCenter.GetHeroData().ConvertAll(h => h.key).ToArray();
            ArenaDataCenter.SetMyFormation(new List<ArenaEmbattleInfo> { new ArenaEmbattleInfo { index = 1, heroKey = keys[0] } });
            game.Do("open MainCity CompetitionPanel");
            game.Do("click CompetitionPanel.mainFieldPage OnSignUpBtnClicked");
            CompetitionLineUpPanel lineUp = UIPanelManagerMainCity.GetInstance().GetPanelCtrl<CompetitionLineUpPanel>("CompetitionLineUpPanel");
            // Signing up opens the line-up with all eight slots unlocked, the arena hero in slot 0
            // and saving disabled until something changes.
            for (int i = 0; i < 8; i++) Assert.False(lineUp.arenaUpHeroItemList[i].lockMark.activeSelf);
            Assert.Equal(keys[0], lineUp.arenaUpHeroItemList[0].hero.key);
            Assert.True(lineUp.disabledSaveBtn.activeSelf);

            // Adding the first listed hero (keys[1], in slot 1) and then removing slot 0 leaves
            // slot 0 empty; saving moves keys[1] up to slot 0 and disables saving again.
            game.Do("click CompetitionLineUpPanel.heroListGrid.itemObjList[0] OnClick");
            game.Do("click CompetitionLineUpPanel.arenaUpHeroItemList[0] OnClick");
            Assert.True(lineUp.enabledSaveBtn.activeSelf && !lineUp.disabledSaveBtn.activeSelf);
            Assert.Equal(keys[1], lineUp.arenaUpHeroItemList[1].hero.key);
            game.Do("click CompetitionLineUpPanel SaveFormation");
            Assert.Equal(keys[1], lineUp.arenaUpHeroItemList[0].hero.key);
            Assert.Null(lineUp.arenaUpHeroItemList[1].hero);
            Assert.True(lineUp.disabledSaveBtn.activeSelf);
        }
    }

    [Fact]
    public void TheCompetitiveEntranceListsTheOpenedFunctionsAndAnEntryStartsItsScene()
    {
        // The role's opened functions are 7, 20 and 15: the list shows Way to the Sky with its
        // award icon, but no Infinite Tower.
        using (TestGame game = new TestGame(world => world["roles"]["10001"]["functions"] = new JsonArray(7, 20, 15)).EnterGame())
        {
            game.Do("open MainCity CompetitivePVEEntrance");
            string screen = game.Screen();
            Assert.Contains("label grid/UICompetitivePVEEntranceItem(Clone)/nameLabel: \"Way to the Sky\"", screen);
            Assert.Contains("label grid/UICompetitivePVEEntranceItem(Clone)/descLabel: \"Face the strongest of the server.\"", screen);
            Assert.Contains("sprite grid/UICompetitivePVEEntranceItem(Clone)/awardGrid/AwardItem(Clone)/icon: 3001", screen);
            Assert.DoesNotContain("Infinite Tower", screen);
            UICompetitivePVEEntrance entrance = UIPanelManagerMainCity.GetInstance().GetPanelCtrl<UICompetitivePVEEntrance>("CompetitivePVEEntrance");
            // The tower mount point is bound to the first entry's enter button, while the
            // way-to-sky mount point stays hidden.
            Assert.Same(entrance.grid.itemObjList[0].GetComponent<UICompetitivePVEEntranceItem>().enterBtn.gameObject, entrance.towerMountPoint.bindOjbect);
            Assert.False(entrance.wayToSkyMountPoint.gameObject.activeSelf);

            // Entering switches to the Warhighest scene, which here is only logged, turns its
            // panel manager on and removes the main city panel.
            game.Do("click CompetitivePVEEntrance.grid.itemObjList[0] OnClick");
            game.Wait(1);
            Assert.True(game.Logged("scene Warhighest has nothing to build"));
            Assert.True(UIPanelManagerWarhighest.GetInstance().gameObject.activeSelf);
            Assert.DoesNotContain("MainCityPanel", game.Screen());
        }
    }
}
