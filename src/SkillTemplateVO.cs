/*
 * One skill table row. NeedAction above 0 makes the actor play a cast in SkillAIBase,
 * triggerCondition is a SkillTriggerConditions, and positive and negative are SkillAddEffectPoint
 * values.
 */
using System;//Serializable需要用到
using UnityEngine;

[Serializable]
public class SkillTemplateVO{
	public	int	skillId;
	public	int	effectId;
	public	int	cooldown;
	public	int	consume;
	public	int	NeedAction;
	public	int	triggerCondition;
	public	int	triggerParam;
	public	int	skillEffectId1;
	public	int	skillEffectId2;
	public	int	skillEffectId3;
	public	int	positive;
	public	int	positiveCondition;
	public	int	positiveValue;
	public	int	negative;
	public	int	negativeCondition;
	public	int	negativeValue;
	
}
