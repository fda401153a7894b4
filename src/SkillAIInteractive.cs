/// <summary>
/// Gives a scene interactive object the single skill from its template. Click-triggered objects get
/// it in the active slot and every other trigger type gets it in the first passive slot, reusing an
/// existing manager. Nothing changes when the template is missing or its skill id is not positive.
/// </summary>
public class SkillAIInteractive : SkillAIBase
{
	public SkillAIInteractive() : base()
	{
	}
	public override void  InitSkillData(ActorAIBase interactive)
	{
		base.InitSkillData(interactive);
		
		SceneInteractiveTemplateVO template = StaticDataCenter.GetSceneInteractiveTemplate(interactive.actorInfo.myId);
		if(template!=null && template.skillId>0){
			if(template.triggerType == (int)SceneInteractiveTriggerType.Click){
				if(skill1==null){
					skill1 = new SkillManager(SkillType.Active);
				}
				skill1.SetSkillInfo(template.skillId, myActor, 1);
			}else{
				if(passiveSkill1==null){
					passiveSkill1 = new SkillManager(SkillType.Passive);
				}
				passiveSkill1.SetSkillInfo(template.skillId, myActor, 1);
			}
		}
	}

}
