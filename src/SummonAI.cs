/*
 * Drives a summoned monster that stays near its birth point. It is born, idles, attacks enemies in
 * range, and a melee summon walks back to its birth point when it has no target left. Stats come
 * from the monster template: HP, attack, armor and magic resistance are scaled by how the
 * summoner's stats compare with its own template, and the remaining combat stats are added to the
 * summoner's. UpdateTimer makes it disappear when its lifetime runs out, or at once if it follows
 * a summoner that has died. Each death adds its lifespan to the summon's war-report entry.
 */
using System.Collections.Generic;
using FengBao_StaticData;
using UnityEngine;

public class SummonAI : ActorAIBase {
	
	#region 怪物初始化数据
	public MonsterTemplateVO summonTemp; 
	#endregion 怪物初始化数据

	/// <summary>
	/// Remaining lifetime in seconds, reduced by Time.deltaTime in UpdateTimer.
	/// </summary>
	private float lifeTime;
	private Vector3 brithPos;
	/// <summary>
	/// Enables the lifetime check. It is set in InitAtt and cleared on death or expiry, so the
	/// timeout fires only once.
	/// </summary>
	private bool destroy=false;
	public bool destroyFollowSummoner=false;

	public HeroAI summoner;
	
	public WarReportMonster reportMonster;

	/// <summary>
	/// summoner must be assigned before this call, because BuildActorInfo scales stats from it. The
	/// model loads only when the template was found.
	/// </summary>
	public void Init(int monsterId,Vector3 pos,float curlifeTime){
		lifeTime=curlifeTime;
		brithPos=pos;
		InitData(monsterId);
		if(summonTemp!=null){
			LoadActorAsset(summonTemp.model);
		}
	}
	
	/// <summary>
	/// The template and report records must exist before BuildActorInfo. An existing SkillAIBoss
	/// component is reused.
	/// </summary>
	protected override void InitData(int actorId){
		base.InitData(actorId);
		summonTemp = StaticDataCenter.GetMonsterTemplate(actorId);

		reportMonster=WaveRecord.GetSummon(actorId);
		report=reportMonster.reportActor;

		BuildActorInfo();
		
		skillAI=gameObject.GetComponent<SkillAIBoss>();
		if(skillAI==null){
			skillAI=gameObject.AddComponent<SkillAIBoss>();
		}
		skillAI.InitSkillData(this);
		
		buffManager.InitBuffMgr(this);
	}
	
	protected void BuildActorInfoBase(){
		actorInfoBackUp.name=actorInfo.name=summonTemp.monsterName;
		actorInfoBackUp.myId=actorInfo.myId=summonTemp.monsterID;
		SetType(summonTemp.monsterType,TargetBoth);
		
		actorInfoBackUp.camp=actorInfo.camp=CampType.Red;
		
		actorInfoBackUp.moveSpeed=actorInfo.moveSpeed=summonTemp.moveSpeed;
		
		// The mobile range uses the template's warning value.
		actorInfoBackUp.mobile=actorInfo.mobile=summonTemp.warning;
		
		actorInfoBackUp.warning=actorInfo.warning=summonTemp.warning;
		actorInfoBackUp.range=actorInfo.range=summonTemp.range;
		actorInfoBackUp.colliderRadius=actorInfo.colliderRadius=summonTemp.colliderRadius;
		
		actorInfoBackUp.taunt = actorInfo.taunt = summonTemp.taunt;
		actorInfoBackUp.tauntPriority = actorInfo.tauntPriority = summonTemp.tauntPriority;
		
		actorInfoBackUp.attackCd=actorInfo.attackCd=StaticDataCenter.GetTime(summonTemp.attackSpeed);
		
		keyTime1=StaticDataCenter.GetFrameTime(summonTemp.keyFrame1);
		keyTime2=StaticDataCenter.GetFrameTime(summonTemp.keyFrame2);
		keyTime3=StaticDataCenter.GetFrameTime(summonTemp.keyFrame3);
		attackEffect1=summonTemp.attackEffects1;
		attackEffect2=summonTemp.attackEffects2;
		attackEffect3=summonTemp.attackEffects3;
		
		soundAttack=summonTemp.gongji;
		
		actorHeight=summonTemp.high;
		actorSize=summonTemp.colliderRadius;
		
		isDizziness=isSilence=isInvisible=0;
	}
	/// <summary>
	/// Template base values are scaled by the summoner's ratio. Example: template hp 500, summoner
	/// max HP 3000 and summoner template hp 2000 give 500 * 3000 / 2000 = 750.
	/// </summary>
	protected void BuildActorInfo(){
		BuildActorInfoBase();
		
		float info=summonTemp.hp;
		info=info*summoner.actorInfoBackUp.maxHp/summoner.heroTemp.hp;
		actorInfoBackUp.maxHp = actorInfo.maxHp
			= actorInfoBackUp.curHp = actorInfo.curHp = info;
		info=summonTemp.attack;
		// The summoner's attack is truncated to int before the ratio; the result is truncated
		// again. Armor and magic resistance follow the same pattern.
		info=info*(int)summoner.actorInfoBackUp.attack/summoner.heroTemp.attack;
		actorInfoBackUp.attack = actorInfo.attack = (int)info;
		info=summonTemp.armor;
		info=info*(int)summoner.actorInfoBackUp.armor/summoner.heroTemp.armor;
		actorInfoBackUp.armor = actorInfo.armor = (int)info;
		info=summonTemp.magicResistance;
		info=info*(int)summoner.actorInfoBackUp.magicResistance/summoner.heroTemp.magicResistance;
		actorInfoBackUp.magicResistance = actorInfo.magicResistance = (int)info;
		
		// These stats are added rather than scaled: template hit 5 plus summoner hit 20 gives 25.
		actorInfoBackUp.hit=actorInfo.hit=summonTemp.hit+summoner.actorInfoBackUp.hit;
		actorInfoBackUp.dodge=actorInfo.dodge=summonTemp.dodge+summoner.actorInfoBackUp.dodge;
		actorInfoBackUp.crit=actorInfo.crit=summonTemp.crit+summoner.actorInfoBackUp.crit;
		actorInfoBackUp.critDamage=actorInfo.critDamage=summonTemp.critDamage+summoner.actorInfoBackUp.critDamage;
		actorInfoBackUp.tenacity=actorInfo.tenacity=summonTemp.tenacity+summoner.actorInfoBackUp.tenacity;
		actorInfoBackUp.block=actorInfo.block=summonTemp.block+summoner.actorInfoBackUp.block;
		actorInfoBackUp.blockValue=actorInfo.blockValue=summonTemp.blockValue+summoner.actorInfoBackUp.blockValue;
		actorInfoBackUp.storm=actorInfo.storm=summonTemp.storm+summoner.actorInfoBackUp.storm;
		
	}
	
