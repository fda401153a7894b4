/// <summary>
/// After base initialization, looks up the hero template by the actor's id and fills the skill
/// slots: a positive skill1 id goes into the active slot, and skills 2 to 4 go into three passive
/// slots only when the actor reports it can use them. Existing managers are reused and
/// re-initialized at level 1. A slot whose check fails keeps whatever it held before, and nothing
/// changes when no template is found.
/// </summary>
public class SkillAIHero : SkillAIBase
{
	public SkillAIHero() : base()
	{
	}
	public override void  InitSkillData(ActorAIBase actor)
	{
		base.InitSkillData(actor);
		
		HeroTemplateVO heroTemplate = StaticDataCenter.GetHeroTemplate(myActor.actorInfo.myId);
		if(heroTemplate!=null){
			if(heroTemplate.skill1>0){
				if(skill1==null){
					skill1 = new SkillManager(SkillType.Active);
				}
				skill1.SetSkillInfo(heroTemplate.skill1, myActor, 1);
			}
			if(actor.CanUseSkill(heroTemplate.skill2)){
				if(passiveSkill1==null){
					passiveSkill1 = new SkillManager(SkillType.Passive);
				}
				passiveSkill1.SetSkillInfo(heroTemplate.skill2, myActor, 1);
			}
			if(actor.CanUseSkill(heroTemplate.skill3)){
				if(passiveSkill2==null){
					passiveSkill2 = new SkillManager(SkillType.Passive);
				}
				passiveSkill2.SetSkillInfo(heroTemplate.skill3, myActor, 1);
			}
			if(actor.CanUseSkill(heroTemplate.skill4)){
				if(passiveSkill3==null){
					passiveSkill3 = new SkillManager(SkillType.Passive);
				}
				passiveSkill3.SetSkillInfo(heroTemplate.skill4, myActor, 1);
			}
		}

	}

	public void ReleaseSkill()
	{
	}

}
