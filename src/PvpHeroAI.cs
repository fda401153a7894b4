/*
 * Drives one hero in the mass PvP mode as a state machine. Init builds its stats and model,
 * InitPath places it on a path, and each Move update advances it along that path until it finds an
 * enemy hero or passes the path's end and escapes. Stats are written from the hero template and
 * the server attribute bean into both actorInfo and actorInfoBackUp, with HP and attack scaled by
 * the level's percent ratios. The Assault, Attack, AttackIdle and CastSkill states pick and chase
 * targets from LevelManagerMassPVP's list for the other camp, and the hero rejoins its path
 * through BackToMyPath when the target is gone. On portal stretches of the path the hero is
 * invisible and moves at a separate speed until it leaves the portal.
 */
using System.Collections.Generic;
using FengBao_StaticData;
using UnityEngine;

public class PvpHeroAI : ActorAIBase {
	/// <summary>
	/// Copied from the server data key in Init. Together with heroID it finds this hero's
	/// war-report record in StartBattle, and it is printed in the missing-data error.
	/// </summary>
	public long playerKey;
	public MassPVPHeroData heroData;

	public HeroTemplateVO heroTemp;

	public List<HeroSkill> heroSkillList;

	/// <summary>
	/// True only from a JiNeng01 cast until its black-screen time has passed. While it is true,
	/// UpdateCastSkill waits on blackScreenTime instead of stateDuration.
	/// </summary>
	protected bool isSkillCasting = false;
	/// <summary>
	/// Seconds of black screen for the current JiNeng01 cast, converted from the skill's blackTime
	/// by StaticDataCenter.GetTime.
	/// </summary>
	protected float blackScreenTime = 0f;

	public Pathfinding pathFinding;

	/// <summary>
	/// Goal of the MovePos state: once reached, the hero switches to Assault. Nothing in this class
	/// assigns it.
	/// </summary>
	public Vector3 stationsPos;

	/// <summary>
	/// Only grows as the hero moves: MoveOnPath and BackToMyPath raise it to pathFinding.myDistance
	/// but never lower it. InitMyPositionFromPathFinding is the one place that sets it directly.
	/// </summary>
	public float curPathDistance = 0f; // 英雄已经通过的路径距离

	private Vector3 nextPathPosition;

	/// <summary>
	/// Whole percent of the path already handled by CheckMovePathPercent, so each OnPathPercent
	/// value is tried at most once.
	/// </summary>
	private int percentDistanceOnPath;

	/// <summary>
	/// Set by CheckStartPortal and cleared by EndPortal. While set, UpdateMove moves at portalSpeed
	/// and does not look for enemies.
	/// </summary>
	private bool isInPortal = false;
	private float portalSpeed = 0f;

	public WarReportHero reportHero;

	/// <summary>
	/// Drops the Pathfinding object before the base release. InitPath creates a new one when the
	/// hero is placed on a path again.
	/// </summary>
	public override void Release(){
		pathFinding=null;
		base.Release();
	}

	/// <summary>
	/// heroData must be stored before InitData, because BuildActorInfo reads
	/// heroData.heroServerData. The model loads only when the template lookup succeeded.
	/// EnterReborn runs this again to rebuild the hero from the same data.
	/// </summary>
	public void Init(MassPVPHeroData data){
		heroData = data;
		playerKey=heroData.heroServerData.key;
		InitData(heroData.heroTmpl.heroID);
		if(heroTemp!=null){
			LoadActorAsset(heroTemp.model);
		}
	}

	/// <summary>
	/// heroTemp is fetched before BuildActorInfo because every stat step reads it. An existing
	/// SkillAIHero component is reused, so a reborn hero does not get a second one.
	/// </summary>
	protected override void InitData(int actorId){
		base.InitData(actorId);
		heroTemp = StaticDataCenter.GetHeroTemplate(actorId);
		BuildActorInfo();
		
		skillAI=gameObject.GetComponent<SkillAIHero>();
		if(skillAI==null){
			skillAI=gameObject.AddComponent<SkillAIHero>();
		}
		skillAI.InitSkillData(this);
		
		buffManager.InitBuffMgr(this);
	}

