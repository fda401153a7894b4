/*
 * Serializable record of one actor's identity and combat stats. The stat fields are SafeInt values
 * that start at zero, while hp and attack cooldown are plain floats. EnemyAI fills each field
 * twice, once into actorInfo and once into actorInfoBackUp.
 */
using System;

[System.Serializable]
public class ActorInfo
{
	public string name;
	public int myId;
	public bool isHero;
	
	public int colliderRadius;
	public float moveSpeed;
	public CampType camp;
	
	/// <summary>
	/// Taunt and targeting values are copied from monster templates; most actors leave them at
	/// zero.
	/// </summary>
	public SafeInt taunt = 0;
	public SafeInt tauntPriority = 0;
	public SafeInt range = 0;
	public SafeInt mobile = 0;
	public SafeInt warning = 0;
	
	public SafeInt attack = 0;
	public SafeInt armor = 0;
	public SafeInt magicResistance = 0;
	public SafeInt hit = 0;
	public SafeInt dodge = 0;
	public SafeInt crit = 0;
	public SafeInt critDamage = 0;
	public SafeInt tenacity = 0;
	public SafeInt block = 0;
	public SafeInt blockValue = 0;
	public SafeInt storm = 0;

	public SafeInt realDamage = 0;
	public SafeInt realAvoid = 0;
	public SafeInt attackMana = 0;
	public SafeInt killMana = 0;
	public SafeInt rebornTime = 0;

	public float attackCd;
	public float curHp;
	public float maxHp;
}
