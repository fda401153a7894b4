using UnityEngine;

/// <summary>
/// A hero the player posts on a tower. It fights as an NpcAI, gives the battle mana with its attacks, puts its
/// active skill on the battle panel, and when it falls it lies until its resurrection time is over and then
/// rises and walks back to its post: a hero's death does not end the battle.
/// </summary>
public class HeroAI : NpcAI
{
    public override void StartBattle()
    {
        base.StartBattle();
        SkillAIHero skill = skillAI as SkillAIHero;
        if (skill != null && skill.skill1 != null && skill.skill1.skillTempVO != null)
        {
            skill.skillOrder = heroTemp.heroID;
            LevelManagerBattle.instance.AddHeroSkill(skill);
        }
    }

    protected override void EnterAttack()
    {
        base.EnterAttack();
        if (LevelManagerBattle.IsFighting())
        {
            LevelManagerBattle.ChangeMana(actorInfo.attackMana);
        }
    }

    protected override void UpdateDie()
    {
        if (stateTimer > stateDuration)
        {
            ChangeState(ActorStatus.Grave);
        }
    }

    protected override void EnterGrave()
    {
        HideActorObject();
        SetInvisible(true);
        UpdateHpSlider();
    }

    protected override void UpdateGrave()
    {
        if (isInvisible < 1)
        {
            SetInvisible(true);
        }
        if (stateTimer >= StaticDataCenter.GetTime(actorInfo.rebornTime))
        {
            ChangeState(ActorStatus.Reborn);
        }
    }

    /// <summary>
    /// Rises with full hit points where it fell and walks back to its post.
    /// </summary>
    protected override void EnterReborn()
    {
        isReborn = true;
        SetInvisible(false);
        LoadActorAsset(heroTemp.model);
        actorInfo.curHp = actorInfo.maxHp;
        UpdateHpShow();
        PathfindingCenter.CalculatePath(transform.position, guardPosition, pathFindingList);
        base.EnterReborn();
    }
}