	#region 路径

	/// <summary>
	/// Reuses the Pathfinding object if there is one and sets the path with 0 and Vector3.zero as
	/// its other arguments. It then copies the resulting start position onto the transform.
	/// </summary>
	public void InitPath(int pathId){
		if(pathFinding==null){
			pathFinding=new Pathfinding();
		}
		pathFinding.SetPath(pathId,0,Vector3.zero);
		InitMyPositionFromPathFinding();
	}

	/// <summary>
	/// Takes position, distance and facing from pathFinding and starts the percent counter at the
	/// current point, not at zero. For example, distance 25 on a path of length 200 gives
	/// (int)(2500/200) = 12, so only percents above 12 can fire later.
	/// </summary>
	public void InitMyPositionFromPathFinding(){
		transform.position = pathFinding.myPosition;
		curPathDistance = pathFinding.myDistance;
		transform.LookAt(pathFinding.nextPosition);
		percentDistanceOnPath = (int)(curPathDistance * 100 / pathFinding.pathLength);
	}

	#region 路径移动

	/// <summary>
	/// Advances pathFinding by speed and syncs position and facing. Percent triggers run before the
	/// end check, so the last percents still fire on the step that passes the end. Returns false
	/// after the hero escapes past the end; UpdateMove then skips the portal check.
	/// </summary>
	private bool MoveOnPath(float speed){
		pathFinding.MoveOnPath(speed);
		transform.position = pathFinding.myPosition;

		if(curPathDistance<pathFinding.myDistance){
			curPathDistance=pathFinding.myDistance;
		}

		LookTo(pathFinding.nextPosition);

		CheckMovePathPercent();
		if (curPathDistance > pathFinding.pathLength){
			Escape(null);
			return false;
		}
		return true;
	}

	/// <summary>
	/// Called after a chase to snap back onto the path near the hero's current position.
	/// curPathDistance is passed so pathFinding can use the progress made so far, and it is only
	/// raised afterwards.
	/// </summary>
	public void BackToMyPath(){
		pathFinding.BackToPath(transform.position,curPathDistance);
		if(curPathDistance<pathFinding.myDistance){
			curPathDistance=pathFinding.myDistance;
		}
		CheckMovePathPercent();
	}
	#endregion 路径移动

	#region 封锁之门 封印之塔

	/// <summary>
	/// Jumps to the portal exit and resyncs position, distance, facing and percent through
	/// InitMyPositionFromPathFinding. Unlike MoveOnPath, this sets curPathDistance directly.
	/// </summary>
	public void EndPortal(){
		pathFinding.MoveToEndPortal();
		InitMyPositionFromPathFinding();

		isInPortal = false;
	}

	/// <summary>
	/// Runs after each normal path step. A portal with transferTime &lt;= 0 teleports at once.
	/// Otherwise the hero turns invisible for transferTime, and UpdateMove carries it at
	/// portalSpeed until pathFinding reports it has left the portal.
	/// </summary>
	public void CheckStartPortal(){
		isInPortal = pathFinding.IsInPortal();
		if (isInPortal) {
			pathFinding.myPathMark.ShowStartEffect();
			if (pathFinding.myPathMark.transferTime <= 0) {
				EndPortal ();
			} else {
				portalSpeed = pathFinding.myPathMark.GetPortalSpeed ();
				SetInvisible (true, pathFinding.myPathMark.transferTime);
				UpdateHpSlider ();
			}
		}

	}
	#endregion 封锁之门 封印之塔

	/// <summary>
	/// 获取英雄离终点的路径上距离
	/// </summary>
	/// <param name="target">为了兼容其他计算方式</param>
	public override int GetDistanceOnPath(ActorAIBase target){
		// Truncated to int, and the target is not used: path length 200 with curPathDistance 50.7
		// gives 149.
		return (int)(pathFinding.pathLength-curPathDistance);
	}

