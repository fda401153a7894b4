/// <summary>
/// The skills of a monster or summon: the monster table's skill1 to skill3, each fired by its trigger.
/// </summary>
public class SkillAIBoss : SkillAIBase
{
    public override void InitSkillData(ActorAIBase actor)
    {
        base.InitSkillData(actor);

        MonsterTemplateVO monster = StaticDataCenter.GetMonsterTemplate(actor.actorInfo.myId);
        if (monster == null)
        {
            return;
        }
        passiveSkill1 = SetSkill(passiveSkill1, monster.skill1);
        passiveSkill2 = SetSkill(passiveSkill2, monster.skill2);
        passiveSkill3 = SetSkill(passiveSkill3, monster.skill3);
    }

    private SkillManager SetSkill(SkillManager skill, int skillId)
    {
        if (skillId <= 0)
        {
            return null;
        }
        if (skill == null)
        {
            skill = new SkillManager(SkillType.Passive);
        }
        skill.SetSkillInfo(skillId, myActor, 1);
        return skill;
    }
}
