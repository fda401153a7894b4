/*
 * Runs one skill: it loads the skill's template rows, builds up to three SkillEffectAI effects,
 * and tracks the cooldown and mana cost. SetSkillInfo must run first, since the other methods read
 * skillTempVO and the effect fields. From then on, UpdateSkill ticks CDTime toward zero each
 * frame, and CanCast and CheckPassiveSkillTrigger read that value. A successful StartSkillEffects
 * resets CDTime to skillCooldown and deducts mana when the actor is a camp hero.
 */
using UnityEngine;


using System.Collections.Generic;

public class SkillManager{
	public SkillTemplateVO skillTempVO=null;
	public SkillPVEControlTemplateVO skillCtrlTempVO=null;
	/// <summary>
	/// Three effect slots filled by SetSkillInfo; each can be null and every method checks for that
	/// before use.
	/// </summary>
	public SkillEffectAI skillEffectAI1=null;
	public SkillEffectAI skillEffectAI2=null;
	public SkillEffectAI skillEffectAI3=null;
	public int consumeMana=0;
	public float animationCD=0;
	public float skillCooldown=0;
	/// <summary>
	/// The cooldown still remaining; 0 means ready. It is set to skillCooldown on cast and lowered
	/// in UpdateSkill.
	/// </summary>
	public float CDTime=0;
	public ActorAIBase myActor=null;

	public Vector3 effectPostion1;
	public Vector3 effectPostion2;
	public Vector3 effectPostion3;

	/// <summary>
	/// Fraction of the cooldown remaining, where 1 means ready. With a 10 second cooldown and 4
	/// seconds left it reads 0.4.
	/// </summary>
	public float activeSkillCDPercent=1;//如果是需要主角使用的，设置这个 CD显示
	public SkillTriggerConditions triggerType=SkillTriggerConditions.None;
	/// <summary>
	/// Counts successful triggers. The HP percent conditions fire only while it is 0, so they fire
	/// at most once per SetSkillInfo.
	/// </summary>
	int triggerCount=0;
	/// <summary>
	/// Time.frameCount at the last trigger, used to stop a second trigger in the same frame.
	/// </summary>
	int triggerFrameCount=0;
	SkillType skillType=SkillType.None;


	/// <summary>
	/// Fetched from the actor on the first StartSkillEffects and reused afterwards; each successful
	/// cast adds one to castCount.
	/// </summary>
	public WarReportSkill report;
	/// <summary>
	/// The skill type passed in here goes to every SkillEffectAI this manager creates.
	/// </summary>
	public SkillManager(SkillType skillT)
	{
		skillType=skillT;
	}

	
	public void SetSkillInfo(int skillId,ActorAIBase actor,int level=1)
	{
		myActor=actor;
		
		// If either template lookup fails, the method returns before cooldown, mana and effects
		// are set, so those keep any values from earlier.
		skillTempVO = SkillTemplateVODataCenter.GetTemplateVO(skillId, true);
		if (skillTempVO == null) {
			Debug.LogError ("SkillTemplateVO 中沒有skillId=" + skillId + " 的記錄");
			return;
		}
		
		skillCtrlTempVO = SkillPVEControlTemplateVODataCenter.GetTemplateVO(skillId, true);
		
		if (skillCtrlTempVO == null) {
			Debug.LogError ("SkillPVEControlTemplateVO 中沒有skillId=" + skillId + " 的記錄");
			return;
		}
		
		skillCooldown = StaticDataCenter.GetTime(skillTempVO.cooldown);
		// CDTime of 0 makes the skill castable at once after setup.
		CDTime=0;
		activeSkillCDPercent=1;
		consumeMana= (int) StaticDataCenter.GetMana(skillTempVO.consume);
		animationCD = StaticDataCenter.GetTime(skillTempVO.NeedAction);
		
		// The template's int triggerCondition is cast straight to the enum, so its value must
		// match an enum member.
		triggerType=(SkillTriggerConditions)skillTempVO.triggerCondition;
		
		triggerCount=0;
		
		// Only the first effect that initialises gets canPlayShow true. If effect 1 has id 0 and
		// effect 2 is valid, effect 2 gets true and effect 3 gets false.
		bool canPlayShow=true;
		if(InitSkillEffect(skillTempVO.skillEffectId1,actor,ref skillEffectAI1,canPlayShow))
		{
			canPlayShow=false;
		}
		
		if(InitSkillEffect(skillTempVO.skillEffectId2,actor,ref skillEffectAI2,canPlayShow))
		{
			canPlayShow=false;
		}
		
		{
			InitSkillEffect(skillTempVO.skillEffectId3,actor,ref skillEffectAI3,canPlayShow);//只有第一个 特效才能播放 攻击 动作
		}

	}
	/// <summary>
	/// Returns true only when effectId is above 0 and its template row exists. Otherwise it sets
	/// the ref slot to null, which clears any effect left from an earlier SetSkillInfo. It reads
	/// skillTempVO and skillCtrlTempVO, so it must run after those are loaded.
	/// </summary>
	public bool InitSkillEffect(int effectId,ActorAIBase actor,ref SkillEffectAI effectAI,bool canPlayShow)
	{
		if(effectId>0)
		{
			SkillEffectTemplateVO	skillEffectVO=SkillEffectTemplateVODataCenter.GetTemplateVO(effectId, true);
			if(skillEffectVO!=null)
			{
				effectAI=new SkillEffectAI(skillType,canPlayShow);
				effectAI.InitSkillEffect(skillEffectVO,actor,skillTempVO,skillCtrlTempVO);
				return	true;
			}
			else{
				Debug.LogError("SkillEffectTemplateVO 中沒有effectId="+effectId+" 的記錄");
			}
		}
		effectAI=null;
		return false;
	}
	/// <summary>
	/// True if any of the three effects reports a summon.
	/// </summary>
	public bool IsSummon()
	{
		
		if(skillEffectAI1!=null && skillEffectAI1.IsSummon())
		{
			return true;
		}
		if(skillEffectAI2!=null && skillEffectAI2.IsSummon())
		{
			return true;
		}
		if(skillEffectAI3!=null && skillEffectAI3.IsSummon())
		{
			return true;
		}
		
		return false;
	}
	