	/// <summary>
	/// With no path yet it returns float.MaxValue, the largest remaining distance possible.
	/// </summary>
	public float RemainPathDistance(){
		if (pathFinding != null) {
			return pathFinding.pathLength - curPathDistance;
		}
		return float.MaxValue;
	}

	/// <summary>
	/// Steps the stored percent up one at a time, trying a passive trigger for each. The first
	/// trigger that fires stops the loop, and the stored value still jumps to p. Example: stored
	/// 10, now 13; if 11 fires, 12 and 13 are skipped. So at most one path-percent trigger fires
	/// per call.
	/// </summary>
	private void CheckMovePathPercent(){
		int p=(int)(curPathDistance * 100 / pathFinding.pathLength);
		if(percentDistanceOnPath<p){
			while(percentDistanceOnPath<p){
				percentDistanceOnPath++;
				if(skillAI.CheckAndPlayPassiveTigger(SkillTriggerConditions.OnPathPercent,percentDistanceOnPath)){
					break;
				}
			}
			percentDistanceOnPath=p;
		}
	}
	#endregion 路径


	/// <summary>
	/// Sets template-based values first, then server stats. Without server data it logs an error
	/// and returns, leaving HP, attack and the other server stats unset.
	/// </summary>
	protected void BuildActorInfo(){
		BuildActorInfoBase();

		HeroAttributeBean heroServerData = heroData.heroServerData;
		if(heroServerData==null){
			Debug.LogError("BuildActorInfo has no HeroServerData for playerKey= "+playerKey+" heroID="+heroTemp.heroID);
			return;
		}
		BuildActorInfo(heroServerData);
	}

	/// <summary>
	/// Each stat is written to both actorInfo and actorInfoBackUp. The melee and ranged checks
	/// below only log a mismatch between warning and attack range. The template values are applied
	/// anyway.
	/// </summary>
	protected void BuildActorInfoBase(){
		actorInfoBackUp.myId=actorInfo.myId=heroTemp.heroID;
		actorHeight=heroTemp.high;
		actorSize=heroTemp.colliderRadius;
		// All three status counters start at 0.
		isDizziness=isSilence=isInvisible=0;
		
		keyTime1=StaticDataCenter.GetFrameTime(heroTemp.keyFrame1);
		keyTime2=StaticDataCenter.GetFrameTime(heroTemp.keyFrame2);
		keyTime3=StaticDataCenter.GetFrameTime(heroTemp.keyFrame3);
		attackEffect1=heroTemp.attackEffects1;
		attackEffect2=heroTemp.attackEffects2;
		attackEffect3=heroTemp.attackEffects3;
		
		soundAttack=heroTemp.gongji;
		
		actorInfoBackUp.name = actorInfo.name = StormLocalization.Get(heroTemp.nameType);
		SetType(heroTemp.heroType,TargetBoth);
		actorInfoBackUp.camp = actorInfo.camp = CampType.Red;
		actorInfoBackUp.isHero = actorInfo.isHero = true;
		
		actorInfoBackUp.moveSpeed = actorInfo.moveSpeed = heroTemp.moveSpeed;

		// A melee hero must have warning range greater than attack range; a ranged hero must have
		// warning range no greater than attack range.
		if(isMelee){
			if(heroTemp.warning<=heroTemp.range){
				Debug.LogError("Melee Hero("+heroTemp.name+") Warning Range <= Attack Range, HeroID="+heroTemp.heroID);
			}
		}else{
			if(heroTemp.warning>heroTemp.range){
				Debug.LogError("Range Hero("+heroTemp.name+") Warning Range > Attack Range, HeroID="+heroTemp.heroID);
			}
		}
		actorInfoBackUp.warning = actorInfo.warning = heroTemp.warning;
		actorInfoBackUp.range = actorInfo.range = heroTemp.range;
		actorInfoBackUp.mobile = actorInfo.mobile = heroTemp.mobile;
		actorInfoBackUp.colliderRadius = actorInfo.colliderRadius = heroTemp.colliderRadius;
		actorInfoBackUp.attackMana = actorInfo.attackMana = heroTemp.restoreMana;
		actorInfoBackUp.killMana = actorInfo.killMana = heroTemp.kill;
		actorInfoBackUp.rebornTime = actorInfo.rebornTime = heroTemp.resurrection;
		actorInfoBackUp.taunt = actorInfo.taunt = heroTemp.taunt;
		actorInfoBackUp.tauntPriority = actorInfo.tauntPriority = heroTemp.tauntPriority;

	}


