using UnityEngine;

/// <summary>
/// A skill button of the battle panel: the hero's active skill with its mana cost and cooldown; a click casts it
/// at the hero's target (or where the hero stands) when it is ready and paid for.
/// </summary>
public class BattleUISkillCtrl : MonoBehaviour
{
    public UILabel lblSkill;
    public UIButton btnCast;
    public SkillAIHero skillAI;

    public static void Reset()
    {
    }

    public void SetSkill(SkillAIHero skill)
    {
        skillAI = skill;
        gameObject.SetActive(skill != null);
        Refresh();
    }

    void Update()
    {
        Refresh();
    }

    private void Refresh()
    {
        if (skillAI == null || skillAI.skill1 == null || skillAI.skill1.skillTempVO == null)
        {
            return;
        }
        SkillManager skill = skillAI.skill1;
        string cd = skill.CDTime > 0 ? string.Format(StormLocalization.Get("battle_skill_cd"), skill.CDTime) : string.Empty;
        lblSkill.text = string.Format(StormLocalization.Get("battle_skill"), skillAI.myActor.actorInfo.name, skill.skillTempVO.skillId, skill.consumeMana, cd);
        btnCast.isEnabled = skill.CanCast() && LevelManagerBattle.CanCastSkill() && skillAI.myActor.IsAlive();
    }

    public void OnClick()
    {
        if (skillAI == null)
        {
            return;
        }
        ActorAIBase hero = skillAI.myActor;
        Vector3 pos = hero.attackTarget != null ? hero.attackTarget.transform.position : hero.transform.position;
        skillAI.CastActiveSkill(pos);
    }
}