	public bool CheckPassiveSkillTrigger(SkillTriggerConditions curTiggerType,int param,ActorAIBase skillActor)
	{
		// Rejects at once when the condition type differs, the skill is cooling down, or it
		// already triggered in this frame.
		if(triggerType!=curTiggerType||CDTime>0 || triggerFrameCount==Time.frameCount)
			return false;

		bool trigger=false;

		if(triggerType==SkillTriggerConditions.OnSomeOneHpNotEnough)
		{
			List<ActorAIBase> friendList=skillActor.GetFriendList();
			foreach(ActorAIBase hero in friendList)
			{
				// Compares squared distances against the squared castRadius of the first effect,
				// which avoids a square root. The first friend in range who is alive and below
				// full HP triggers the skill.
				if(Vector3.SqrMagnitude(skillActor.transform.position-hero.transform.position)<=skillEffectAI1.skillEffectTempVO.castRadius*skillEffectAI1.skillEffectTempVO.castRadius)
				{
					if(hero.actorInfo.maxHp!=hero.actorInfo.curHp && hero.IsAlive())
					{
						trigger=true;
						break;
					}
				}
			}
		}
		else if(triggerType==SkillTriggerConditions.OnHppercent)
		{
			//自身血量小于一定百分比
			if(triggerCount==0  && skillActor.actorInfo.maxHp*StaticDataCenter.GetPercent(skillTempVO.triggerParam)>skillActor.actorInfo.curHp)
			{
				// Example: with maxHp 1000 and GetPercent giving 0.3, the limit is 300, so curHp
				// 250 triggers and curHp 300 does not.
				trigger=true;
			}

		}
		else if(triggerType==SkillTriggerConditions.BeHpPercent)
		{
			//目标血量小于一定百分比
			if(triggerCount==0 && skillActor.attackTarget!=null && skillActor.attackTarget.IsAvaliable() && skillActor.attackTarget.actorInfo.maxHp*StaticDataCenter.GetPercent(skillTempVO.triggerParam)>skillActor.attackTarget.actorInfo.curHp)
			{
				
				// Same limit as above, but applied to the current attack target, which must be
				// non-null and report IsAvaliable.
				trigger=true;
			}
		}
		else if(triggerType==SkillTriggerConditions.OnCastSkill ||  triggerType==SkillTriggerConditions.BeforeSkill )
		{
			// Fires only when the incoming param equals triggerParam.
			trigger=skillTempVO.triggerParam==param;
		}
		else if(triggerType==SkillTriggerConditions.OnPathPercent)
		{
			// Integer division: a triggerParam of 300 gives 3, so the skill fires when param is 3,
			// 6, 9 and so on.
			int passByCount=skillTempVO.triggerParam/100;

			trigger=  param % passByCount==0 ;
		}
		else if(triggerType==SkillTriggerConditions.OnDie)
		{
			// OnDie and every other condition both roll ActorAIBase.IsProbability with
			// triggerParam.
			trigger=ActorAIBase.IsProbability(skillTempVO.triggerParam);
		}
		else
		{
			trigger=ActorAIBase.IsProbability(skillTempVO.triggerParam);
		}
		if(trigger)
		{
			// Recording both values here is what blocks the once-only HP triggers and a repeat in
			// the same frame.
			triggerCount++;
			triggerFrameCount=Time.frameCount;
		}
		return trigger;
	}
	
	
	/// <summary>
	/// All three effects are tried, even after one succeeds, because each uses its own if. One
	/// success is enough to count the cast, start the cooldown and charge mana.
	/// </summary>
	public bool StartSkillEffects(Vector3 pos)
	{
		if(report==null){
			report = myActor.GetSkillReport(skillTempVO.skillId);
		}

		bool success=false;

		if (skillEffectAI1 != null && skillEffectAI1.ActiveSkillEffect(pos, report))
			success=true;
		
		if(skillEffectAI2!=null && skillEffectAI2.ActiveSkillEffect(pos,report))
			success=true;
		if(skillEffectAI3!=null && skillEffectAI3.ActiveSkillEffect(pos,report))
			success=true;

		if(success)
		{
			report.castCount++;
			CDTime=skillCooldown;
			// Deducts skillTempVO.consume itself, not the consumeMana that CanCast compares
			// against.
			if(myActor.isCampHero)
			{
				//消耗法力  主角才扣，比如精英怪是不会扣除的
				LevelManagerBattle.ChangeMana(-skillTempVO.consume);
			}
		}
		return success;
	}