	/// <summary>
	/// HP and attack are truncated to int and then scaled by the level's percent ratios. attackCd
	/// is converted from attackSpeed through StaticDataCenter.GetTime.
	/// </summary>
	protected void BuildActorInfo(HeroAttributeBean heroServerData){
		heroSkillList=heroServerData.heroSkillList;
		// Example: hp 1234.7 with heroHpRatio 150 gives 1234 * 150 / 100 = 1851. curHp and maxHp
		// on both copies get that value.
		float info=(int)heroServerData.hp;
		info=info*LevelManagerMassPVP.heroHpRatio/100;
		actorInfoBackUp.curHp = actorInfoBackUp.maxHp = actorInfo.curHp = actorInfo.maxHp = info;

		info=(int)heroServerData.attack;
		// Attack is truncated again after scaling: 333 at ratio 110 gives 366.3, stored as 366.
		info=info*LevelManagerMassPVP.heroAttackRatio/100;
		actorInfoBackUp.attack = actorInfo.attack = (int)info;

		actorInfoBackUp.attackCd = actorInfo.attackCd = StaticDataCenter.GetTime((int)heroServerData.attackSpeed);
		actorInfoBackUp.armor = actorInfo.armor = heroServerData.armor;
		actorInfoBackUp.magicResistance = actorInfo.magicResistance = heroServerData.magicResistance;
		actorInfoBackUp.hit = actorInfo.hit = heroServerData.hit;
		actorInfoBackUp.dodge = actorInfo.dodge = heroServerData.dodge;
		actorInfoBackUp.crit = actorInfo.crit = heroServerData.crit;
		actorInfoBackUp.critDamage = actorInfo.critDamage = heroServerData.critDamage;
		actorInfoBackUp.tenacity = actorInfo.tenacity = heroServerData.tenacity;
		actorInfoBackUp.block = actorInfo.block = heroServerData.block;
		actorInfoBackUp.storm = actorInfo.storm = heroServerData.storm;

		actorInfoBackUp.realDamage = actorInfo.realDamage = heroServerData.realDamage;
		actorInfoBackUp.realAvoid = actorInfo.realAvoid = heroServerData.realAvoid;
		
		actorInfoBackUp.blockValue = actorInfo.blockValue = heroTemp.blockValue;
		
		// Replaces the unscaled height set in BuildActorInfoBase with one multiplied by
		// modelScale.
		actorHeight=modelScale*heroTemp.high;
	}
	
