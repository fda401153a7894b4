/*
 * Exercises the PVP intro panel and a self-hiding particle effect directly, without the battle
 * flow. The intro test calls Init, UpdateAnim, PlayVs and HidePanel in that order. It steps frames
 * by hand with EngineLoop.RunFrame so it can record the exact frame on which UpdateAnim first
 * reports done.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class PvpIntroTests
{
    [Fact]
    public void TheIntroShowsBothSidesSlidesThemInAndEndsOnceAfterTheVs()
    {
        using (TestGame game = new TestGame())
        {
            PvpDataCenter.leftInfo = new RoleInfo { headpic = 3, nickname = "Aria", battlevalue = 5400 };
            PvpDataCenter.rightInfo = new RoleInfo { headpic = 8, nickname = "Borin", battlevalue = 6100 };
            GameObject go = (GameObject)Object.Instantiate(Resources.Load("UIPanel/PvpPanelStart"));
            PvpPanelStart intro = go.GetComponent<PvpPanelStart>();
            go.SetActive(false);

            intro.Init();
            Assert.True(go.activeSelf);
            Assert.False(intro.goVS.activeSelf);
            Assert.Equal("Borin", intro.rightInfo.nameLabel.text);
            Assert.Equal("5400", intro.leftInfo.powerLabel.text);

            // With one slide tween switched off, UpdateAnim reports not done and turns both tweens
            // back on.
            intro.transLeft.enabled = false;
            Assert.False(intro.UpdateAnim());
            Assert.True(intro.transLeft.enabled && intro.transRight.enabled);

            intro.PlayVs();
            Assert.True(intro.goVS.activeSelf);
            List<float> doneAt = new List<float>();
            float start = Time.time;
            for (int i = 0; i < 90; i++)
            {
                EngineLoop.RunFrame();
                if (intro.UpdateAnim()) doneAt.Add(Time.time - start);
            }
            // UpdateAnim must return true on exactly one of the 90 frames, about 1.2 s after
            // PlayVs, and leave the tweens disabled.
            Assert.InRange(Assert.Single(doneAt), 1.15f, 1.25f);
            Assert.False(intro.transLeft.enabled);

            intro.HidePanel();
            Assert.False(go.activeSelf);
        }
    }

    [Fact]
    public void AnEffectThatHidesItselfPlaysThenHidesAfterItsDelay()
    {
        using (TestGame game = new TestGame())
        {
            GameObject go = new GameObject("effect");
            ParticleSystem ps = go.AddComponent<ParticleSystem>();
            UIParticleEffectHide effect = go.AddComponent<UIParticleEffectHide>();
            effect.delayHideTime = 0.5f;
            go.SetActive(false);

            effect.Play();
            Assert.True(go.activeSelf && ps.isPlaying);
            // Still shown at 0.4 s, before the 0.5 s delay, and hidden by 0.6 s.
            game.Wait(0.4f);
            Assert.True(go.activeSelf);
            game.Wait(0.2f);
            Assert.False(go.activeSelf);
        }
    }
}