    /// <summary>
    /// Starts the cooldown without casting any effect or charging mana.
    /// </summary>
    public void StartSkillCD()
    {
        CDTime = skillCooldown;
    }
	/// <summary>
	/// Checks for exactly 0, which works because UpdateSkill clamps CDTime to 0 when it runs out.
	/// </summary>
	public bool CanCast()
	{
		return CDTime==0 && consumeMana<=LevelManagerBattle.CurrentMana();
	}
	
	/// <summary>
	/// Starts from null and lets each effect extend the text through ref. It returns null if there
	/// are no effects or none adds text.
	/// </summary>
	public string SkillTip()
	{
		string skillInfo = null;
		if (skillEffectAI1!=null) {
			skillEffectAI1.SkillEffectTip(ref skillInfo);
		}
		if (skillEffectAI2!=null) {
			skillEffectAI2.SkillEffectTip(ref skillInfo);
		}
		if (skillEffectAI3!=null) {
			skillEffectAI3.SkillEffectTip(ref skillInfo);
		}
		return skillInfo;
	}
	/// <summary>
	/// Adds up GetTotalDamage over the effects that exist; with none it returns 0.
	/// </summary>
	public int SkillDamage()
	{
		int damage=0;
		if (skillEffectAI1!=null) {
			damage+=skillEffectAI1.GetTotalDamage();
		}
		if (skillEffectAI2!=null) {
			damage+=skillEffectAI2.GetTotalDamage();
		}
		if (skillEffectAI3!=null) {
			damage+=skillEffectAI3.GetTotalDamage();
		}
		return damage;
	}

	/// <summary>
	/// The cooldown drops by deltaTime times cdSpeed only while LevelManagerBattle.CanCastSkill is
	/// true. For example, cdSpeed 2 drains a 10 second cooldown in 5 seconds.
	/// </summary>
	public void UpdateSkill(float cdSpeed)
	{
		//主角 需要减cd
		if(CDTime>0 && skillTempVO!=null && LevelManagerBattle.CanCastSkill())
		{
			CDTime-=Time.deltaTime*cdSpeed;

			// When the template cooldown is 0 the percent is held at 1, rather than dividing by
			// skillCooldown.
			if(skillTempVO.cooldown>0)
			{
				activeSkillCDPercent=CDTime/skillCooldown;
			}
			else
			{
				activeSkillCDPercent=1;
			}

			// Clamping to 0 keeps CanCast's equality test reachable after the countdown
			// overshoots.
			if(CDTime<=0)
			{
				CDTime=0;
				activeSkillCDPercent=1;
			}
		}
		
		// The effects update on every call, whether or not the cooldown is running.
		if (skillEffectAI1!=null) {
			skillEffectAI1.UpdateSkillEffect();
		}
		
		if (skillEffectAI2!=null) {
			skillEffectAI2.UpdateSkillEffect();
		}
		if (skillEffectAI3!=null) {
			skillEffectAI3.UpdateSkillEffect();
		}

	}
}
