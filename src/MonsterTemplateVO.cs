/*
 * One monster's static template, held as plain public fields with no logic; because the class is
 * Serializable, Unity's serializer can fill it. Many combat fields share their names with
 * HeroTemplateVO's fields, such as hp, attack, armor and the keyFrame and attackEffects groups,
 * while boss, blood, enlarge and dieEffect appear only here.
 */
using System;//Serializable需要用到
using UnityEngine;

[Serializable]
public class MonsterTemplateVO{
	public	int	monsterID;
	public	string	monsterName;
	public	string	nameID;
	public	int	model;
	public	int	boss;
	public	int	blood;
	public	int	monsterType;
	public	int	target;
	public	int	moveSpeed;
	public	int	warning;
	public	int	range;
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
	public	int	enlarge;
	public	int	high;
	public	int	dieEffect;
	public	int	damage;
	public	int	skill1;
	public	int	skill2;
	public	int	skill3;
	
}
