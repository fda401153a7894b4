/*
 * One row of the skill effect table: type is a SkillEffectPoint, specialEffect a
 * SkillSpecialEffect, targetType a SkillTargetType and castRange a SkillRangeType.
 */
using System;//Serializable需要用到
using UnityEngine;

[Serializable]
public class SkillEffectTemplateVO{
	public	int	effectId;
	public	int	type;
	public	int	attribute;
	public	int	duration;
	public	int	amount;
	public	int	startTime;
	public	int	specialEffect;
	public	int	targetType;
	public	int	castCenter;
	public	int	castRange;
	public	int	castRadius;
	public	int	castAngle;
	public	int	targetNum;
	public	int	buffId;
	public	int	percentValue;
	public	int	numberValue;
	
}
