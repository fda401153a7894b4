/*
 * Drives one enemy unit through its life. Stats come from a monster template scaled by level
 * ratios. Each frame in Move state, the enemy walks a Pathfinding route unless it finds a hero to
 * fight. Fighting runs through MovePos, Assault, Attack and AttackIdle, then returns to the path.
 * curPathDistance holds the progress made and fires per-percent passive skill triggers. Passing
 * through portals makes the enemy invisible for a while. When it reaches an EndPointAI or the path
 * end, Escape damages the goal and removes the enemy. Death updates the battle state and the wave
 * report.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using FengBao_StaticData;

public class EnemyAI : ActorAIBase
{
	/// <summary>
	/// Loaded in InitData; most later setup reads from it.
	/// </summary>
	public MonsterTemplateVO enemyTemp;

	/// <summary>
	/// Created on first InitPath and kept for reuse; Release drops it.
	/// </summary>
	public Pathfinding pathFinding;
	
	/// <summary>
	/// Free slot next to a hero, picked by PathfindingCenter.EnemyPositioning; MovePos walks here.
	/// </summary>
	public Vector3 stationsPos;
	/// <summary>
	/// Path progress; MoveOnPath and BackToMyPath only ever raise it, and
	/// InitMyPositionFromPathFinding sets it directly.
	/// </summary>
	public float curPathDistance;
	private Vector3 nextPathPosition;
	
	/// <summary>
	/// Last whole percent of the path already given to OnPathPercent triggers.
	/// </summary>
	private int percentDistanceOnPath;
	
	private EffectData bossSmokeEffect;
	
	/// <summary>
	/// While true, UpdateMove walks at portalSpeed instead of moveSpeed.
	/// </summary>
	private bool isInPortal;
	private float portalSpeed;

	public WarReportMonster reportMonster;
	
	public override void Release()
	{
		// The boss smoke effect is stopped before base cleanup so it does not outlive the enemy.
		pathFinding = null;
		if(bossSmokeEffect != null)
		{
			bossSmokeEffect.Stop();
			bossSmokeEffect = null;
		}
		base.Release();
	}
	
	public void Init(int monsterId)
	{
		InitData (monsterId);
		// The model is loaded only when a template was found.
		if (enemyTemp != null) {
			LoadActorAsset (enemyTemp.model);
		}
	}
	
	protected override void InitData(int actorId)
	{
		base.InitData (actorId);
		
		enemyTemp = StaticDataCenter.GetMonsterTemplate (actorId);
		
		isBoss = (enemyTemp.boss>0);
		// Per-monster-id record in the wave report; ReportDie adds to it.
		reportMonster = WaveRecord.GetMonster (actorId);
		report = reportMonster.reportActor;

		BuildActorInfo();
		
		// Reuses an existing SkillAIBoss component if the object already has one, otherwise adds
		// one.
		skillAI = gameObject.GetComponent<SkillAIBoss>();
		if(skillAI == null)
		{
			skillAI = gameObject.AddComponent<SkillAIBoss>();
		}
		skillAI.InitSkillData(this);

		buffManager.InitBuffMgr (this);
	}
	
	/// <summary>
	/// Pathfinding is reused across calls; SetPath places the walker at pathDist, and the transform
	/// copies that position.
	/// </summary>
	public void InitPath(int pathId,float pathDist,Vector3 curPos)
	{
		if(pathFinding==null)
		{
			pathFinding = new Pathfinding();
		}
		pathFinding.SetPath(pathId,pathDist,curPos);
		InitMyPositionFromPathFinding();
	}
	
	public void InitMyPositionFromPathFinding()
	{
		transform.position = pathFinding.myPosition;
		curPathDistance = pathFinding.myDistance;
		
		transform.LookAt(pathFinding.nextPosition);
		
		// Stores whole percent progress without firing triggers; for example, distance 250 on a
		// path of length 1000 gives 25.
		percentDistanceOnPath = (int)(curPathDistance*100/pathFinding.pathLength);
	}
	
	/// <summary>
	/// Returns false when the walk passes the path end. In that case Escape has already damaged the
	/// nearest goal, and the caller must not keep moving.
	/// </summary>
	private bool MoveOnPath(float speed)
	{
		pathFinding.MoveOnPath(speed);
		
		transform.position = pathFinding.myPosition;
		// Keeps the largest distance so progress is never lost if the walker steps back.
		if(curPathDistance < pathFinding.myDistance)
		{
			curPathDistance = pathFinding.myDistance;
		}
		
		LookTo(pathFinding.nextPosition);
		
		CheckMovePathPercent();
		
		if(curPathDistance > pathFinding.pathLength)
		{
			Escape(null);
			return false;
		}
		return true;
	}
	
	/// <summary>
	/// Called after chasing a hero: Pathfinding snaps back onto the route near the current
	/// position, and progress is raised if the route point lies further ahead.
	/// </summary>
	public void BackToMyPath()
	{
		pathFinding.BackToPath(transform.position, curPathDistance);
		if(curPathDistance < pathFinding.myDistance)
		{
			curPathDistance = pathFinding.myDistance;
		}
		CheckMovePathPercent();
	}
	
	/// <summary>
	/// Jumps to the portal exit. Because InitMyPositionFromPathFinding resets the percent counter
	/// directly, percentages skipped by the portal fire no triggers.
	/// </summary>
	public void EndPortal()
	{
		pathFinding.MoveToEndPortal();
		InitMyPositionFromPathFinding();
		isInPortal = false;
	}
	
	/// <summary>
	/// A transferTime of zero or less teleports the enemy at once. Otherwise it turns invisible for
	/// transferTime and walks at the portal's speed until UpdateMove sees it leave.
	/// </summary>
	public void CheckStartPortal()
	{
		isInPortal = pathFinding.IsInPortal();
		if(isInPortal)
		{
			pathFinding.myPathMark.ShowStartEffect();
			if(pathFinding.myPathMark.transferTime <= 0)
			{
				EndPortal();
			}
			else
			{
				portalSpeed = pathFinding.myPathMark.GetPortalSpeed();
				SetInvisible(true,pathFinding.myPathMark.transferTime);
				UpdateHpSlider();
			}
		}
	}
	
	/// <summary>
	/// The target is ignored; the result is the remaining path length truncated to int.
	/// </summary>
	public override int GetDistanceOnPath(ActorAIBase target)
	{
		return (int)(pathFinding.pathLength - curPathDistance);
	}

	/// <summary>
	/// An enemy without a path reports the largest float, so it counts as furthest from the end.
	/// </summary>
	public float RemainPathDistance()
	{
		if(pathFinding != null)
			return pathFinding.pathLength - curPathDistance;
		else
			return float.MaxValue;
	}
	
	/// <summary>
	/// Fires OnPathPercent once for each whole percent passed, in order, and stops at the first
	/// trigger that plays. Example: going from 10 to 13 tries 11, 12 and 13; if 12 plays, 13 is
	/// skipped. The counter still jumps to 13.
	/// </summary>
	private void CheckMovePathPercent()
	{
		int cur_percent = (int)(curPathDistance*100/pathFinding.pathLength);
		if(percentDistanceOnPath < cur_percent)
		{
			while(percentDistanceOnPath < cur_percent)
			{
				percentDistanceOnPath++;
				if (skillAI.CheckAndPlayPassiveTigger (SkillTriggerConditions.OnPathPercent, percentDistanceOnPath)) {
					break;
				}
			}
			percentDistanceOnPath = cur_percent;
		}
	}
	
	/// <summary>
	/// Writes each value into both actorInfo and actorInfoBackUp. The name is localized when nameID
	/// is set; otherwise the template's plain name is used.
	/// </summary>
	protected void BuildActorInfo()
	{
		if(enemyTemp == null)
			return;

		if (string.IsNullOrEmpty(enemyTemp.nameID)) {
			actorInfoBackUp.name = actorInfo.name = enemyTemp.monsterName;
		}
		else {
			actorInfoBackUp.name = actorInfo.name = StormLocalization.Get(enemyTemp.nameID);
		}
		actorInfoBackUp.myId = actorInfo.myId = enemyTemp.monsterID;
		SetType (enemyTemp.monsterType, enemyTemp.target);
		actorInfoBackUp.camp = actorInfo.camp = CampType.Enemy;
		actorInfoBackUp.moveSpeed = actorInfo.moveSpeed = enemyTemp.moveSpeed; 
		actorInfoBackUp.warning = actorInfo.warning = enemyTemp.warning;
		actorInfoBackUp.range = actorInfo.range = enemyTemp.range;
		actorInfoBackUp.colliderRadius = actorInfo.colliderRadius = enemyTemp.colliderRadius;
		
		// - base data after enemy level
		float tmp;
		tmp = enemyTemp.hp;
		// The ratio is a percentage: hp 1000 at ratio 150 gives 1500, kept as a float.
		tmp = tmp * LevelManagerBattle.enemyHpRatio / 100;
		actorInfoBackUp.curHp = actorInfoBackUp.maxHp = actorInfo.curHp = actorInfo.maxHp = tmp;
		
		// calc real attack/defence power
		tmp = enemyTemp.attack;
		// The attack value is truncated after scaling: 333 at ratio 150 gives 499.5, stored as
		// 499.
		tmp = tmp * LevelManagerBattle.enemyAttackRatio / 100;
		
		actorInfoBackUp.attack = actorInfo.attack = (int)tmp;
		actorInfoBackUp.attackCd = actorInfo.attackCd = StaticDataCenter.GetTime(enemyTemp.attackSpeed);
		actorInfoBackUp.armor = actorInfo.armor = enemyTemp.armor;
		actorInfoBackUp.magicResistance = actorInfo.magicResistance = enemyTemp.magicResistance;
		actorInfoBackUp.hit = actorInfo.hit = enemyTemp.hit;
		actorInfoBackUp.dodge = actorInfo.dodge = enemyTemp.dodge;
		actorInfoBackUp.crit = actorInfo.crit = enemyTemp.crit;
		actorInfoBackUp.critDamage = actorInfo.critDamage = enemyTemp.critDamage;
		actorInfoBackUp.tenacity = actorInfo.tenacity = enemyTemp.tenacity;
		actorInfoBackUp.block = actorInfo.block = enemyTemp.block;
		actorInfoBackUp.blockValue = actorInfo.blockValue = enemyTemp.blockValue;
		actorInfoBackUp.storm = actorInfo.storm = enemyTemp.storm;
		
		actorInfoBackUp.taunt = actorInfo.taunt = enemyTemp.taunt;
		actorInfoBackUp.tauntPriority = actorInfo.tauntPriority = enemyTemp.tauntPriority;

		keyTime1 = StaticDataCenter.GetFrameTime(enemyTemp.keyFrame1);
		keyTime2 = StaticDataCenter.GetFrameTime(enemyTemp.keyFrame2);
		keyTime3 = StaticDataCenter.GetFrameTime(enemyTemp.keyFrame3);

		attackEffect1 = enemyTemp.attackEffects1;
		attackEffect2 = enemyTemp.attackEffects2;
		attackEffect3 = enemyTemp.attackEffects3;

		soundAttack = enemyTemp.gongji;

		// enlarge is in ten-thousandths, and 0 means unscaled; 15000 gives scale 1.5 and a height
		// of 1.5 times high.
		float scale = (enemyTemp.enlarge == 0) ? 10000 : enemyTemp.enlarge;
		modelScale = scale / 10000;
		actorHeight = modelScale * enemyTemp.high;
		actorSize = enemyTemp.colliderRadius;

		// Stun, silence and invisibility counters start cleared.
		isDizziness = isSilence = isInvisible = 0;
	}
	
	protected override void InitAtt()
	{
		CreateShadow (0);
		
		// Boss smoke is created at most once. The extra effect plays only when the boss spawns
		// during a fight.
		if(isBoss && LevelManagerBattle.IsFighting()) {
			if(bossSmokeEffect == null)
			{
				bossSmokeEffect = EffectController.PlayEffect(60003, this, EffectPlayType.RELEASE);
			}
			EffectController.PlayEffectRelease(50000, Vector3.zero);
		}
		
		if(LevelManagerBattle.IsFighting())
			ChangeState(ActorStatus.Move);
		else
			ChangeState(ActorStatus.Idle);
		
		if(LevelManagerBattle.battlePanel != null) {
			if (isBoss) {
				LevelManagerBattle.instance.bossAI = this;
				// The boss bar gets the template's raw hp, before enemyHpRatio scaling.
				LevelManagerBattle.battlePanel.InitBossInfo(enemyTemp.hp, enemyTemp.blood, enemyTemp.nameID, enemyTemp.boss);
			}
			UpdateHpSlider();
		}

		base.InitAtt ();
	}
	
	protected override void InitEffect()
	{
		base.InitEffect ();
		skillAI.PreloadEffect ();
		EffectController.PreloadEffect(this, enemyTemp.attackEffects1);
		EffectController.PreloadEffect(this, enemyTemp.attackEffects2);
		EffectController.PreloadEffect(this, enemyTemp.attackEffects3);
	}
	
	protected override void EnterBorn()
	{
		base.EnterBorn();

		stateDuration = actorAnim.PlayAni(AniType.ChuSheng01,1.0f);
	}
	
	/// <summary>
	/// Leaves the spawn animation for Move once its length has passed.
	/// </summary>
	protected override void UpdateBorn()
	{
		if(stateTimer >= stateDuration)
		{
			ChangeState(ActorStatus.Move);
		}
	}
	
	protected override void QuitBorn()
	{
		
	}
	
	protected override void EnterMove()
	{
		actorAnim.PlayAni(AniType.PaoBu01);
	}
	
	protected override void UpdateMove()
	{
		// In a portal the enemy ignores heroes and walks at portal speed. Once Pathfinding reports
		// it has left, it becomes visible and is placed at the exit.
		if(isInPortal)
		{
			MoveOnPath(portalSpeed);
			if(!pathFinding.IsInPortal())
			{
				SetInvisible(false,10f);
				EndPortal();
				UpdateHpSlider();
			}
		}
		else 
		{
			// Walking happens only when no hero was engaged. The portal check runs only when the
			// walk did not end at the path's end.
			if(!LookingForHero())
			{
				if(MoveOnPath(actorInfo.moveSpeed))
				{
					CheckStartPortal();
				}
			}
		}
	}
	
	protected override void EnterMovePos()
	{
		actorAnim.PlayAni(AniType.PaoBu01);
	}
	
	protected override void UpdateMovePos() 
	{
		// Arriving at the slot switches to Assault; losing the target sends the enemy back to the
		// path.
		if(CheckTargetAvailable(0)) {
			LookTo(stationsPos);		
			if(MoveTo(stationsPos)) {
				ChangeState(ActorStatus.Assault);
			}
		}
		else {
			BackToMyPath();
			ChangeState(ActorStatus.Move);
		}
	}
	
	protected override void EnterAssault()
	{
		actorAnim.PlayAni(AniType.PaoBu01);
	}
	
	protected override void UpdateAssault()
	{
		if(CheckTargetAvailable(0) ) {
			// Only melee units close the distance. A ranged unit out of range but facing its
			// target goes straight to Attack.
			if(!IsTargetInAttackRange() && isMelee) {
				MoveTo(attackTarget.transform.position);
				LookTo(attackTarget.transform.position);
			}
			else if(!IsTargetInAttackDirection()) {
				LookTo(attackTarget.transform.position);
			}
			else {
				ChangeState(ActorStatus.Attack);
			}
		}
		else {
			BackToMyPath();
			ChangeState(ActorStatus.Move);
		}
	}
	
	protected override void QuitAssault()
	{
		
	}
	
	protected override void EnterAttackIdle()
	{
		actorAnim.PlayAni(AniType.ZhanDouDaiJi01);
	}
	
	protected override void UpdateAttackIdle()
	{
		if(!IsAttackInCD()) {
			NextAttack ();
		}
	}
	
	/// <summary>
	/// When the target is gone and LookingForHero finds no new one, the enemy resumes its path. A
	/// true result from LookingForHero has already changed the state.
	/// </summary>
	protected override void NextAttack()
	{
		if(CheckTargetAvailable(0)) {
			if(IsTargetInAttackRange() && IsTargetInAttackDirection()) {
				ChangeState(ActorStatus.Attack);
			}
			else {
				ChangeState(ActorStatus.Assault);
			}
		}
		else if(!LookingForHero())
		{
			BackToMyPath();
			ChangeState(ActorStatus.Move);
			
		}
	}
	
	protected override void EnterCastSkill ()
	{
		// A cast time of 0 plays the animation at its own length; otherwise it is fitted to
		// skillAnimCD.
		if (skillAnimCD == 0) {
			stateDuration = actorAnim.PlayAni(skillAnimType);
		} else {
			stateDuration = actorAnim.PlayAniInTime(skillAnimType,skillAnimCD);
		}
	}
	
	protected override void UpdateCastSkill () {
		if (stateTimer > stateDuration)
		{
			ChangeState(ActorStatus.AttackIdle);
		}
	}
	
	protected override void QuitCastSkill()
	{
	}
	
	protected override void EnterWin ()
	{
		stateDuration = actorAnim.PlayAni(AniType.ZhanDouDaiJi01);
	}
	
	/// <summary>
	/// Asks for Win again after each play of the idle animation.
	/// </summary>
	protected override void UpdateWin () {
		if (stateTimer > stateDuration)
		{
			ChangeState(ActorStatus.Win);
		}
	}

	protected override void EnterDie()
	{
		base.EnterDie();

		if(actorAnim != null && actorAnim.myAnimation != null)
		{
			// The second death animation is used only when IsProbability(3000) passes and the
			// model has that clip.
			if(IsProbability(3000) && actorAnim.myAnimation.GetClip(AniType.SiWang02.ToString()) != null)
			{
				stateDuration = actorAnim.PlayAni(AniType.SiWang02);
			}
			else
			{
				stateDuration = actorAnim.PlayAni(AniType.SiWang01);
			}
		}

		EffectData eff = EffectController.PlayEffect(enemyTemp.dieEffect, this, EffectPlayType.RELEASE);
		// Boss death screen effects start only if the die effect actually played.
		if(isBoss && eff != null)
		{
			LevelManagerBattle.BossDieEffect(true);
			LevelManagerBattle.battlePanel.HideBossInfo();
		}
		// Picks one of four death sound ids starting at 22.
		AudioMgr.PlaySound(22 + UnityEngine.Random.Range(0, 4));
		
		LevelManagerBattle.EnemyKilled();
		
		Clear();
	}
	
	protected override void UpdateDie()
	{
		if(isBoss && LevelManagerBattle.isPlayBossDieEffect) {
			// The boss death effect fades linearly over the first second, for example to 0.5 at
			// half a second.
			LevelManagerBattle.SetBossDieEffect(1-stateTimer/1f);
			if(stateTimer >= 1f) {
				LevelManagerBattle.BossDieEffect(false);
			}
		}

		if(stateTimer >= stateDuration)
		{
			ChangeState(ActorStatus.Disappear);
		}
	}

	protected override void QuitDie()
	{
		// Turns the boss effect off even if Die is left before that first second ends.
		if(isBoss) {
			LevelManagerBattle.BossDieEffect(false);
		}
	}
	
	protected override void UpdateDisappear()
	{
		// Alpha falls from 1 to 0 over stateDuration. After that the monster is destroyed and the
		// win/lose check runs.
		SetAlpha((stateDuration-stateTimer)/stateDuration);
		if(stateTimer > stateDuration)
		{
			LevelManagerBattle.DestoryMonster(this);
			LevelManagerBattle.CheckWinLose();
		}
	}
	
	/// <summary>
	/// The end point becomes the attack target so ReachEnd can face it and strike it at the
	/// keyframe.
	/// </summary>
	public void ReachEndPoint(EndPointAI epAI)
	{
		TDDebug.LogAI(actorInfo.name + " ReachEndPoint", DebugLevel.Info);
		attackTarget = epAI;
		ChangeState(ActorStatus.ReachEnd);
	}
	
	protected override void EnterReachEnd()
	{
		stateDuration = actorAnim.PlayAni(AniType.GongJi01);
		
		attackKeyframeTime = keyTime1;
		// The keyframe is clamped to the animation length so the hit can still land before the
		// animation ends.
		if (attackKeyframeTime > stateDuration) {
			attackKeyframeTime = stateDuration;
		}
		
		attackCasted = false;
	}
	
	protected override void UpdateReachEnd()
	{
		if (attackTarget != null) {
			LookTo(attackTarget.transform.position);
		}
		
		// attackCasted lets Escape run only once per ReachEnd.
		if (!attackCasted && stateTimer >= attackKeyframeTime) {
			attackCasted = true;
			Escape(attackTarget as EndPointAI);
		}
	}
	
	protected override void QuitReachEnd()
	{
		attackTarget = null;
	}
	
	/// <summary>
	/// With no end point given, the closest one is used. If none exists or the goal survives the
	/// hit, the enemy plays an ejection effect, fades out and counts as died. If the hit destroys
	/// the goal, the enemy calls WinLose(true).
	/// </summary>
	private void Escape(EndPointAI epAI)
	{
		TDDebug.LogAI(actorInfo.name + " Escape " + epAI, DebugLevel.Info);
		if (epAI == null)
		{
			epAI = LevelManagerBattle.FindClosestEndPoint(transform.position);
		}

		if (epAI == null || epAI.PlayOnHurt(enemyTemp.damage))
		{
			EffectData eff = EffectController.PlayEffect(70023, this, EffectPlayType.RELEASE);
			eff.Ejection();
			UpdateHpSlider();
			stateDuration = actorAnim.PlayAni(AniType.SiWang01);
			ChangeState(ActorStatus.Disappear);
			Clear();
			LevelManagerBattle.instance.enemyDiedNum++;
		}
		else
		{
			WinLose(true);
		}
	}
	
	/// <summary>
	/// Returns false when the enemy does not target, or when no hero is available. Otherwise it
	/// switches to MovePos, Attack or Assault and returns true.
	/// </summary>
	public bool LookingForHero()
	{
		if(targetType == TargetNone)
		{
			return false;
		}
		
		if(!CheckTargetAvailable(0)) 
		{
			if(!GetNewTarget())
			{
				return false;
			}
		}
		
		if(attackTarget.actorInfo.isHero) {
			// Looks for a slot at the hero's collider radius plus this enemy's attack range.
			posingData = PathfindingCenter.EnemyPositioning ( attackTarget.dataList, attackTarget.transform.position, transform.position, actorInfo.colliderRadius, attackTarget.actorInfo.colliderRadius + actorInfo.range);
			if(posingData != null) {
				stationsPos = posingData.pos;
				ChangeState(ActorStatus.MovePos);
				return true;
			}
		}
		
		if(IsTargetInAttackRange() && IsTargetInAttackDirection()) {
			ChangeState(ActorStatus.Attack);
		}
		else {
			ChangeState(ActorStatus.Assault);
		}
		return true;
	}

	// look for target
	public bool GetNewTarget()
	{
		List<ActorAIBase> heros = LevelManagerBattle.GetHeroList ();
		
		if(heros.Count == 0)
		{
			return false;
		}

		ActorAIBase mostPrioTarget = null;
		int highestPriority = 0;
		int tmpPriority = 0;
		foreach (ActorAIBase heroAI in heros) {
			if(CanAttack(heroAI) && !PathfindingCenter.IsCrossRoadEdge(transform.position, heroAI.transform.position)) {
				tmpPriority = GetTargetPriority(heroAI);
				if(mostPrioTarget == null || highestPriority < tmpPriority) {
					highestPriority = tmpPriority;
					mostPrioTarget = heroAI;
				}
			}
		}

		if(mostPrioTarget == null) {
			return false;
		}
		
		SetAttackTarget(mostPrioTarget);
		return true;
	}
	
	public override void ChangeStateToCastSkill(AniType type, int blackTime, float animCD)
	{
		skillAnimType = type;
		skillAnimCD = animCD;
		// The skill animation is recorded even for a dead enemy, but the state changes only while
		// it is alive.
		if (IsAlive()) { ChangeState (ActorStatus.CastSkill); }
	}

	public override void ReportDie()
	{
		report.dieCount++;
		// Tracks total, longest and shortest lifetimes.
		short time = WaveRecord.GetShortTime (UnityEngine.Time.time - birthTime);
		reportMonster.ta += time;
		if(reportMonster.tl < time) {
			reportMonster.tl = time;
		}
		if(reportMonster.ts > time) {
			reportMonster.ts = time;
		}
	}

}
