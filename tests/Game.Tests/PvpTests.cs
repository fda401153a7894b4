/*
 * Plays PVP battle reports end to end: a report is requested, the intro panel runs, then the
 * heroes fight until one side has none left and the result is logged. The first test starts from a
 * mail's report and checks the timing between the intro and the fight. The second builds two
 * mirrored one-knight battles in the world JSON to check who wins and how close a knight walks
 * before it strikes. The hero lists from LevelManagerMassPVP.GetHeroList are read again after the
 * fight, and killed heroes are gone from them.
 */
using System.Collections.Generic;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

public class PvpTests
{
    /// <summary>
    /// Looks the intro up on each access through the battle panel manager, so it reflects the panel
    /// currently loaded.
    /// </summary>
    static PvpPanelStart Intro { get { return UIPanelManagerBattle.GetInstance().TryGetPanel("PvpPanelStart").GetComponent<PvpPanelStart>(); } }

    [Fact]
    public void AMailsReportIsFoughtAgainAfterTheIntroAndTheSideLeftWithoutHeroesLoses()
    {
        using (TestGame game = new TestGame().EnterGame())
        {
            game.Do("open MainCity MailPanel");
            game.Wait(1);
            game.Do("click MailPanel.mailItemGrid.itemObjList[2] OnClick");
            game.Do("click MailPanel.contentViewNoReword OnViewPvpClick");
            game.Wait(0.5f);
            Assert.Contains(game.serverLog, l => l == "pvp report 70001: Aria vs Bran");
            string screen = game.Screen();
            Assert.DoesNotContain("[MailPanel]", screen);
            Assert.Contains("label leftInfo/nameLabel: \"Aria\"", screen);
            Assert.Contains("label leftInfo/powerLabel: \"5200\"", screen);
            Assert.Contains("label rightInfo/nameLabel: \"Bran\"", screen);
            Assert.Contains("sprite rightInfo/head: 5", screen);
            List<ActorAIBase> left = LevelManagerMassPVP.GetHeroList(true), right = LevelManagerMassPVP.GetHeroList(false);
            Assert.Equal(2, left.Count);
            Assert.Equal(2, right.Count);
            Assert.Equal(1800, ((PvpHeroAI)left[1]).actorInfo.maxHp);
            // The right side's first hero starts at z 2000; the test uses that spot to tell when
            // heroes begin to move.
            Assert.Equal(2000, right[0].transform.position.z);

            // Both sides slide in, then the VS shows; the heroes wait for it.
            game.Wait(1.2f);
            Assert.True(Intro.goVS.activeSelf);
            Assert.False(LevelManagerMassPVP.IsFighting());
            Assert.Equal(2000, right[0].transform.position.z);
            // At 2.4 s in total the intro has closed and the fight has begun.
            game.Wait(1.2f);
            Assert.True(LevelManagerMassPVP.IsFighting());
            Assert.DoesNotContain("[PvpPanelStart]", game.Screen());
            Assert.True(right[0].transform.position.z < 2000);

            game.Wait(18);
            Assert.True(game.Logged(@"^\[skill\] PvpHero_1001_\d casts skill 2001$"));
            Assert.True(game.Logged(@"^\[skill\] PvpHero_1001_\d casts skill 2002$"));
            Assert.True(game.Logged("Archer of Bran is killed"));
            Assert.True(game.Logged("pvp result: Aria wins, Bran loses"));
            Assert.True(LevelManagerMassPVP.isLeftWin);
            Assert.Empty(right);
            Assert.Equal(2, left.Count);
            // Every surviving left hero has stopped updating once the battle is over.
            Assert.All(left, hero => Assert.False(hero.canUpdate));
        }
    }

    /// <summary>
    /// Builds one side holding a single hero 1002 with the given key, hp and attack; all other
    /// stats match on both sides, so hp and attack alone decide a duel.
    /// </summary>
    static JsonObject Side(string name, long key, int hp, int attack)
    {
        JsonObject knight = new JsonObject { ["key"] = key, ["heroId"] = 1002, ["hp"] = hp, ["attack"] = attack, ["attackSpeed"] = 1200, ["armor"] = 30 };
        return new JsonObject { ["name"] = name, ["heroes"] = new JsonArray(knight) };
    }

    [Fact]
    public void TheStrongerKnightWinsOneAgainstOneOnEitherSideAndStrikesOnlyWithinItsReach()
    {
        using (TestGame game = new TestGame(world =>
        {
            JsonObject battles = world["pvpBattles"].AsObject();
            battles["70002"] = new JsonObject { ["left"] = Side("Aria", 500011, 1500, 300), ["right"] = Side("Bran", 500041, 1000, 100) };
            battles["70003"] = new JsonObject { ["left"] = Side("Aria", 500011, 1000, 100), ["right"] = Side("Bran", 500041, 1500, 300) };
        }).EnterGame())
        {
            game.Do("call PvpCGMessage.CG_PVP_Battle_Report 70002");
            game.Wait(0.5f);
            ActorAIBase a = LevelManagerMassPVP.GetHeroList(true)[0], b = LevelManagerMassPVP.GetHeroList(false)[0];
            // Waits in 0.05 s steps, up to 300 steps (15 s), until either knight has lost hp, that
            // is until the first blow lands.
            for (int i = 0; i < 300 && a.actorInfo.curHp == a.actorInfo.maxHp && b.actorInfo.curHp == b.actorInfo.maxHp; i++)
            {
                game.Wait(0.05f);
            }
            // A knight reaches 60 past the other's 30 radius; it walks up to strike, not from its 300 alert range.
            Assert.InRange(Vector3.Distance(a.transform.position, b.transform.position), 60, 100);
            game.Wait(15);
            Assert.True(game.Logged("pvp result: Aria wins, Bran loses"));

            game.Do("call PvpCGMessage.CG_PVP_Battle_Report 70003");
            game.Wait(25);
            Assert.True(game.Logged("pvp result: Bran wins, Aria loses"));
            Assert.False(LevelManagerMassPVP.isLeftWin);
            // Bran's winning knight is the one hero left on the right.
            Assert.Single(LevelManagerMassPVP.GetHeroList(false));
        }
    }
}
