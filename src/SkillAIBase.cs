using UnityEngine;

/// <summary>
/// An actor's skills: one active skill (skill1), cast by the player, and up to three passive skills that fire by
/// their trigger. It counts their cooldowns down and casts them: the actor plays the cast when the skill needs
/// an action, then the skill's effects start.
/// </summary>
public class SkillAIBase : MonoBehaviour
{
    public ActorAIBase myActor;
    public SkillManager skill1;
    public SkillManager passiveSkill1;
    public SkillManager passiveSkill2;
    public SkillManager passiveSkill3;
    /// <summary>
    /// The place of this actor's active skill in the battle panel's skill buttons (higher first).
    /// </summary>
    public int skillOrder;

    public virtual void InitSkillData(ActorAIBase actor)
    {
        myActor = actor;
    }

    public void UpdateSkill()
    {
        foreach (SkillManager skill in new SkillManager[] { skill1, passiveSkill1, passiveSkill2, passiveSkill3 })
        {
            if (skill != null)
            {
                skill.UpdateSkill(1f);
            }
        }
    }

    /// <summary>
    /// Fires the first passive skill whose trigger matches; true when one fired.
    /// </summary>
    public bool CheckAndPlayPassiveTigger(SkillTriggerConditions condition, int param = 0)
    {
        if (myActor == null || myActor.CannotCastSkill())
        {
            return false;
        }
        foreach (SkillManager skill in new SkillManager[] { passiveSkill1, passiveSkill2, passiveSkill3 })
        {
            if (skill != null && skill.skillTempVO != null && skill.CheckPassiveSkillTrigger(condition, param, myActor))
            {
                Vector3 pos = myActor.attackTarget != null ? myActor.attackTarget.transform.position : myActor.transform.position;
                if (CastSkill(skill, AniType.GongJi01, pos))
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// The player casts the active skill at a point of the ground: it needs the fight to be on, the skill ready
    /// and paid for with mana, and the actor alive and free to cast.
    /// </summary>
    public bool CastActiveSkill(Vector3 pos)
    {
        if (skill1 == null || skill1.skillTempVO == null || !LevelManagerBattle.CanCastSkill() || !skill1.CanCast()
            || myActor.CannotCastSkill() || !myActor.IsAlive())
        {
            return false;
        }
        int skillId = skill1.skillTempVO.skillId;
        CheckAndPlayPassiveTigger(SkillTriggerConditions.BeforeSkill, skillId);
        if (!CastSkill(skill1, AniType.JiNeng01, pos))
        {
            return false;
        }
        CheckAndPlayPassiveTigger(SkillTriggerConditions.OnCastSkill, skillId);
        return true;
    }

    private bool CastSkill(SkillManager skill, AniType action, Vector3 pos)
    {
        TDDebug.LogSkill(myActor.name + " casts skill " + skill.skillTempVO.skillId, DebugLevel.Info);
        if (skill.skillTempVO.NeedAction > 0)
        {
            myActor.ChangeStateToCastSkill(action, skill.skillCtrlTempVO.releaseTime, skill.animationCD);
        }
        return skill.StartSkillEffects(pos);
    }

    public void PreloadEffect()
    {
        foreach (SkillManager skill in new SkillManager[] { skill1, passiveSkill1, passiveSkill2, passiveSkill3 })
        {
            if (skill != null && skill.skillTempVO != null)
            {
                EffectController.PreloadEffect(myActor, skill.skillTempVO.effectId);
            }
        }
    }
}
