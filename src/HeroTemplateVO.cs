/*
 * One hero's static template, held as plain public fields with no logic; because the class is
 * Serializable, Unity's serializer can fill it. MassPVPHeroData looks it up through
 * StaticDataCenter.GetHeroTemplate by the server's hero id.
 */
using System;//Serializable需要用到
using UnityEngine;

[Serializable]
public class HeroTemplateVO{
	/// <summary>
	/// The template's key: GetHeroFromPreload matches it against the requested id, and each PvP
	/// hero's game object is named after it.
	/// </summary>
	public	int	heroID;
	public	string	name;
	public	string	nameType;
	public	int	heroType;
	public	int	grade;
	public	int	reincarnation;
	public	int	model;
	public	int	littleOriginal;
	public	int	scale;
	public	int	high;
	public	int	colliderRadius;
	public	int	hp;
	public	int	attack;
	public	int	attackSpeed;
	public	int	armor;
	public	int	magicResistance;
	public	int	hit;
	public	int	dodge;
	public	int	crit;
	public	int	critDamage;
	public	int	tenacity;
	public	int	block;
	public	int	blockValue;
	public	int	storm;
	public	int	moveSpeed;
	public	int	warning;
	public	int	range;
	public	int	mobile;
	public	int	restoreMana;
	public	int	kill;
	public	int	resurrection;
	public	int	taunt;
	public	int	tauntPriority;
	public	int	keyFrame1;
	public	int	keyFrame2;
	public	int	keyFrame3;
	public	int	attackEffects1;
	public	int	attackEffects2;
	public	int	attackEffects3;
	public	int	gongji;
	public	int	chusheng;
	public	int	jineng;
	public	int	siwang;
	public	int	skill1;
	public	int	skill2;
	public	int	skill3;
	public	int	skill4;
	
}
