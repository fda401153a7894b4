/*
 * Drives the recruit screen against the test world. It covers the offers shown, diamond and scroll
 * draws with what they take from and add to the role, and refusals when the role cannot pay. It
 * also covers the display model shown when no free draw is left and the preview panel's grade
 * tabs. Each test changes the role through the world JSON before entering, then reads results back
 * from game.World and the screen text.
 */
using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

public class RecruitTests
{
    static JsonObject Role(JsonObject world) { return world["roles"]["10001"].AsObject(); }

    /// <summary>
    /// Keeps the text after the first ']' of each nameLabel line and drops the closing '[-]"', so a
    /// value written as a bracketed tag, the name and '[-]' comes back as the bare name, for
    /// example Mage.
    /// </summary>
    static string[] PreviewNames(TestGame game)
    {
        return game.Screen().Split('\n').Where(l => l.Contains("/nameLabel: ")).Select(l => l.Substring(l.IndexOf(']') + 1).Replace("[-]\"", "")).ToArray();
    }

    [Fact]
    public void TheScreenShowsTheOffersAndADiamondDrawOpensTheResultTakesTheCostAndAddsTheHero()
    {
        // Removing heroes makes the single hero left after the draw the drawn one.
        using (TestGame game = new TestGame(world => Role(world).Remove("heroes")).EnterGame())
        {
            game.Do("open MainCity RecruitUIpanel");
            game.Wait(1);
            string screen = game.Screen();
            Assert.Contains("useItemPanelOne/freeLabel: \"Free: 1\"", screen);
            Assert.Contains("useItemPanelOne/itemLabel: \"Scrolls: 3\"", screen);
            // Ten scroll draws cost 10 scrolls; ten diamond draws cost 900, less than ten single
            // draws at 100.
            Assert.Contains("useItemPanelTen/costLabel: \"10\"", screen);
            Assert.Contains("useDiamondPanelOne/freeLabel: \"Free: 0\"", screen);
            Assert.Contains("useDiamondPanelOne/costLabel: \"100\"", screen);
            Assert.Contains("useDiamondPanelOne/diamondLabel: \"880\"", screen);
            Assert.Contains("useDiamondPanelTen/costLabel: \"900\"", screen);
            Assert.Null(DisplayModelManager.instance.showModelCtrl.modelObj);

            game.Do("click RecruitUIpanel.useDiamondPanelOne OnRecruitClick");
            game.Wait(2);
            JsonObject role = Role(game.World);
            // One diamond draw costs the 100 shown: 880 to 780.
            Assert.Equal(780L, (long)role["diamond"]);
            int heroId = (int)role["heroes"].AsArray().Single()["heroId"];
            Assert.Contains(HeroDataCenter.GetHeroData(), h => h.heroTmpl.heroID == heroId);
            screen = game.Screen();
            Assert.Contains("label diamondNum: \"780\"", screen);
            Assert.Contains("useDiamondPanelOne/diamondLabel: \"780\"", screen);
            Assert.Contains("[RecruitResultUIpanel] UIRecruitResultPanel", screen);
            // The hero name is wrapped in a bracketed tag and '[-]', which the pattern matches
            // around the template name.
            Assert.Matches("heroInfo/heroNameValue: \"\\[\\w+\\]" + HeroTemplateVODataCenter.GetTemplateVO(heroId).name + "\\[-\\]\"", screen);
            Assert.Contains("heroInfo/unlockLvValue", screen);
            // A diamond draw that leaves the goal hero (1013) still to win plays its dialogue.
            Assert.Equal(heroId != 1013, game.Logged("Paladin: Keep recruiting with diamonds"));
            Assert.Equal(2, game.serverLog.Count(l => l.Contains("message " + NetMessageType.CG_Show_Recruit)));
        }
    }

    [Fact]
    public void WithNoFreeDrawLeftTheScreenShowsTheCycleBoxHeroModelCyclingItsIdleClipsUntilClosed()
    {
        // Both free counts set to 0 make the screen show hero model 1013 over the background
        // texture.
        using (TestGame game = new TestGame(world => Role(world)["recruitFree"] = new JsonObject { ["1"] = 0, ["2"] = 0 }).EnterGame())
        {
            game.Do("open MainCity RecruitUIpanel");
            game.Wait(1);
            DisplayModelController slot = DisplayModelManager.instance.showModelCtrl;
            Assert.Equal("model_1013", slot.resName);
            Assert.Equal("t_bg_yingxiong", DisplayModelManager.instance.bgRender.material.mainTexture.name);
            Animation clips = slot.modelObj.GetComponent<Animation>();
            Assert.True(clips.IsPlaying("DaiJi01"));
            // After 4 s the idle clip has moved on from DaiJi01 to XiuXianDaiJi01.
            game.Wait(4);
            Assert.True(clips.IsPlaying("XiuXianDaiJi01"));

            game.Do("click RecruitUIpanel CloseClick");
            game.Wait(0.1f);
            // Closing the screen destroys the model and removes its entry from the asset bundle
            // cache.
            Assert.Null(slot.modelObj);
            Assert.False(AssetBundleLoader.assets.ContainsKey("model_1013"));
        }
    }