	/// <summary>
	/// Starts in Born and arms the lifetime timer.
	/// </summary>
	protected override void InitAtt(){
		CreateShadow(0);
		
		ChangeState(ActorStatus.Born);
		
		destroy=true;
		
		UpdateHpSlider();
		
		base.InitAtt();
	}
		
	protected override void InitEffect(){
		base.InitEffect();
		skillAI.PreloadEffect();
		//预加载特效
		EffectController.PreloadEffect(this,summonTemp.attackEffects1);
		EffectController.PreloadEffect(this,summonTemp.attackEffects2);
		EffectController.PreloadEffect(this,summonTemp.attackEffects3);
	}
	
	//ActorStatus.Born
	protected override void EnterBorn(){
		base.EnterBorn();
		
		stateDuration=actorAnim.PlayAni(AniType.ChuSheng01,1);
	}
	
	protected override void UpdateBorn(){
		if(stateTimer>=stateDuration){//播放完成
			//返回处于Idle状态
			ChangeState(ActorStatus.Idle);
		}
	}
	
	protected override void EnterIdle(){
		//播放待机动画
		stateDuration=actorAnim.PlayAni(AniType.DaiJi01,1);
	}
	
	protected override void UpdateIdle(){
		LookingForEnemy();
	}
	
	protected override void EnterAssault(){
		actorAnim.PlayAni(AniType.PaoBu01,1);
	}
	
	//ActorStatus.Assault
	protected override void UpdateAssault(){
		if(CheckTargetAvailable()){
			MoveTo(attackTarget.transform.position);
			LookTo(attackTarget.transform.position);
			if(isMelee){
				if(!IsTargetInMobileRange(attackTarget,brithPos)){
					RemoveAttackTarget();
				}else if(IsTargetInAttackRange()&&IsTargetInAttackDirection()){
					ChangeState(ActorStatus.Attack);
				}
			}else{
				if(!IsTargetInAttackRange()){
					RemoveAttackTarget();
				}else if(!IsTargetInAttackDirection()){//进入了攻击范围但是不在允许的朝向
					LookTo(attackTarget.transform.position);
				}else{
					ChangeState(ActorStatus.Attack);
				}
			}
		}
		
		if(attackTarget!=null) return;
		
		if(!LookingForEnemy()){
			if(isMelee){
				ChangeState(ActorStatus.AssaultBack);
			}else{
				ChangeState(ActorStatus.Idle);
			}
		}
	}

	protected override void QuitAssault(){
		
	}
	
	protected override void EnterAssaultBack(){
		actorAnim.PlayAni(AniType.PaoBu01,1);
	}
	
	/// <summary>
	/// Walks home unless a new enemy turns up, and reaches Idle on arrival.
	/// </summary>
	protected override void UpdateAssaultBack(){
		if(!LookingForEnemy()){
			LookTo(brithPos);
			if(MoveTo(brithPos)){
				ChangeState(ActorStatus.Idle);
			}
		}else{
			AttackOrAssault();
		}
	}
	
