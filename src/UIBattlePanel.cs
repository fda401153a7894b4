/*
 * InitBattlePanel opens the panel through its manager if needed and resets each part. After that
 * the battle code pushes values into the labels, while Update rewrites the life line every frame
 * from EndPointAI.heart against the endHP kept at init. Enemy mana goes straight to
 * LevelManagerBattle.ChangeMana, and the boss label keeps the name before its first space while
 * its numbers are rewritten.
 */
using UnityEngine;

/// <summary>
/// The battle panel: the end point's life, the mana bar, the time left, the boss's bar and the heroes' skill
/// buttons. The mana that killed enemies drop comes to the bar here.
/// </summary>
public class UIBattlePanel : UIPanelCtrlBase
{
    public UILabel lblLife;
    public UILabel lblMana;
    public UILabel lblTime;
    public UILabel lblBoss;
    public GameObject castSkillBlack;
    public BattleUISkillCtrl[] skillCtrls = new BattleUISkillCtrl[0];
    public UIBattleDaily uiDaily;
    public BattleTutorialCtrl tutorialCtrl;

    /// <summary>
    /// The end point's full life, kept from InitBattlePanel as the divisor shown by Update.
    /// </summary>
    private int endHP;

    public void InitBattlePanel(int endHP, int manaCap, int startMana, int maxDuration)
    {
        this.endHP = endHP;
        if (!isOpen)
        {
            panelManager.OpenPanel(panelName);
        }
        ChangeSkillSlider(manaCap, startMana);
        lblTime.text = string.Empty;
        castSkillBlack.SetActive(false);
        foreach (BattleUISkillCtrl ctrl in skillCtrls)
        {
            ctrl.SetSkill(null);
        }
        lblBoss.gameObject.SetActive(false);
        // The daily part shows only for modes ordered at or after DAILY_KILL in the enum.
        uiDaily.gameObject.SetActive(Main.gameMode >= EBattleGameMode.DAILY_KILL);
    }

    void Update()
    {
        lblLife.text = string.Format(StormLocalization.Get("battle_life"), EndPointAI.heart, endHP);
    }

    public void ShowCountDownTime(float cur, float limit)
    {
        // Whole seconds left, rounded up and never below zero: with limit 60 and cur 12.3 it shows
        // 48, and past the limit it shows 0.
        lblTime.text = string.Format(StormLocalization.Get("battle_time"), Mathf.CeilToInt(Mathf.Max(limit - cur, 0)));
    }

    public void ChangeSkillSlider(int max, int cur)
    {
        lblMana.text = string.Format(StormLocalization.Get("battle_mana"), cur, max);
    }

    public void ChangeHeroSkillUI(int index, SkillAIHero skill)
    {
        if (index < skillCtrls.Length)
        {
            skillCtrls[index].SetSkill(skill);
        }
    }

    /// <summary>
    /// A killed enemy's mana flies to the bar and fills it.
    /// </summary>
    public void ShowEnergyBall(Vector3 from, int mana)
    {
        LevelManagerBattle.ChangeMana(mana);
    }

    public void ShowCastSkillBlack(bool show)
    {
        castSkillBlack.SetActive(show);
    }

    public void InitBossInfo(int hp, int blood, string nameID, int boss)
    {
        lblBoss.gameObject.SetActive(true);
        lblBoss.text = StormLocalization.Get(nameID) + " " + hp + "/" + hp;
    }

    public void SetBossInfo(float max, float cur)
    {
        // Keeps the text up to the first space as the name: "Ogre 500/500" with cur 120.7 and max
        // 500 becomes "Ogre 120/500".
        lblBoss.text = lblBoss.text.Split(' ')[0] + " " + (int)cur + "/" + (int)max;
    }

    public void HideBossInfo()
    {
        lblBoss.gameObject.SetActive(false);
    }

    public void ShowBattleTips(int damage, Vector3 pos)
    {
        TDDebug.LogAttack("skill total " + damage, DebugLevel.Info);
    }
}