    [Fact]
    public void ADrawTheRoleCannotPayIsRefused()
    {
        using (TestGame game = new TestGame(world => Role(world)["diamond"] = 50).EnterGame())
        {
            game.Do("open MainCity RecruitUIpanel");
            game.Wait(1);
            game.Do("click RecruitUIpanel.useDiamondPanelOne OnRecruitClick");
            game.Wait(1);
            // 50 diamonds are below the 100 cost, so the client refuses without sending
            // CG_Hero_Recruit.
            Assert.Contains("lblContent: \"Not enough diamonds.\"", game.Screen());
            Assert.DoesNotContain(game.serverLog, l => l.Contains("message " + NetMessageType.CG_Hero_Recruit));
            game.Do("click UINoticePanel OnOkClicked");

            // Ten item draws take 10 scrolls and the role has 3: the client sends it, the server refuses.
            game.Do("click RecruitUIpanel.useItemPanelTen OnRecruitClick");
            game.Wait(1);
            Assert.Contains("lblContent: \"You cannot pay for this recruit.\"", game.Screen());
            Assert.DoesNotContain("RecruitResultUIpanel", game.Screen());
            JsonObject role = Role(game.World);
            Assert.Equal(50L, (long)role["diamond"]);
            Assert.Equal(3, (int)role["items"]["40001"]);
            // The refusal changes nothing: 50 diamonds, 3 scrolls and the 4 heroes of the default
            // world.
            Assert.Equal(4, role["heroes"].AsArray().Count);
        }
    }

    [Fact]
    public void TenItemDrawsSpinTenCardsAndHeroesTheRoleHasComeAsFragments()
    {
        using (TestGame game = new TestGame(world => Role(world)["items"] = new JsonObject { ["40001"] = 12 }).EnterGame())
        {
            game.Do("open MainCity RecruitUIpanel");
            game.Wait(1);
            game.Do("click RecruitUIpanel.useItemPanelTen OnRecruitClick");
            game.Wait(1);
            JsonObject role = Role(game.World);
            // Ten draws take 10 of the 12 scrolls.
            Assert.Equal(2, (int)role["items"]["40001"]);
            int heroes = role["heroes"].AsArray().Count - 4;
            // Sums all non-scroll item counts and divides by 10, one draw per 10 fragments; for
            // example 4 new heroes and 60 fragments give 4 + 6 = 10 draws.
            int fragments = role["items"].AsObject().Where(i => i.Key != "40001").Sum(i => (int)i.Value) / 10;
            Assert.Equal(10, heroes + fragments);
            Assert.True(fragments > 0);

            UIRecruitResultPanel result = UIPanelManagerMainCity.GetInstance().panelMap["RecruitResultUIpanel"] as UIRecruitResultPanel;
            Assert.All(result.itemArray, item => Assert.True(item.gameObject.activeSelf));
            // Only the cards that came as fragments show their fragment mark, and a ten draw shows
            // no single-hero info.
            Assert.Equal(fragments, result.itemArray.Count(item => item.fragment.gameObject.activeSelf));
            Assert.All(result.itemArray, item => Assert.True(item.frontEffect.gameObject.activeSelf));
            Assert.False(result.heroInfo.gameObject.activeSelf);
            Assert.Contains("Scrolls: 2", game.Screen());
        }
    }

    [Fact]
    public void ThePreviewListsEachPoolsHeroesByGradeTab()
    {
        using (TestGame game = new TestGame().EnterGame())
        {
            game.Do("open MainCity RecruitUIpanel");
            game.Do("click RecruitUIpanel OnPreviewItemClick");
            UIRecruitPreviewPanel preview = UIPanelManagerMainCity.GetInstance().panelMap["RecruitPreviewUIpanel"] as UIRecruitPreviewPanel;
            // The scroll preview shows the green grade tab and lists no names until a tab is
            // chosen.
            Assert.True(preview.greenRankGo.activeSelf);
            Assert.Empty(PreviewNames(game));
            string[][] low = { new[] { "Mage" }, new[] { "Archer" }, new[] { "Footman" } };
            for (int tab = 1; tab <= 3; tab++)
            {
                game.Do("click RecruitPreviewUIpanel.tabCtrl SelectTab " + tab);
                Assert.Equal(low[tab - 1], PreviewNames(game));
            }
            game.Do("click RecruitPreviewUIpanel CloseClick");

            game.Do("click RecruitUIpanel OnPreviewDiamondClick");
            // The diamond preview hides the green tab and starts on a list holding only Paladin;
            // its tab 3 is empty.
            Assert.False(preview.greenRankGo.activeSelf);
            Assert.Equal(new[] { "Paladin" }, PreviewNames(game));
            game.Do("click RecruitPreviewUIpanel.tabCtrl SelectTab 3");
            Assert.Empty(PreviewNames(game));
        }
    }

    [Fact]
    public void APreviewEntryWhoseHeroHasNoTemplateIsLeftOut()
    {
        // Sets preview entry 1's heroId to 9999, which has no hero template.
        using (TestGame game = new TestGame(changeAssets: assets => TestGame.SetStatic(assets, "RecruityPreviewTemplateVO", 1, "heroId", 9999)).EnterGame())
        {
            game.Do("open MainCity RecruitUIpanel");
            game.Do("click RecruitUIpanel OnPreviewItemClick");
            game.Do("click RecruitPreviewUIpanel.tabCtrl SelectTab 1");
            Assert.Equal(new[] { "Mage" }, PreviewNames(game));
            game.Do("click RecruitPreviewUIpanel.tabCtrl SelectTab 3");
            // Tab 3 loses Footman, so entry 1 was Footman's, while tab 1 still lists Mage.
            Assert.Empty(PreviewNames(game));
        }
    }
}
