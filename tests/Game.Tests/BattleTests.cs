/*
 * Drives the game through a TestGame: text commands click buttons and call methods, Wait moves
 * simulated time, and the asserts read the rendered screen text, the client log, the server log
 * and the server's world data. EnterWave and PostHero hold the common start of a battle test:
 * enter the game, start a wave's battle scene, select a tower and post a hero by its index in
 * UIPostedPanel's list. Asset edits given to the TestGame constructor change static data before
 * the game starts. The later tests build actors and skill effects directly with Actor and drive
 * them frame by frame through EngineLoop.RunFrame.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class BattleTests
{
    /// <summary>
    /// One second of game time lets the battle scene load, so the posting panel is on screen when
    /// the test starts.
    /// </summary>
    static TestGame EnterWave(int wave, Action<string> changeAssets = null)
    {
        TestGame game = new TestGame(changeAssets: changeAssets).EnterGame();
        game.Do("call Main.StartBattleScene " + wave);
        game.Wait(1);
        return game;
    }

    /// <summary>
    /// The tower click selects that tower, which the panel needs before a hero click posts
    /// anything.
    /// </summary>
    static void PostHero(TestGame game, string tower, int index)
    {
        game.Do("click " + tower + " OnClick");
        game.Do("click UIPostedPanel OnHeroClicked " + index);
    }

    [Fact]
    public void WaveIsWonWithAHeroPostedAndLostWithout()
    {
        using (TestGame game = EnterWave(1))
        {
            Assert.Contains("Select a tower", game.Screen());
            // Read before the battle so that the win's reward of 100 gold can be checked
            // afterwards.
            long gold = (long)game.World["roles"]["10001"]["gold"];
            // In this data index 1 is the Knight and index 0 the Archer, as the screen checks
            // show.
            PostHero(game, "Tower1", 1);
            Assert.Contains("Tower1: Knight", game.Screen());
            game.Do("click UIPostedPanel OnRemoveClicked");
            Assert.Contains("Tower1: -", game.Screen());
            // Removing the hero keeps Tower1 selected, so a hero click alone posts the Archer
            // there.
            game.Do("click UIPostedPanel OnHeroClicked 0");
            Assert.Contains("Tower1: Archer", game.Screen());
            game.Do("click UIPostedPanel Fight");
            game.Wait(1);
            Assert.Contains("mana 50/100", game.Screen());
            game.Wait(20);
            // A won wave reports all three hearts kept, and the client's end log gives three
            // stars.
            Assert.Contains(game.serverLog, l => l.Contains("war report") && l.Contains("wave=1 heart=3") && l.EndsWith("won"));
            Assert.True(game.Logged("war end: wave 1 won, 3 stars"));
            Assert.True(game.Logged("panel FbJieSuanUIpanel is not part of this client"));
            Assert.Equal(gold + 100, (long)game.World["roles"]["10001"]["gold"]);

            // Restart reloads the wave with no hero posted; the click's own output and the screen
            // are checked together for the empty tower. With no defender the wave is lost with
            // heart=0.
            game.Do("click Level Restart");
            Assert.Contains("Tower1: -", game.Do("click Tower1 OnClick") + game.Screen());
            game.Do("click UIPostedPanel Fight");
            game.Wait(25);
            Assert.Contains(game.serverLog, l => l.Contains("war report") && l.Contains("wave=1 heart=0") && l.EndsWith("lost"));
            Assert.True(game.Logged("war end: wave 1 lost"));
        }
    }

    [Fact]
    public void AWaveThatRunsOutOfTimeWithMonstersLeftIsLostOnTheServerTooThoughTheyDealNoDamage()
    {
        // A short battle time and monsters that deal no damage: the hearts stay at 3, yet the
        // server still records a loss and pays no gold.
        using (TestGame game = new TestGame(changeAssets: assets =>
        {
            TestGame.SetStatic(assets, "BattleNormalSetVO", 1, "time", 6000);
            TestGame.SetStatic(assets, "MonsterTemplateVO", 101, "damage", 0);
        }).EnterGame())
        {
            long gold = (long)game.World["roles"]["10001"]["gold"];
            game.Do("call Main.StartBattleScene 1");
            game.Wait(1);
            PostHero(game, "Tower1", 0);
            game.Do("click UIPostedPanel Fight");
            game.Wait(8);
            Assert.Contains(game.serverLog, l => l.Contains("war report") && l.Contains("wave=1 heart=3") && l.EndsWith("lost"));
            Assert.True(game.Logged("war end: wave 1 lost"));
            Assert.Equal(gold, (long)game.World["roles"]["10001"]["gold"]);
        }
    }

    [Fact]
    public void HerosDeathDoesNotEndTheBattle()
    {
        using (TestGame game = EnterWave(1))
        {
            PostHero(game, "Tower1", 0);
            game.Do("click UIPostedPanel Fight");
            game.Wait(1);
            // The first tower's hero is hurt by itself for far more than its health, which kills
            // it.
            HeroAI hero = LevelManagerBattle.towerCtrlList[0].myHero;
            hero.Hurt(hero, 100000);
            // Three seconds after its death the battle goes on with no report sent; four seconds
            // later the hero is back at full health.
            game.Wait(3);
            Assert.False(hero.IsAlive());
            Assert.True(LevelManagerBattle.IsFighting());
            Assert.DoesNotContain(game.serverLog, l => l.Contains("war report"));
            game.Wait(4);
            Assert.True(hero.IsAlive());
            Assert.Equal(hero.actorInfo.maxHp, hero.actorInfo.curHp);
        }
    }

    [Fact]
    public void TheDefendedNpcsDeathLosesTheBattle()
    {
        using (TestGame game = new TestGame(changeAssets: assets =>
        {
            // Switches wave 1 to the NPC-defence game mode with 1002 as the defended NPC.
            TestGame.SetStatic(assets, "BattleNormalSetVO", 1, "gameMode", (int)EBattleGameMode.NPC);
            TestGame.SetStatic(assets, "BattleNormalSetVO", 1, "defenseModeNPC", 1002);
        }).EnterGame())
        {
            // The wave's map has the NPC's mark on the path.
            Action<string> build = EngineLoop.SceneBuilder;
            // Wraps the current scene builder rather than replacing it, so the normal scene is
            // still built and only the battle scene gets an NpcMark under the LevelInfo object.
            EngineLoop.SceneBuilder = level =>
            {
                build(level);
                if (level == Main.BATTLE_SCENE) new GameObject("NpcMark").AddComponent<NpcMark>().transform.SetParent(LevelInfo.GetInstance().transform, false);
            };
            game.Do("call Main.StartBattleScene 1");
            game.Wait(1);
            game.Do("click UIPostedPanel Fight");
            game.Wait(1.5f);
            NpcAI npc = LevelManagerBattle.instance.npcAI;
            // The first enemy is given as the source of the fatal hit on the NPC; the loss is then
            // reported with heart=0.
            npc.Hurt(LevelManagerBattle.GetEnemyList()[0], 100000);
            game.Wait(3);
            Assert.True(LevelManagerBattle.IsEnd());
            Assert.False(LevelManagerBattle.isBattleWin);
            Assert.Contains(game.serverLog, l => l.Contains("war report") && l.Contains("wave=1 heart=0") && l.EndsWith("lost"));
        }
    }

    [Fact]
    public void TheActiveSkillCostsManaAndWaitsForItsCooldown()
    {
        using (TestGame game = EnterWave(1))
        {
            PostHero(game, "Tower1", 0);
            game.Do("click UIPostedPanel Fight");
            // The wait is long enough for the skill button to turn on; the cast drops mana to
            // 20/100 and disables the button again.
            game.Wait(4.7f);
            Assert.Contains("button skillCtrls0/btnCast: enabled", game.Screen());
            game.Do("click UIBattlePanel.skillCtrls[0] OnClick");
            Assert.True(game.Logged(@"^\[attack\] skill damage 150 "));
            Assert.Contains("mana 20/100", game.Screen());
            Assert.Contains("button skillCtrls0/btnCast: disabled", game.Screen());
            // A second click while the button is disabled casts nothing: the cast appears only
            // once in the log.
            game.Do("click UIBattlePanel.skillCtrls[0] OnClick");
            Assert.Single(game.log, l => l.Contains("casts skill 2001"));
        }
    }

    [Fact]
    public void AGroundSummonSkillSummons()
    {
        // Turns effect 3003 into a ground summon, so the first skill of the hero at index 1
        // summons a SummonAI onto the hero list.
        using (TestGame game = EnterWave(1, assets => TestGame.SetStatic(assets, "SkillEffectTemplateVO", 3003, "type", (int)SkillEffectPoint.GroundSummon)))
        {
            PostHero(game, "Tower1", 1);
            game.Do("click UIPostedPanel Fight");
            game.Wait(3);
            game.Do("click UIBattlePanel.skillCtrls[0] OnClick");
            game.Wait(1);
            Assert.Contains(LevelManagerBattle.GetHeroList(), a => a is SummonAI);
        }
    }

    [Fact]
    public void TheTutorialWavePostsItsHeroFightsByItselfAndEndsWithoutTheServer()
    {
        // Wave 100000 posts hero 1001 on Tower1 and starts fighting by itself; it ends in a win
        // with no war report sent to the server.
        using (TestGame game = EnterWave(100000))
        {
            Assert.True(game.Logged("Tower1 takes hero 1001"));
            Assert.True(LevelManagerBattle.IsFighting());
            game.Wait(20);
            Assert.True(game.Logged("war end: wave 100000 won, 3 stars"));
            Assert.DoesNotContain(game.serverLog, l => l.Contains("war report"));
        }
    }

    [Fact]
    public void ADailyKillChallengeEndsWhenItsTimeIsUpAndTheServerWantsEveryMonsterKilled()
    {
        // At 19 s the daily label counts kills while the fight goes on; by 21 s the battle has
        // ended as a client-side win, while the server's report (3 of 4) and the end log both say
        // lost.
        using (TestGame game = EnterWave(3))
        {
            PostHero(game, "Tower1", 0);
            game.Do("click UIPostedPanel Fight");
            game.Wait(19);
            Assert.Contains("label uiDaily/lblDaily: \"killed", game.Screen());
            Assert.True(LevelManagerBattle.IsFighting());
            game.Wait(2);
            Assert.True(LevelManagerBattle.IsEnd() && LevelManagerBattle.isBattleWin);
            Assert.Contains(game.serverLog, l => l.Contains("war daily end uid=10001 wave=3 kind=0 value=3/4") && l.EndsWith("lost"));
            Assert.True(game.Logged("war end: wave 3 lost"));
        }
    }

    [Fact]
    public void SkillShotsHitByTheirKindsReach()
    {
        using (TestGame game = EnterWave(1))
        {
            // The shooter at the origin; a, b, c up the road 200 apart, d off to the side of a.
            ActorAIBase shooter = Actor("shooter", 100, 0);
            ActorAIBase[] enemies = { Actor("a", 0, 0), Actor("b", 0, 0), Actor("c", 0, 0), Actor("d", 0, 0) };
            // Distances from the shooter at the origin: a 300, b 500, c 700 along z; d is 300
            // beside a and about 360 from b.
            Vector3[] places = { new Vector3(0, 0, 300), new Vector3(0, 0, 500), new Vector3(0, 0, 700), new Vector3(300, 0, 300) };
            for (int i = 0; i < 4; i++) enemies[i].transform.position = places[i];
            LevelManagerBattle.GetEnemyList().AddRange(enemies);
            shooter.attackTarget = enemies[0];
            WarReportSkill report = new WarReportSkill();

            // Each hit deals the skill's damage (100% of 100 attack, no armour): the damage taken tells who was hit.
            string Shoot(SkillSpecialEffect kind, int targetType, int castCenter, int castRange, int radius, int width, int targetNum, Vector3 pos, int flyTime = 0)
            {
                // Health is reset before every shot, so 1000 minus current health is the damage of
                // this shot alone.
                foreach (ActorAIBase enemy in enemies) enemy.actorInfo.curHp = 1000;
                SkillEffectTemplateVO vo = new SkillEffectTemplateVO { effectId = 3900 + (int)kind, type = (int)SkillEffectPoint.Damage, attribute = (int)AttackProperty.Physical, amount = 1,
                    specialEffect = (int)kind, targetType = targetType, castCenter = castCenter, castRange = castRange,
                    castRadius = radius, castAngle = width, targetNum = targetNum, percentValue = 10000 };
                SkillEffectAI effect = new SkillEffectAI(SkillType.Passive, true);
                effect.InitSkillEffect(vo, shooter, new SkillTemplateVO { effectId = 5001 }, new SkillPVEControlTemplateVO { flyTime = flyTime });
                Assert.True(effect.ActiveSkillEffect(pos, report));
                // The skill's manager runs its effect each frame.
                for (int frame = 0; frame < 15 + flyTime * 60 / 1000; frame++)
                {
                    effect.UpdateSkillEffect();
                    EngineLoop.RunFrame();
                }
                return string.Join(" ", enemies.Select(e => 1000 - (int)e.actorInfo.curHp));
            }

            // One target a shot: Follow hits the attack target; MultiShot shoots the first targetNum in range.
            Assert.Equal("100 0 0 0", Shoot(SkillSpecialEffect.Follow, (int)SkillTargetType.Target, 3, 1, 0, 0, 1, Vector3.zero));
            // With radius 550, a (300) and b (500) are in range and c (700) is not; targetNum 2
            // takes both.
            Assert.Equal("100 100 0 0", Shoot(SkillSpecialEffect.MultiShot, (int)SkillTargetType.AllEnemy, 1, 1, 550, 0, 2, Vector3.zero));
            // Bounce goes on to the next target within castRadius of the last hit (d is out of reach of all);
            // the lightning stops at targetNum.
            Assert.Equal("100 100 100 0", Shoot(SkillSpecialEffect.Bounce, (int)SkillTargetType.Target, 3, 1, 250, 0, 0, Vector3.zero));
            Assert.Equal(new[] { 3, 300 }, new[] { report.effects.Last().hitCount, report.effects.Last().totalValue });
            // Same reach as the bounce, but targetNum 2 stops the lightning after a and b.
            Assert.Equal("100 100 0 0", Shoot(SkillSpecialEffect.ChainLightning, (int)SkillTargetType.Target, 3, 1, 250, 0, 2, Vector3.zero));
            // Penetrate hits every enemy on its line through the target, castRadius long and castAngle wide.
            Assert.Equal("100 100 100 0", Shoot(SkillSpecialEffect.Penetrate, (int)SkillTargetType.Target, 1, 3, 800, 100, 0, Vector3.zero));
            // Ground hits every enemy within castRadius of its landing point.
            Assert.Equal("0 100 100 0", Shoot(SkillSpecialEffect.Ground, (int)SkillTargetType.NoTarget, 2, 1, 150, 0, 0, new Vector3(0, 0, 600)));
            // A plain shot flies after the fly time and lands the fly time later; its skill effect then deals the hit once.
            Assert.Equal("100 0 0 0", Shoot(SkillSpecialEffect.None, (int)SkillTargetType.Target, 3, 1, 0, 0, 1, Vector3.zero, 1000));
            // Once the flying shot has landed, no pooled effect still carries an AttackAIBase.
            Assert.DoesNotContain(EffectPoolManager.effects, e => e.GetComponent<AttackAIBase>() != null);
        }
    }

    [Fact]
    public void AnEnemysPathCentredEffectReachesAroundItsPathPointOnly()
    {
        using (TestGame game = EnterWave(1))
        {
            PostHero(game, "Tower1", 0);
            game.Do("click UIPostedPanel Fight");
            game.Wait(1.5f);
            EnemyAI enemy = (EnemyAI)LevelManagerBattle.GetEnemyList()[0];
            HeroAI hero = LevelManagerBattle.towerCtrlList[0].myHero;
            // The enemy targets the hero, which is the SpecificHero the effect aims around.
            enemy.SetAttackTarget(hero);

            // castAngle is the point's share of the path (0,0,0)-(0,0,2000); the hero stands by it at (200,0,1000).
            bool Reaches(int percent)
            {
                SkillEffectTemplateVO vo = new SkillEffectTemplateVO { effectId = 3900, type = (int)SkillEffectPoint.Damage, attribute = (int)AttackProperty.Physical, amount = 1,
                    targetType = (int)SkillTargetType.SpecificHero, castCenter = 4, castRange = 1, castRadius = 250, castAngle = percent, percentValue = 10000 };
                SkillEffectAI effect = new SkillEffectAI(SkillType.Passive, true);
                effect.InitSkillEffect(vo, enemy, new SkillTemplateVO(), new SkillPVEControlTemplateVO());
                return effect.ActiveSkillEffect(Vector3.zero, new WarReportSkill());
            }
            // 50% of the path is z 1000, 200 from the hero and inside radius 250; 25% is z 500,
            // about 539 away, so it misses.
            Assert.True(Reaches(50));
            Assert.False(Reaches(25));
        }
    }

    /// <summary>
    /// Builds a bare actor outside any battle with full health of 1000, magic resistance 5, its own
    /// skill AI and report, marked as initialized.
    /// </summary>
    static ActorAIBase Actor(string name, int attack, int armor)
    {
        GameObject go = new GameObject(name);
        ActorAIBase actor = go.AddComponent<ActorAIBase>();
        actor.actorInfo = new ActorInfo { attack = attack, armor = armor, magicResistance = 5, curHp = 1000, maxHp = 1000 };
        actor.skillAI = go.AddComponent<SkillAIBase>();
        actor.skillAI.InitSkillData(actor);
        actor.report = new WarReportActor();
        actor.isInited = true;
        return actor;
    }

    [Fact]
    public void DamageFollowsArmourDodgeParryAndCrit()
    {
        using (TestGame game = new TestGame())
        {
            // No game is entered here, so the static data and a tips manager are set up by hand
            // before damage is calculated.
            StaticDataCenter.InitDataMap();
            new GameObject("tips").AddComponent<BattleTipsMgr>();
            ActorAIBase from = Actor("from", 100, 0), to = Actor("to", 0, 30);

            // 100 attack minus 30 armour deals 70, leaving 930 of 1000 health.
            Assert.Equal(70, to.CalculateAttackDamage(from, 0));
            Assert.Equal(930, to.actorInfo.curHp);

            from.attackProperty = AttackProperty.Magic;
            // Magic damage meets magic resistance 5 instead of armour: 100 - 5 = 95.
            Assert.Equal(95, to.CalculateAttackDamage(from, 0));
            from.attackProperty = AttackProperty.Physical;

            // Luck past 20000 forces the roll; the defender's dodge must still beat the attacker's hit.
            to.actorInfo.dodge = 3000;
            from.actorInfo.hit = 3000;
            to.dodgeLuck = 20000;
            // Dodge 3000 against hit 3000 does not beat it, so the hit lands for 70; with hit 0
            // the dodge wins, the hit deals 0 and is counted as a dodge.
            Assert.Equal(70, to.CalculateAttackDamage(from, 0));
            from.actorInfo.hit = 0;
            to.dodgeLuck = 20000;
            Assert.Equal(0, to.CalculateAttackDamage(from, 0));
            Assert.Equal(1, to.report.dodgeCount);
            to.actorInfo.dodge = 0;

            // A parry lets blockValue (ten-thousandths) of the damage through; no crit on a parried hit.
            to.actorInfo.block = 3000;
            to.actorInfo.blockValue = 4000;
            to.parryLuck = 20000;
            from.actorInfo.crit = 3000;
            from.critLuck = 20000;
            // 70 × 4000 / 10000 = 28; the forced crit is not applied to the parried hit.
            Assert.Equal(28, to.CalculateAttackDamage(from, 0));
            Assert.Equal(1, to.report.parryCount);
            to.actorInfo.block = 0;

            // A crit adds critDamage (ten-thousandths) on top of the whole hit.
            from.actorInfo.critDamage = 5000;
            // 70 + 70 × 5000 / 10000 = 105.
            Assert.Equal(105, to.CalculateAttackDamage(from, 0));
            Assert.Equal(1, from.report.critCount);
            from.actorInfo.crit = 0;

            // True damage is added after armour, and a hit that lands deals at least 1.
            from.actorInfo.realDamage = 20;
            // 70 after armour plus 20 true damage is 90.
            Assert.Equal(90, to.CalculateAttackDamage(from, 0));
            from.actorInfo.realDamage = 0;
            from.actorInfo.attack = 10;
            // 10 attack against 30 armour would go below zero, so the landed hit deals the minimum
            // of 1.
            Assert.Equal(1, to.CalculateAttackDamage(from, 0));
        }
    }

    [Fact]
    public void AClearedActorLetsGoOfEveryMeleeAttacker()
    {
        using (TestGame game = new TestGame())
        {
            ActorAIBase target = Actor("target", 0, 0), a = Actor("a", 10, 0), b = Actor("b", 10, 0);
            // With taunt 2, both melee attackers are on the target's attacker list; Clear must
            // then drop the target from both.
            target.actorInfo.taunt = 2;
            a.isMelee = b.isMelee = true;
            a.SetAttackTarget(target);
            b.SetAttackTarget(target);
            Assert.Equal(2, target.attackerList.Count);
            target.Clear();
            Assert.Null(a.attackTarget);
            Assert.Null(b.attackTarget);
        }
    }
}