	/// <summary>
	/// Ids of 0 or below are never usable. Other ids need a linear match in the server skill list.
	/// </summary>
	public override bool CanUseSkill(int skillId){
		if(skillId<=0){
			return false;
		}
		foreach(HeroSkill skill in heroSkillList){
			if(skill.skillId==skillId){
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// If the level is already fighting, the battle starts here. Otherwise the hero stays Idle
	/// until StartBattle is called.
	/// </summary>
	protected override void InitAtt(){
		CreateShadow(0);

		ChangeState(ActorStatus.Idle);
		UpdateHpSlider();
		base.InitAtt();

		if(LevelManagerMassPVP.IsFighting()){
			//动作完成进入战斗状态
			StartBattle();
		}
	}
	
	/// <summary>
	/// Binds the war-report records for this hero, starts moving and fires Always-type passive
	/// triggers once with value 0.
	/// </summary>
	public void StartBattle(){
		reportHero=WaveRecord.GetHero(playerKey,heroTemp.heroID);
		report=reportHero.reportActor;
		ChangeState(ActorStatus.Move);
		skillAI.CheckAndPlayPassiveTigger(SkillTriggerConditions.Always,0);
	}

	protected override void InitEffect(){
		base.InitEffect();
		skillAI.PreloadEffect();
		//预加载特效
		EffectController.PreloadEffect(this,heroTemp.attackEffects1);
		EffectController.PreloadEffect(this,heroTemp.attackEffects2);
		EffectController.PreloadEffect(this,heroTemp.attackEffects3);
	}
	
	//ActorStatus.Born
	protected override void EnterBorn(){
		base.EnterBorn();

		stateDuration=actorAnim.PlayAni(AniType.ChuSheng01,1);
	}
	
	protected override void UpdateBorn(){
		if(stateTimer>=stateDuration){//播放完成
			ChangeState(ActorStatus.Move);
		}
	}
	
	protected override void QuitBorn(){
		
	}
	/// <summary>
	/// Rebuilds data, skills, buffs and model through Init before the base reborn runs.
	/// </summary>
	protected override void EnterReborn(){
		Init (heroData);
		base.EnterReborn ();
	}
	
	protected override void EnterMove(){
		//动作
		actorAnim.PlayAni(AniType.PaoBu01,1);
	}
	
	/// <summary>
	/// Inside a portal, the hero only moves at portalSpeed. When it is out, it becomes visible
	/// again, jumps to the exit point and refreshes the HP bar. Outside portals, a found enemy
	/// takes precedence over moving, and portals are checked only if the hero did not escape on
	/// this step.
	/// </summary>
	protected override void UpdateMove(){
		if(isInPortal){
			//继续移动
			MoveOnPath (portalSpeed);
			if (!pathFinding.IsInPortal()) {
				SetInvisible(false,10);
				EndPortal();
				UpdateHpSlider();
			}
		}else{
			if(!LookingForHero()){
				if(MoveOnPath(actorInfo.moveSpeed)){
					CheckStartPortal();
				}
			}
		}
	}
	
	protected override void EnterMovePos(){
		actorAnim.PlayAni(AniType.PaoBu01,1);
	}
	
	/// <summary>
	/// Walks to stationsPos while the target is still valid and assaults once there. A lost target
	/// sends the hero back onto its path.
	/// </summary>
	protected override void UpdateMovePos(){
		if(CheckTargetAvailable()){
			LookTo(stationsPos);
			if(MoveTo(stationsPos)){
				ChangeState(ActorStatus.Assault);
			}
		}else{
			BackToMyPath();
			ChangeState(ActorStatus.Move);
		}
	}
	
	
	protected override void EnterAssault(){
		actorAnim.PlayAni(AniType.PaoBu01,1);
	}
	
	//ActorStatus.Assault
	protected override void UpdateAssault(){
		if(CheckTargetAvailable()){
			// Only melee heroes close the distance; ranged ones turn to face the target and shoot
			// from where they stand.
			if(!IsTargetInAttackRange() && isMelee){
				MoveTo(attackTarget.transform.position);
				LookTo(attackTarget.transform.position);
			}else if(!IsTargetInAttackDirection()){//进入了攻击范围但是不在允许的朝向
				LookTo(attackTarget.transform.position);
			}else{
				ChangeState(ActorStatus.Attack);
			}
		}else{
			// The target is gone, so the hero rejoins the path at the nearest point instead of
			// walking back to where it left it.
			BackToMyPath();
			ChangeState(ActorStatus.Move);
		}
	}
	
	protected override void QuitAssault(){
		
	}
	
	protected override void EnterAttackIdle(){
		actorAnim.PlayAni(AniType.ZhanDouDaiJi01,1);
	}
	
	/// <summary>
	/// Waits out the attack cooldown in the idle pose before choosing the next action.
	/// </summary>
	protected override void UpdateAttackIdle(){
		if(!IsAttackInCD()){
			NextAttack();
		}
	}
	
	/// <summary>
	/// Attacks, keeps chasing or looks for a new target. The hero returns to the path only when no
	/// new target is found, because LookingForHero already changes state on success.
	/// </summary>
	protected override void NextAttack(){
		if(CheckTargetAvailable()){
			if(IsTargetInAttackRange()&&IsTargetInAttackDirection()){
				ChangeState(ActorStatus.Attack);
			}else{
				ChangeState(ActorStatus.Assault);
			}
		}else{
			if(!LookingForHero()){
				BackToMyPath();
				ChangeState(ActorStatus.Move);
			}
		}
	}


	//ActorStatus.CastSkill

	protected override void EnterCastSkill(){
		// skillAnimCD 0 plays the skill animation at normal speed; otherwise it is fitted to last
		// skillAnimCD. Either way stateDuration becomes the animation length.
		if(skillAnimCD==0){
			stateDuration=actorAnim.PlayAni(skillAnimType,1);
		}else{
			stateDuration=actorAnim.PlayAniInTime(skillAnimType,skillAnimCD);
		}

		if(skillAnimType==AniType.JiNeng01){
			//扩散型技能播声音
			AudioMgr.PlaySound(heroTemp.jineng);
		}
	}
	
	/// <summary>
	/// JiNeng01 has two phases. While isSkillCasting is set, the hero waits for blackScreenTime,
	/// then turns off the screen effect and sets skillAnimType to None. Later updates take the last
	/// branch and leave for AttackIdle once stateDuration passes.
	/// </summary>
	protected override void UpdateCastSkill(){
		if(attackTarget!=null){
			LookTo(attackTarget.transform.position);
		}

		if(skillAnimType==AniType.JiNeng01){
			if(isSkillCasting){
				if(stateTimer>blackScreenTime){//达到黑屏时间
					skillAnimType=AniType.None;
					isSkillCasting=false;
					LevelManagerMassPVP.instance.CastSkillScreenEffects(this,false);
				}
			}else{
				if(stateTimer>stateDuration){//播放完成
					ChangeState(ActorStatus.AttackIdle);
				}
			}
		}else{
			if(stateTimer>stateDuration){//播放完成
				ChangeState(ActorStatus.AttackIdle);
			}
		}

	}
	
	/// <summary>
	/// If the state ends before blackScreenTime, the screen effect started in
	/// ChangeStateToCastSkill is switched off here.
	/// </summary>
	protected override void QuitCastSkill(){
		if(isSkillCasting){
			skillAnimType=AniType.None;
			isSkillCasting=false;
			LevelManagerMassPVP.instance.CastSkillScreenEffects(this,false);
		}
	}
	
	
	//ActorStatus.Win
	protected override void EnterWin(){
		stateDuration=actorAnim.PlayAni(AniType.ZhanDouDaiJi01,1);
	}
	
	protected override void UpdateWin(){
		if(stateTimer>stateDuration){//播放完成
			ChangeState(ActorStatus.Win);
		}
	}

	//ActorStatus.Die
	protected override void EnterDie(){
		base.EnterDie();
		if(actorAnim!=null&&actorAnim.myAnimation!=null){
			stateDuration=actorAnim.PlayAni(AniType.SiWang01,1);
		}else{
			stateDuration=0;
		}

		AudioMgr.PlaySound(heroTemp.siwang);

		LevelManagerMassPVP.instance.HeroKilled(this);

		Clear();
	}
	
	protected override void UpdateDie(){
		if(stateTimer>=stateDuration){
			ChangeState(ActorStatus.Disappear);
		}
	}

	/// <summary>
	/// Alpha falls from 1 to 0 over stateDuration. After that the hero is removed and the level
	/// checks for a win or loss.
	/// </summary>
	protected override void UpdateDisappear(){
		SetAlpha((stateDuration-stateTimer)/stateDuration);
		if(stateTimer>stateDuration){
			LevelManagerMassPVP.instance.RemoveHero(this);
			LevelManagerMassPVP.CheckWinLose();
		}
	}

	#region 找敌人攻击
	/// <summary>
	/// Called when the hero passes the end of its path; epAI is used only in the log line.
	/// </summary>
	private void Escape(EndPointAI epAI){
		TDDebug.LogAI(actorInfo.name+" Escape "+epAI,DebugLevel.Info);
		ChangeState(ActorStatus.Disappear);

		Clear();
	}
	
	/// <summary>
	/// Returns false when the hero has no target type or no attackable target. On true it has
	/// already switched to Attack or Assault.
	/// </summary>
	public bool LookingForHero(){
		if(targetType==TargetNone) return false;
		
		if(!CheckTargetAvailable()){
			if(!GetNewTarget()){
				return false;
			}
		}
		
		if(IsTargetInAttackRange()&&IsTargetInAttackDirection()){
			ChangeState(ActorStatus.Attack);
		}else{
			ChangeState(ActorStatus.Assault);
		}
		
		return true;
	}

	/// <summary>
	/// Scans the other camp's heroes and skips any that cannot be attacked or that lie across a
	/// road edge from this hero. It keeps the highest priority; because the comparison is strict,
	/// ties keep the earlier one in the list.
	/// </summary>
	public bool GetNewTarget(){
		List<ActorAIBase> list = LevelManagerMassPVP.GetHeroList(!isCampHero);
		if(list.Count<=0){
			return false;
		}
		
		ActorAIBase target=null;
		int targetPriority = 0;
		int priority=0;
		foreach(ActorAIBase actor in list){
			if(CanAttack(actor) && !PathfindingCenter.IsCrossRoadEdge(transform.position,actor.transform.position)){
				priority = GetTargetPriority(actor);
				if(target==null||targetPriority<priority){
					targetPriority=priority;
					target=actor;
				}
			}
		}
		if(target==null) return false;
		SetAttackTarget(target);
		
		return true;
	}

	/// <summary>
	/// A valid target must be alive and available and inside the alert range.
	/// </summary>
	public override bool CanAttack(ActorAIBase targetActor){
		if(targetActor==null) return false;
		if (!targetActor.IsAvaliable())return false;
		if(!IsTargetInAlertRange(targetActor,0)) return false;

		//近程英雄不攻击满人的目标
		if(isMelee){
			// A melee hero skips a target whose attacker count has reached its taunt value: with
			// taunt 2 and two attackers, it refuses.
			if(targetActor.attackerList.Count>=targetActor.actorInfo.taunt){
				return false;
			}
		}
		return true;
	}
	#endregion


	#region 技能CD
	
	/// <summary>
	/// JiNeng01 always enters CastSkill, even during another cast, and starts the black-screen
	/// timing, the release effect and the screen effects. Any other skill animation is ignored
	/// while a cast is already running.
	/// </summary>
	public override void ChangeStateToCastSkill(AniType type,int blackTime,float animCD){
		if(!IsAlive()) return;

		if(type==AniType.JiNeng01){
			blackScreenTime=StaticDataCenter.GetTime(blackTime);
			
			skillAnimType=type;
			skillAnimCD=animCD;
			
			ChangeState(ActorStatus.CastSkill);
			isSkillCasting=true;

			EffectData effectData=EffectController.PlayEffectRelease(50001,transform.position);
			LevelManagerMassPVP.instance.CastSkillScreenEffects (this,true);
			LevelManagerMassPVP.instance.SetCastSkillEffects(effectData.transform);
		}else{
			if(curState!=ActorStatus.CastSkill){
				skillAnimType=type;
				skillAnimCD=animCD;
				
				ChangeState(ActorStatus.CastSkill);
			}
		}
	}

	#endregion

	#region 重载获得攻击目标列表
	/// <summary>
	/// Enemy and opponent lists are the other camp's heroes; hero and friend lists are this camp's.
	/// </summary>
	public override List<ActorAIBase> GetEnemyList(){
		return LevelManagerMassPVP.GetHeroList(!isCampHero);
	}

	public override List<ActorAIBase> GetHeroList(){
		return LevelManagerMassPVP.GetHeroList(isCampHero);
	}

	public override List<ActorAIBase> GetOpponentList(){
		return LevelManagerMassPVP.GetHeroList(!isCampHero);
	}

	public override List<ActorAIBase> GetFriendList(){
		return LevelManagerMassPVP.GetHeroList(isCampHero);
	}
	#endregion
}