	protected override void QuitAssaultBack(){
		
	}
	
	
	protected override void EnterAttackIdle(){
		actorAnim.PlayAni(AniType.ZhanDouDaiJi01,1);
	}
	
	protected override void UpdateAttackIdle(){
		if(!IsAttackInCD()){
			NextAttack();
		}
	}
	
	/// <summary>
	/// Without a valid target it tries a new one; if none is found, it heads back to its birth
	/// point.
	/// </summary>
	protected override void NextAttack(){
		if(CheckTargetAvailable()){
			if(IsTargetInAttackRange()&&IsTargetInAttackDirection()){
				ChangeState(ActorStatus.Attack);
			}else{
				ChangeState(ActorStatus.Assault);
			}
		}else{
			if(!LookingForEnemy()){
				ChangeState(ActorStatus.AssaultBack);
			}else{
				AttackOrAssault();
			}
		}
	}
	
	//ActorStatus.Die
	protected override void EnterDie(){
		// Clearing destroy keeps the lifetime timer from acting on a dead summon.
		base.EnterDie();
		stateDuration=actorAnim.PlayAni(AniType.SiWang01,1);
		destroy=false;

		Clear();
	}
	
	protected override void UpdateDie(){
		if(stateTimer>=stateDuration){
			ChangeState(ActorStatus.Disappear);
		}
	}

	/// <summary>
	/// 取消原来的目标锁定
	/// </summary>
	protected override void EnterDisappear(){
		base.EnterDisappear();

		if(attackerList.Count>0){
			foreach(ActorAIBase attacker in attackerList){
				attacker.attackTarget=null;
			}
		}
	}

	/// <summary>
	/// Fades out over stateDuration, then asks LevelManagerBattle to destroy it.
	/// </summary>
	protected override void UpdateDisappear(){
		SetAlpha((stateDuration-stateTimer)/stateDuration);
		if(stateTimer>stateDuration){
			LevelManagerBattle.DestoryMonster(this);
		}
	}

	/// <summary>
	/// Example: lifeTime 10 leaves after about 10 seconds of frames. HP is set to 0 and the summon
	/// goes straight to Disappear, without the Die state.
	/// </summary>
	protected override void UpdateTimer(){
		base.UpdateTimer();
		if(destroy){
			if(destroyFollowSummoner&&!summoner.IsAlive()){
				destroy=false;
				actorInfo.curHp=0;
				ChangeState(ActorStatus.Disappear);
			}else{
				lifeTime-=Time.deltaTime;
				if(lifeTime<=0){
					destroy=false;
					actorInfo.curHp=0;
					ChangeState(ActorStatus.Disappear);
				}
			}
		}
	}
	
	/// <summary>
	/// 找敌人攻击
	/// </summary>
	/// <returns>false指没有找到敌人，true指找到了敌人并已开始攻击</returns>
	public bool LookingForEnemy(){
		if(actorInfo.attack == 0) return false;
		
		if(!CheckTargetAvailable()){
			if(!GetNewTarget()){
				return false;
			}
		}
		
		return AttackOrAssault();
	}
	
	/// <summary>
	/// A camp-hero summon targets the enemy list, and otherwise the hero list. The choice follows
	/// the same highest-priority rule, with ties going to the first in the list.
	/// </summary>
	public bool GetNewTarget(){
		List<ActorAIBase> list;
		if(isCampHero){
			list = LevelManagerBattle.GetEnemyList();
		}else{
			list = LevelManagerBattle.GetHeroList();
		}
		
		if(list.Count<=0){
			return false;
		}
		
		ActorAIBase target=null;
		int targetPriority = 0;
		int priority=0;
		foreach(ActorAIBase actor in list){
			if(CanAttack(actor)){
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
	/// A melee summon only assaults targets inside its mobile range around the birth point. Any
	/// failure drops the target and returns false.
	/// </summary>
	public bool AttackOrAssault(){
		if(IsTargetInAttackRange() && IsTargetInAttackDirection()){
			ChangeState(ActorStatus.Attack);
			return true;
		}else if(IsTargetInAlertRange(attackTarget,0)){
			if(isMelee){
				if(IsTargetInMobileRange(attackTarget,brithPos)){
					ChangeState(ActorStatus.Assault);
					return true;
				}
			}else{
				ChangeState(ActorStatus.Assault);
				return true;
			}
		}
		
		RemoveAttackTarget();
		return false;
	}

	/// <summary>
	/// t is the lifespan since birthTime, converted by WaveRecord.GetShortTime. Lives of 3 and 7
	/// give ta 10, tl 7 and ts 3, if ts started above 3.
	/// </summary>
	public override void ReportDie(){
		report.dieCount++;
		short t=WaveRecord.GetShortTime(Time.time-birthTime);

		// ta sums the lifespans, tl keeps the longest and ts the shortest.
		reportMonster.ta+=t;
		if(reportMonster.tl<t){
			reportMonster.tl=t;
		}
		if(reportMonster.ts>t){
			reportMonster.ts=t;
		}
	}
}
