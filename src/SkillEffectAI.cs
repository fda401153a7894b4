/*
 * Runs one effect of a skill from its templates. InitSkillEffect loads the templates and works out
 * the delays for the release, flight and placement visuals. ActiveSkillEffect fixes a cast point
 * and target list and starts a timed sequence that repeated UpdateSkillEffect calls step through:
 * visual stages first, then damage ticks. ActiveBuffSkillEffect instead applies the effect once,
 * immediately. Each tick dispatches on the effect type to a handler (damage, cure, buff, summon,
 * revive, taunt and others), and these handlers share targetActorList, posTarget and the range
 * test in CheckInRange. Counts go to an optional war report record.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// An instance can be re-initialized and re-activated, but whether visuals play is fixed at
/// construction.
/// </summary>
public class SkillEffectAI{

	public SkillTemplateVO skillTempVO;
	public SkillEffectTemplateVO skillEffectTempVO;
	public SkillPVEControlTemplateVO skillCtrlTempVO;
	public ActorAIBase myActor;
	/// <summary>
	/// Set on timed activation and cleared by SkillEffectOver; it gates the damage ticks in
	/// UpdateSkillEffect.
	/// </summary>
	private bool activeEffectDamage = false;
	private float skillEffectTimeStart = 0;
	/// <summary>
	/// Elapsed time since activation minus skillEffectTimeModify, the sum of stage delays already
	/// used up, so each stage's delay is measured from the end of the previous stage.
	/// </summary>
	private float skillEffectTime = 0;
	private float skillEffectTimeModify = 0;
	private int ef1IntervalTime = 0;
	private int effectCount = 0;
	/// <summary>
	/// Number of damage ticks; zero means a single tick.
	/// </summary>
	private int effectTotalCount = 0;
	public int effectId = 0;
	private bool releaseEffectPlay = false;
	/// <summary>
	/// A value of -1 marks the release stage as absent; the flight and placement times below use
	/// the same marker.
	/// </summary>
	private float releaseEffectTime = 0;
	private bool flyEffectPlay = false;
	private float flyEffectTime = 0;
	private bool placeEffectPlay = false;
	private float placeEffectTime = 0;
	/// <summary>
	/// Cast centre chosen by GetTargetPos, always flattened to y = 0.
	/// </summary>
	public Vector3 posTarget;
	private int skillTotalDamage = 0;
	/// <summary>
	/// Projectile handle returned by ShootBullet; null when no flight is in progress.
	/// </summary>
	private AttackAIBase attackAI;
	private SkillSpecialEffect specialEffect = 0;
	private List<ActorAIBase> targetActorList;
	private bool isPlaying = false;
	private bool canPlayShow;
	public AttackProperty attackProperty;
	public SkillType skillType;
	/// <summary>
	/// True when the target list was fixed at activation; false for AllEnemy and AllHero, whose
	/// list GetTargetList rebuilds on every tick.
	/// </summary>
	private bool isSpecificTarget;
	// report info
	public WarReportSkill reportSkill;
	public WarReportSkillEffect report;
	
	public SkillEffectAI(SkillType skillT, bool canShow)
	{
		skillType = skillT;
		canPlayShow = canShow;
	}

	/// <summary>
	/// Resets all run state. The effect id comes from the skill template, while the amount,
	/// duration and attribute come from the effect template.
	/// </summary>
	public void InitSkillEffect(SkillEffectTemplateVO effectVO, ActorAIBase actor, SkillTemplateVO skill, SkillPVEControlTemplateVO skillctrl)
	{
		skillEffectTempVO = effectVO;
		skillTempVO = skill;
		skillCtrlTempVO = skillctrl;
		attackProperty = (AttackProperty)skillEffectTempVO.attribute;
		effectId = skillTempVO.effectId;
		myActor = actor;
		releaseEffectTime = flyEffectTime = placeEffectTime = -1;
		skillEffectTimeStart = skillEffectTime = skillEffectTimeModify = 0;
		effectCount = 0;
		isPlaying = false;
		effectTotalCount = effectVO.amount;
		ef1IntervalTime = effectVO.duration;
		// A stage gets a real delay only if the effect template names an asset for it; otherwise
		// it stays at -1 and activation skips it.
		if(effectId > 0){
			EffectTemplateVO ef = StaticDataCenter.GetEffectTemplate(effectId);
			if(ef.release != string.Empty){
				releaseEffectTime = StaticDataCenter.GetTime(skillCtrlTempVO.releaseTime);
			}
			if(ef.flight != string.Empty){
				flyEffectTime = StaticDataCenter.GetTime(skillCtrlTempVO.flyTime);
			}
			if(ef.placement != string.Empty){
				placeEffectTime = StaticDataCenter.GetTime(skillCtrlTempVO.placeTime);
			}
		}
	}

	/// <summary>
	/// Only Summon and GroundSummon count here; SummonShadow, which ProcessSkillEffect also routes
	/// to ProcessingSummon, is not included.
	/// </summary>
	public bool IsSummon()
	{
		return skillEffectTempVO.type == (int)SkillEffectPoint.Summon || skillEffectTempVO.type == (int)SkillEffectPoint.GroundSummon;
	}

	/// <summary>
	/// One-shot variant centred on the caster's own position. It never sets isPlaying, so
	/// UpdateSkillEffect ignores it. The release visual plays right away instead of after its
	/// delay, and exactly one ProcessSkillEffect runs. It returns false, and does nothing, when no
	/// cast point or required specific target can be found.
	/// </summary>
	public bool ActiveBuffSkillEffect(WarReportSkill reportSkill)
	{
		if(!GetTargetPos(myActor.transform.position))
		{
			return false;
		}

		if(!GetSpecificTargetList())
		{
			return false;
		}

		this.reportSkill = reportSkill;
		// The report record may be null, in which case every Report method below does nothing.
		this.report = WaveRecord.GetSkillEffect(reportSkill, skillEffectTempVO.effectId);
		ReportType((short)skillEffectTempVO.type);

		effectCount = 0;
		skillEffectTimeStart = Time.time;
		skillEffectTime = skillEffectTimeModify = 0;
		skillTotalDamage = 0;
		if(this.canPlayShow){
			EffectController.PlayEffect(effectId, myActor, EffectPlayType.RELEASE);
		}
		ProcessSkillEffect();
		return true;
	}
	
	/// <summary>
	/// pos is used only when castCenter is 2 (ground); other modes derive the cast point
	/// themselves.
	/// </summary>
	public bool ActiveSkillEffect(Vector3 pos, WarReportSkill reportSkill)
	{
		if(!GetTargetPos(pos)){
			return false;
		}
		if(!GetSpecificTargetList()){
			return false;
		}
		
		this.reportSkill = reportSkill;
		this.report = WaveRecord.GetSkillEffect(reportSkill, skillEffectTempVO.effectId);
		ReportType((short)skillEffectTempVO.type);
		this.isPlaying = true;
		effectCount = 0;
		skillEffectTimeStart = Time.time;
		skillEffectTime = skillEffectTimeModify = 0;
		skillTotalDamage = 0;
		attackAI = null;
		// Stages still at -1 from InitSkillEffect are disabled here.
		releaseEffectPlay = releaseEffectTime >= 0;
		flyEffectPlay = flyEffectTime >= 0;
		placeEffectPlay = placeEffectTime >= 0;
		activeEffectDamage = true;
		specialEffect = (SkillSpecialEffect)skillEffectTempVO.specialEffect;
		// The first update runs immediately, so zero-delay stages can fire in the activating call.
		UpdateSkillEffect();
		return true;
	}

	/// <summary>
	/// Stops the timed sequence; the next UpdateSkillEffect returns at once.
	/// </summary>
	public void SkillEffectOver()
	{
		isPlaying = false;
		activeEffectDamage = false;
		attackAI = null;
	}

	/// <summary>
	/// Static scratch list shared by every instance; ProcessingCure fills it and clears it before
	/// returning.
	/// </summary>
	private static List<ActorAIBase> sureCure = new List<ActorAIBase>();

	/// <summary>
	/// GetTargetPos must run first, because CheckInRange measures from posTarget. This returns
	/// false only when a required target is missing: Target mode with no attack target, or
	/// SpecificEnemy or SpecificHero with nobody in range. NoTarget leaves the list empty and still
	/// succeeds.
	/// </summary>
	public bool GetSpecificTargetList()
	{
		if(targetActorList == null)
		{
			targetActorList = new List<ActorAIBase>();
		}else{
			targetActorList.Clear();
		}
		isSpecificTarget = true;
		switch((SkillTargetType)skillEffectTempVO.targetType)
		{
		case SkillTargetType.NoTarget:
			break;
		case SkillTargetType.Mine:
			targetActorList.Add(this.myActor);
			break;
		case SkillTargetType.Target:
			if(myActor.attackTarget == null){
				return false;
			}
			targetActorList.Add(myActor.attackTarget);
			break;
		case SkillTargetType.SpecificEnemy:
			if(GetEnemyTargetList()==0){
				return false;
			}
			break;
		case SkillTargetType.SpecificHero:
			if(GetHeroTargetList()==0){
				return false;
			}
			break;
		case SkillTargetType.AllEnemy:
			isSpecificTarget = false;
			break;
		case SkillTargetType.AllHero:
			isSpecificTarget = false;
			break;
		}
		return true;
	}

	/// <summary>
	/// For AllEnemy and AllHero, this re-collects whoever is in range at each tick; specific lists
	/// keep the targets chosen at activation.
	/// </summary>
	public void GetTargetList()
	{
		if(isSpecificTarget){
			return;
		}
		if(targetActorList == null)
		{
			targetActorList = new List<ActorAIBase>();
		}else{
			targetActorList.Clear();
		}
		switch((SkillTargetType)skillEffectTempVO.targetType)
		{
		case SkillTargetType.AllEnemy:
			GetEnemyTargetList();
			break;
		case SkillTargetType.AllHero:
			GetHeroTargetList();
			break;
		}
	}

	/// <summary>
	/// Appends to the list without clearing it and returns the list's total count, so callers clear
	/// the list first.
	/// </summary>
	public int GetEnemyTargetList()
	{
		List<ActorAIBase> enemyList = myActor.GetEnemyList();
		foreach(ActorAIBase targetActor in enemyList)
		{
			if(CheckInRange(targetActor)){
				targetActorList.Add(targetActor);
			}
		}
		return targetActorList.Count;
	}

	public int GetHeroTargetList()
	{
		List<ActorAIBase> heroList = myActor.GetHeroList();
		foreach(ActorAIBase targetActor in heroList)
		{
			if(CheckInRange(targetActor)){
				targetActorList.Add(targetActor);
			}
		}
		return targetActorList.Count;
	}

	/// <summary>
	/// Measures the horizontal offset from the cast centre. The centre is the caster for mode 1 and
	/// posTarget for mode 2. For mode 3 it is the caster's attack target, which itself always
	/// counts as in range. Path mode, or mode 3 without an attack target, uses posTarget. The
	/// target's collider radius extends the reach, and direction tests always use the caster's
	/// forward even when the centre is elsewhere.
	/// </summary>
	public bool CheckInRange(ActorAIBase targetActor)
	{
		if(targetActor == null || !targetActor.IsAvaliable()){
			return false;
		}
		Vector3 targetVector;
		Vector3 myForward = myActor.transform.forward;
		if(skillEffectTempVO.castCenter == 1)
		{
			// self
			targetVector = targetActor.transform.position - myActor.transform.position;
		}else if(skillEffectTempVO.castCenter == 2)
		{
			// ground
			targetVector = targetActor.transform.position - posTarget;
		}else{
			// target, or a point on the path
			if(skillEffectTempVO.castCenter == 3 && myActor.attackTarget!=null)
			{
				if(targetActor == myActor.attackTarget){
					return true;
				}
				targetVector = targetActor.transform.position - myActor.attackTarget.transform.position;
			}else{
				targetVector = targetActor.transform.position - posTarget;
			}
		}
		// Height is ignored, so only the ground-plane distance counts.
		targetVector.y=0;
		switch((SkillRangeType)skillEffectTempVO.castRange)
		{
		case SkillRangeType.Circle:
			// A circle with zero radius accepts every available target.
			if(skillEffectTempVO.castRadius == 0){
				return true;
			}
			float radiusCircle = skillEffectTempVO.castRadius + targetActor.actorInfo.colliderRadius;
			if(targetVector.sqrMagnitude<=radiusCircle * radiusCircle)
			{
				//已进入范围
				return true;
			}
			break;
		case SkillRangeType.Sector:
			float radiusSector = skillEffectTempVO.castRadius + targetActor.actorInfo.colliderRadius;
			if(targetVector.sqrMagnitude<=radiusSector * radiusSector)
			{
				//进入最大范围
				float angle = (skillEffectTempVO.castAngle * 0.5f) * Mathf.Deg2Rad;
				float angleCos = Vector3.Dot(targetVector.normalized, myForward);
				if(angleCos >= Mathf.Cos(angle)){
					//已进入范围
					return true;
				}
			}
			break;
		case SkillRangeType.Rectangle:
			// Rectangle mode uses castRadius as the length ahead of the caster and castAngle as
			// the width, and rejects anything behind or exactly beside the caster.
			float angleHalfCosR = Vector3.Dot(targetVector.normalized, myForward);
			if(angleHalfCosR>0){
				
				float radiusRec = skillEffectTempVO.castRadius + targetActor.actorInfo.colliderRadius;
				
				float distance = Vector3.Magnitude(targetVector);
				float radiusA = (skillEffectTempVO.castAngle + targetActor.actorInfo.colliderRadius) * 0.5f;
				// Compares the forward projection with the length and the squared sideways
				// distance with the squared half-width. For example, with length 5 plus collider
				// 0.5 and width 2, the limits are 5.5 and 1.25. A target at offset (1,0,3) facing
				// +z has a distance of about 3.16 and a cosine of about 0.949, so its projection
				// of 3 is under 5.5 and its sideways² of 10×0.1 = 1 is under 1.5625: it is inside.
				if(angleHalfCosR * distance < radiusRec && distance*distance*(1-angleHalfCosR*angleHalfCosR) < radiusA*radiusA){
					//已进入范围
					return true;
				}
			}
			break;
		}
		return false;
	}

	/// <summary>
	/// Picks a uniform point within castRadius of posTarget; the circle's y component maps onto
	/// world z.
	/// </summary>
	public Vector3 GetRandomPosInTargetRange()
	{
		Vector2 pos = Random.insideUnitCircle * skillEffectTempVO.castRadius;
		Vector3 v =  posTarget;
		v.x += pos.x;
		v.z += pos.y;
		return v;
	}

	/// <summary>
	/// Path mode (any castCenter other than 1 to 3) works only for EnemyAI and reuses castAngle as
	/// a percentage of the path length: a path of 40 with castAngle 25 gives the point 10 units
	/// along. It returns false when target mode has no attack target or a non-enemy casts a path
	/// effect.
	/// </summary>
	public bool GetTargetPos(Vector3 pos)
	{
		if(skillEffectTempVO.castCenter == 1)
		{
			// self
			posTarget = this.myActor.transform.position;
		}else if(skillEffectTempVO.castCenter == 2)
		{
			// ground
			posTarget = pos;
		}else if(skillEffectTempVO.castCenter == 3)
		{
			// target
			if(this.myActor.attackTarget!=null)
			{
				posTarget = this.myActor.attackTarget.transform.position;
			}else{
				return false;
			}
		}else{
			// path
			EnemyAI enemyAI = this.myActor as EnemyAI;
			if(enemyAI == null){
				Debug.LogError(this.myActor.name+" is not a enemy to cast a enemy path skill effect: "+skillEffectTempVO.effectId);
				return false;
			}
			float pathLength = enemyAI.pathFinding.pathLength * skillEffectTempVO.castAngle / 100.0f;
			posTarget = enemyAI.pathFinding.PointOnPath(pathLength);
		}
		posTarget.y=0;
		return true;
	}

	/// <summary>
	/// Falls back to the caster's attack target, which may be null, when the list is empty.
	/// </summary>
	public ActorAIBase GetOneTarget()
	{
		if(targetActorList.Count>0){
			return targetActorList[0];
		}
		return myActor.attackTarget;
	}

	/// <summary>
	/// Each stage returns true while it is still waiting, which stops later stages for this call. A
	/// finished stage falls through, so the next stage is checked in the same call.
	/// </summary>
	public void UpdateSkillEffect()
	{
		if(!isPlaying){
			return;
		}
		UpdateSkillEffectTime();
		if(releaseEffectPlay)
		{
			if(UpdateReleaseEffect()){
				return;
			}
		}
		if(flyEffectPlay)
		{
			if(UpdateFlyEffect()){
				return;
			}
		}
		if(placeEffectPlay)
		{
			if(UpdatePlaceEffect()){
				return;
			}
		}
		if(activeEffectDamage){
			if(UpdateSkillDamage()){
				return;
			}
		}
	}

	/// <summary>
	/// Adding the finished stage's own delay rather than the real elapsed time carries any
	/// overshoot forward. For example, with release 0.5 and flight 0.3 started at t=10, release
	/// ends at t=10.6 (elapsed 0.6), the clock then reads 0.1, and flight fires once t reaches
	/// 10.8.
	/// </summary>
	public void UpdateSkillEffectTime(float modifyTime = 0)
	{
		skillEffectTimeModify += modifyTime;
		skillEffectTime = Time.time - skillEffectTimeStart - skillEffectTimeModify;
	}

	/// <summary>
	/// Active skills also register the release visual with whichever battle level manager instance
	/// exists.
	/// </summary>
	private bool UpdateReleaseEffect()
	{
		if(skillEffectTime >= releaseEffectTime){
			releaseEffectPlay = false;
			UpdateSkillEffectTime(releaseEffectTime);
			if(canPlayShow)
			{
				EffectData castEffectData = EffectController.PlayEffect(effectId, myActor, EffectPlayType.RELEASE);
				if(skillType == SkillType.Active)
				{
					if(LevelManagerBattle.instance != null){
						LevelManagerBattle.instance.SetCastSkillEffects(castEffectData.transform);
					}else if(LevelManagerMassPVP.instance != null){
						LevelManagerMassPVP.instance.SetCastSkillEffects(castEffectData.transform);
					}
				}
			}
		}else{
			return true;
		}
		return false;
	}

	/// <summary>
	/// In the None case, the first call fires a projectile and later calls wait until it stops
	/// running. If no visual was created, attackAI stays null and the stage ends at once. Every
	/// other case fires, counts one report effect and ends the whole effect, so the placement and
	/// damage stages never run for it. This method returns false only when the None stage
	/// completes.
	/// </summary>
	private bool UpdateFlyEffect()
	{
		if(skillEffectTime >= flyEffectTime){
			switch(specialEffect)
			{
			case SkillSpecialEffect.None:
				if(attackAI == null){
					PlayFlyEffect();
				}else if(!attackAI.isRunning){
					attackAI = null;
				}
				if(attackAI == null){
					flyEffectPlay = false;
					UpdateSkillEffectTime(flyEffectTime);
					return false;
				}
				break;
			case SkillSpecialEffect.MultiShot:
				ProcessingMultiShot();
				ReportSkillEffect();
				SkillEffectOver();
				break;
			case SkillSpecialEffect.ChainLightning:
				PlayFlyEffect();
				if(attackAI != null){
					(attackAI as AttackLightningChainAI).InitLightningChain(0, null);
				}
				ReportSkillEffect();
				SkillEffectOver();
				break;
			case SkillSpecialEffect.Bounce:
			case SkillSpecialEffect.Penetrate:
			case SkillSpecialEffect.Follow:
				PlayFlyEffect();
				ReportSkillEffect();
				SkillEffectOver();
				break;
			case SkillSpecialEffect.Ground:
				PlayFlyEffect(posTarget);
				ReportSkillEffect();
				SkillEffectOver();
				break;
			}
		}else{
			return true;
		}
		return true;
	}

	/// <summary>
	/// Spawns the projectile from the caster, aimed at GetOneTarget.
	/// </summary>
	private void PlayFlyEffect()
	{
		EffectData effectData = EffectController.PlayEffect(effectId, myActor, EffectPlayType.FLIGHT);
		if(effectData != null)
		{
			attackAI = effectData.ShootBullet(myActor, GetOneTarget(), this);
		}
	}

	/// <summary>
	/// Spawns the projectile at the given ground point, aimed at the caster's attack target.
	/// </summary>
	private void PlayFlyEffect(Vector3 pos)
	{
		EffectData effectData = EffectController.PlayEffectFly(effectId, pos);
		if(effectData != null)
		{
			attackAI = effectData.ShootBullet(myActor, myActor.attackTarget, this);
		}
	}

	private bool UpdatePlaceEffect()
	{
		if(skillEffectTime >= placeEffectTime){
			placeEffectPlay = false;
			UpdateSkillEffectTime(placeEffectTime);
			if(canPlayShow){
				TDDebug.LogEffect("SkillEffect: Place "+effectId+" Time="+Time.time );
				// The placement visual appears at posTarget with the caster's rotation.
				EffectController.PlayEffectPlace(effectId, posTarget, myActor.transform.rotation);
			}
		}else{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Fires one projectile per in-range target, up to targetNum (0 means no limit). The shot is
	/// counted even when no visual could be created.
	/// </summary>
	public void ProcessingMultiShot()
	{
		GetTargetList();
		if(targetActorList == null)
		{
			return;
		}
		int shootCount = 0;
		foreach(ActorAIBase target in targetActorList)
		{
			if(!CheckInRange(target)){
				continue;
			}
			EffectData effectData = EffectController.PlayEffect(effectId, myActor, EffectPlayType.FLIGHT);
			if(effectData != null)
			{
				effectData.ShootBullet(myActor, target, this);
			}
			shootCount++;
			if(skillEffectTempVO.targetNum > 0 && shootCount >= skillEffectTempVO.targetNum){
				break;
			}
		}
	}

	// return false if out of time
	public bool UpdateSkillDamage()
	{
		// Tick n fires once elapsed ≥ GetTime(startTime + n × duration). With startTime 0,
		// duration 5 and amount 3, ticks fall at GetTime(0), GetTime(5) and GetTime(10). Only one
		// tick fires per call even if several are overdue, and true is returned while more remain.
		if(skillEffectTime >= StaticDataCenter.GetTime(skillEffectTempVO.startTime + (this.effectCount * ef1IntervalTime)) )
		{
			ProcessSkillEffect();
			effectCount++;
			if(effectCount >= effectTotalCount || effectTotalCount == 0)
			{
				SkillEffectOver();
				// The total-damage tip shows only for active skills when the battle panel exists.
				if(skillTotalDamage>0 && this.skillType == SkillType.Active && LevelManagerBattle.battlePanel!=null){
					LevelManagerBattle.battlePanel.ShowBattleTips(skillTotalDamage, posTarget);
				}
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Every tick counts one report effect before dispatch. Ground variants share the plain
	/// handlers, and types that are not listed are only counted.
	/// </summary>
	public void ProcessSkillEffect()
	{
		ReportSkillEffect();
		switch((SkillEffectPoint)skillEffectTempVO.type)
		{
		case SkillEffectPoint.Damage:
			ProcessingDamage();
			break;
		case SkillEffectPoint.Cure:
			ProcessingCure();
			break;
		case SkillEffectPoint.Vampire:
			ProcessingVampire();
			break;
		case SkillEffectPoint.Counterattack:
			ProcessingCounterattack();
			break;
		case SkillEffectPoint.Summon:
		case SkillEffectPoint.SummonShadow:
		case SkillEffectPoint.GroundSummon:
			ProcessingSummon(true);
			break;
		case SkillEffectPoint.GroundDamage:
			ProcessingDamage();
			break;
		case SkillEffectPoint.GroundCure:
			ProcessingCure();
			break;
		case SkillEffectPoint.Buff:
			ProcessingBuff();
			break;
		case SkillEffectPoint.Aura:
			ProcessingAura();
			break;
		case SkillEffectPoint.ChangeId:
			ProcessingChangeId();
			break;
		case SkillEffectPoint.Revive:
			ProcessingRevive();
			break;
		case SkillEffectPoint.Taunt:
			ProcessingTaunt();
			break;
		}
	}

	/// <summary>
	/// Appends to ret, separated by two spaces; a null ret starts empty without a leading
	/// separator.
	/// </summary>
	public void SkillEffectTip(ref string ret)
	{
		if(ret==null)
		{
			ret = string.Empty;
		}else{
			ret += "  ";
		}
		switch((SkillEffectPoint)skillEffectTempVO.type)
		{
		case SkillEffectPoint.Damage:
			ret += StormLocalization.Get("pve_damage") + GetTotalDamage();
			break;
		case SkillEffectPoint.Cure:
			ret += StormLocalization.Get("pve_cure") + GetTotalCure();
			break;
		case SkillEffectPoint.Summon:
			ret += StormLocalization.Get("pve_summon");
			break;
		case SkillEffectPoint.SummonShadow:
			ret += StormLocalization.Get("pve_summon_shadow");
			break;
		case SkillEffectPoint.GroundDamage:
			ret += StormLocalization.Get("pve_damage") + GetTotalDamage();
			break;
		case SkillEffectPoint.GroundCure:
			ret += StormLocalization.Get("pve_cure") + GetTotalCure();
			break;
		}
		if(skillEffectTempVO.buffId>0){
			if(ret==null)
			{
				ret = string.Empty;
			}else{
				ret += "  ";
			}
			BuffTemplateVO buffVO = BuffTemplateVODataCenter.GetTemplateVO(skillEffectTempVO.buffId, true);
			ret += BuffInfo.BuffTip(buffVO, (int)myActor.actorInfo.attack);
		}
	}

	/// <summary>
	/// A count of 0 means one tick. Here the product is truncated, so 150.6 over 3 ticks gives 451,
	/// whereas GetTotalCure truncates before multiplying and gives 450.
	/// </summary>
	public int GetTotalDamage()
	{
		if(effectTotalCount>0){
			return (int)(this.GetDamage()*this.effectTotalCount);
		}
		return (int)this.GetDamage();
	}

	public float GetDamage()
	{
		// Attack is truncated to an integer before scaling; non-damage types yield 0.
		if(skillEffectTempVO.type==(int)SkillEffectPoint.Damage || skillEffectTempVO.type == (int)SkillEffectPoint.GroundDamage){
			return (int)this.myActor.actorInfo.attack * StaticDataCenter.GetPercent(skillEffectTempVO.percentValue) + skillEffectTempVO.numberValue;
		}
		return 0;
	}

	public int GetTotalCure()
	{
		if(effectTotalCount>0){
			return (int)this.GetCure()*this.effectTotalCount;
		}
		return (int)this.GetCure();
	}

	public float GetCure()
	{
		if(skillEffectTempVO.type==(int)SkillEffectPoint.Cure || skillEffectTempVO.type == (int)SkillEffectPoint.GroundCure){
			return (int)this.myActor.actorInfo.attack * StaticDataCenter.GetPercent(skillEffectTempVO.percentValue) + skillEffectTempVO.numberValue;
		}
		return 0;
	}

	/// <summary>
	/// Plays the hit sound, lets the target compute the actual damage, and attaches the effect's
	/// buff to that target on every hit.
	/// </summary>
	public int CalculateSkillDamage(ActorAIBase actorTo)
	{
		AudioMgr.PlaySound(skillCtrlTempVO.hitSoundID);
		int realDamage = actorTo.CalculateSkillDamage(this.myActor, this);
		if(skillEffectTempVO.buffId>0){
			actorTo.buffManager.AddBuff(this);
		}
		return realDamage;
	}

	public void ProcessingDamage()
	{
		GetTargetList();
		if(targetActorList == null)
		{
			return;
		}
		// The camera shakes only on the first tick.
		if(this.effectCount == 0)
			CameraMoveEffect.ShakeCamera(skillCtrlTempVO);
		int attackCount = 0;
		foreach(ActorAIBase target in targetActorList)
		{
			// Targets are range-checked again on every tick because they may have moved since the
			// list was built.
			if(!CheckInRange(target)){
				continue;
			}
			if(myActor != null)
			{
				skillTotalDamage += this.CalculateSkillDamage(target);
			}
			attackCount++;
			if(skillEffectTempVO.targetNum > 0 && attackCount >= skillEffectTempVO.targetNum){
				//攻击数量达到
				break;
			}
		}
	}
	
	/// <summary>
	/// Skips targets at full health. The first targetNum wounded in-range targets are chosen (0
	/// means no limit). After that, each further candidate replaces the first chosen target whose
	/// HP fraction is higher than its own.
	/// </summary>
	public void ProcessingCure()
	{
		GetTargetList();
		int targetNum = skillEffectTempVO.targetNum;
		foreach(ActorAIBase target in targetActorList)
		{
			if(target != null && target.IsAvaliable())
			{
				if(target.actorInfo.curHp >= target.actorInfo.maxHp){
					continue;
				}
				if(CheckInRange(target))
				{
					if(targetNum > 0 || skillEffectTempVO.targetNum == 0)
					{
						//治疗数量未达到
						sureCure.Add(target);
						targetNum--;
					}else{
						//治疗数量已达到
						for(int i=0;i<sureCure.Count;i++){
							// Cross-multiplies to compare curHp/maxHp without division: a
							// candidate at 30/100 against a chosen 50/100 gives 3000 < 5000, so
							// the candidate takes its place.
							if( target.actorInfo.curHp * sureCure[i].actorInfo.maxHp < target.actorInfo.maxHp * sureCure[i].actorInfo.curHp ){
								sureCure[i] = target;
								break;
							}
						}
					}
				}
			}
		}
		if(sureCure.Count>0){
			// Uses the same formula as GetCure, truncated to an integer.
			int realCurHp = (int)((int)this.myActor.actorInfo.attack * StaticDataCenter.GetPercent(skillEffectTempVO.percentValue) + skillEffectTempVO.numberValue);
			foreach(ActorAIBase target in sureCure){
				target.CalculateCure(realCurHp, this);
			}
		}
		sureCure.Clear();
	}

	/// <summary>
	/// Heals the caster by the formula, whatever the targets or damage dealt.
	/// </summary>
	public void ProcessingVampire()
	{
		int realCurHp = (int)((int)this.myActor.actorInfo.attack * StaticDataCenter.GetPercent(skillEffectTempVO.percentValue) + skillEffectTempVO.numberValue);
		myActor.CalculateCure(realCurHp, this);
	}

	/// <summary>
	/// Hits whoever last attacked the caster, if anyone.
	/// </summary>
	public void ProcessingCounterattack()
	{
		if(myActor.lastAttackFrom!=null){
			this.CalculateSkillDamage( myActor.lastAttackFrom );
		}
	}

	/// <summary>
	/// Summons only when a LevelManagerBattle instance exists. Active skills summon at posTarget
	/// and passive ones at a random point within the cast radius, and the buff goes on the caster.
	/// </summary>
	public void ProcessingSummon(bool show)
	{
		this.ReportHit();
		if(LevelManagerBattle.instance!=null)
		{
			if(this.skillType == SkillType.Active){
				LevelManagerBattle.instance.CreateSummon(skillEffectTempVO, posTarget, myActor);
			}else{
				LevelManagerBattle.instance.CreateSummon(skillEffectTempVO, this.GetRandomPosInTargetRange(), myActor);
			}
		}
		if(skillEffectTempVO.buffId>0){
			myActor.buffManager.AddBuff(this);
		}
	}

	/// <summary>
	/// Only targets that actually receive a buff count toward targetNum, so with no buff id nothing
	/// happens.
	/// </summary>
	public void ProcessingBuff()
	{
		GetTargetList();
		if(targetActorList == null)
		{
			return;
		}
		int attackCount = 0;
		foreach(ActorAIBase target in targetActorList)
		{
			if(!CheckInRange(target)){
				continue;
			}
			if(skillEffectTempVO.buffId>0){
				target.buffManager.AddBuff(this);
				attackCount++;
				ReportHit();
				if(skillEffectTempVO.targetNum > 0 && attackCount >= skillEffectTempVO.targetNum){
					//攻击数量达到
					break;
				}
			}
		}
	}

	/// <summary>
	/// The logic is the same as ProcessingBuff.
	/// </summary>
	public void ProcessingAura()
	{
		GetTargetList();
		if(targetActorList == null)
		{
			return;
		}
		int attackCount = 0;
		foreach(ActorAIBase target in targetActorList)
		{
			if(!CheckInRange(target)){
				continue;
			}
			if(skillEffectTempVO.buffId>0){
				target.buffManager.AddBuff(this);
				attackCount++;
				ReportHit();
				if(skillEffectTempVO.targetNum > 0 && attackCount >= skillEffectTempVO.targetNum){
					//攻击数量达到
					break;
				}
			}
		}
	}

	public void ProcessingChangeId()
	{
		
	}

	/// <summary>
	/// Unlike the other handlers, listed targets are not range-checked or availability-checked;
	/// each non-null target is set to Reborn, up to targetNum.
	/// </summary>
	public void ProcessingRevive()
	{
		GetTargetList();
		if(targetActorList == null)
		{
			return;
		}
		int attackCount = 0;
		for(int i=0;i<targetActorList.Count;i++)
		{
			if(targetActorList[i]==null){
				continue;
			}
			targetActorList[i].ChangeState(ActorStatus.Reborn);
			attackCount++;
			ReportHit();
			if(skillEffectTempVO.targetNum > 0 && attackCount >= skillEffectTempVO.targetNum){
				break;
			}
		}
	}

	/// <summary>
	/// Forces in-range targets, up to targetNum, to attack the caster.
	/// </summary>
	public void ProcessingTaunt()
	{
		GetTargetList();
		if(targetActorList == null)
		{
			return;
		}
		int attackCount = 0;
		foreach(ActorAIBase target in targetActorList)
		{
			if(!CheckInRange(target)){
				continue;
			}
			target.SetAttackTargetByTaunt(this.myActor);
			attackCount++;
			ReportHit();
			if(skillEffectTempVO.targetNum > 0 && attackCount >= skillEffectTempVO.targetNum){
				break;
			}
		}
	}

	/// <summary>
	/// Returns a multiplier. Buff conditions give 1 + GetPercent(value × stack count), so they grow
	/// with stacks. HP conditions return GetPercent(value) itself, without the 1 added, when
	/// current HP is at or below the threshold fraction of max HP. Anything else gives 1.
	/// </summary>
	public float CheckSkillPositive(ActorAIBase target)
	{
		switch((SkillAddEffectPoint)skillTempVO.positive)
		{
		case SkillAddEffectPoint.MyBuff:
			int buffCount = myActor.buffManager.HasBuff(skillTempVO.positiveCondition);
			if(buffCount>0)
			{
				return 1+StaticDataCenter.GetPercent(skillTempVO.positiveValue*buffCount);
			}
			break;
		case SkillAddEffectPoint.MyHpPercent:
			if(myActor.actorInfo!=null)
			{
				if(myActor.actorInfo.curHp<=(myActor.actorInfo.maxHp*StaticDataCenter.GetPercent(skillTempVO.positiveCondition)))
				{
					return StaticDataCenter.GetPercent(skillTempVO.positiveValue);
				}
			}
			break;
		case SkillAddEffectPoint.TargetBuff:
			buffCount = target.buffManager.HasBuff(skillTempVO.positiveCondition);
			if(buffCount>0)
			{
				return 1+StaticDataCenter.GetPercent(skillTempVO.positiveValue*buffCount);
			}
			break;
		case SkillAddEffectPoint.TargetHpPercent:
			if(target.actorInfo!=null)
			{
				if(target.actorInfo.curHp<=(target.actorInfo.maxHp*StaticDataCenter.GetPercent(skillTempVO.positiveCondition)))
				{
					return StaticDataCenter.GetPercent(skillTempVO.positiveValue);
				}
			}
			break;
		}
		return 1;
	}

	/// <summary>
	/// Follows the same rules as CheckSkillPositive, using the negative fields of the skill
	/// template.
	/// </summary>
	public float CheckSkillNegative(ActorAIBase target)
	{
		switch((SkillAddEffectPoint)skillTempVO.negative)
		{
		case SkillAddEffectPoint.MyBuff:
			int buffCount = myActor.buffManager.HasBuff(skillTempVO.negativeCondition);
			if(buffCount>0)
			{
				return 1+StaticDataCenter.GetPercent(skillTempVO.negativeValue*buffCount);
			}
			break;
		case SkillAddEffectPoint.MyHpPercent:
			if(myActor.actorInfo!=null)
			{
				if(myActor.actorInfo.curHp<=(myActor.actorInfo.maxHp*StaticDataCenter.GetPercent(skillTempVO.negativeCondition)))
				{
					return StaticDataCenter.GetPercent(skillTempVO.negativeValue);
				}
			}
			break;
		case SkillAddEffectPoint.TargetBuff:
			buffCount = target.buffManager.HasBuff(skillTempVO.negativeCondition);
			if(buffCount>0)
			{
				return 1+StaticDataCenter.GetPercent(skillTempVO.negativeValue*buffCount);
			}
			break;
		case SkillAddEffectPoint.TargetHpPercent:
			if(target.actorInfo!=null)
			{
				if(target.actorInfo.curHp<=(target.actorInfo.maxHp*StaticDataCenter.GetPercent(skillTempVO.negativeCondition)))
				{
					return StaticDataCenter.GetPercent(skillTempVO.negativeValue);
				}
			}
			break;
		}
		return 1;
	}

	public void ReportType(short type)
	{
		if(report == null){
			return;
		}
		report.type = type;
	}

	public void ReportSkillEffect()
	{
		if(report == null){
			return;
		}
		report.effectCount++;
	}

	/// <summary>
	/// Crits are counted separately from all hits, and value accumulates into the report's total.
	/// </summary>
	public void ReportHit(bool isCrit, bool isParry, int value)
	{
		if(report == null){
			return;
		}
		if(isCrit){
			report.hitCritCount ++;
		}
		report.hitCount ++;
		report.totalValue += value;
	}

	/// <summary>
	/// Counts a hit without a value, for effects that deal no damage.
	/// </summary>
	public void ReportHit()
	{
		if(report == null){
			return;
		}
		report.hitCount ++;
	}
}
