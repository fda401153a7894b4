/*
 * Drives one hero actor in battle by building its stats from a hero template, loading its model,
 * and running a state machine whose Enter, Update and Quit hooks override ActorAIBase. Init sets
 * playerKey and heroTemp before asking for the model asset. InitAtt returns early until resObject
 * exists, then records the guard and tower positions and picks the starting state from the battle
 * phase. Targets come from the battle's enemy list, are scored by priority, and are filtered by
 * alert range, by a towerPos-based mobile range for melee heroes, and by the target's taunt cap.
 * Melee heroes walk waypoints in pathFindingList toward a target and back to guardPosition, while
 * ranged heroes drop targets that leave attack range.
 */
using System.Collections.Generic;
using UnityEngine;

public class NpcAI : ActorAIBase
{
    /// <summary>
    /// Length of one idle cycle, compared against stateTimer in UpdateIdle before the idle
    /// animation is refreshed.
    /// </summary>
    public const float IDLE_DURATION = 6f;
    /// <summary>
    /// Radius on the ground plane within which a melee hero counts as at its post. It is compared
    /// squared, so an offset of (6, y, 8) gives 36 + 64 = 100 &lt;= 100 and counts as inside.
    /// </summary>
    const float GUARD_RANGE = 10f;

    /// <summary>
    /// Owner key, used to find this hero's war report entry and, in club PvE, its display name.
    /// </summary>
    public long playerKey;
    public HeroTemplateVO heroTemp;
    /// <summary>
    /// Anchor for melee mobile-range checks. InitAttMore sets it together with guardPosition, but
    /// only on a first spawn and not on reborn.
    /// </summary>
    public Vector3 towerPos;

    public Vector3 guardPosition;
    /// <summary>
    /// Facing applied in StartBattle when the hero is not already moving.
    /// </summary>
    public float guardAngle = -180f;

    /// <summary>
    /// Waypoints consumed from the front by MoveByPathFinding and refilled by
    /// PathfindingCenter.CalculatePath.
    /// </summary>
    protected List<Vector3> pathFindingList = new List<Vector3>();
    /// <summary>
    /// Set when a JiNeng01 skill starts and cleared once its screen effect is switched off.
    /// </summary>
    protected bool isSkillCasting;
    protected float blackScreenTime;
    protected WeaponPoint weaponPoint;

    public WarReportHero reportHero;

    public void Init(long roleKey, int heroId)
    {
        playerKey = roleKey;
        // InitData fills heroTemp; with a null template no model is requested.
        InitData(heroId);
        if(heroTemp != null)
            LoadActorAsset(heroTemp.model);
    }

    override protected void InitData(int actorId)
    {
        base.InitData(actorId);

        // BuildActorInfo reads heroTemp throughout, so the template must be fetched first.
        heroTemp = StaticDataCenter.GetHeroTemplate(actorId);
        BuildActorInfo();
        buffManager.InitBuffMgr(this);

        // An existing SkillAIHero is reused, so repeated InitData calls do not stack components.
        if (skillAI == null)
        {
            skillAI = this.gameObject.GetComponent<SkillAIHero>();
            if (skillAI == null)
                skillAI = this.gameObject.AddComponent<SkillAIHero>();
        }
        skillAI.InitSkillData(this);
    }

    /// <summary>
    /// Each stat is written to both actorInfo and actorInfoBackUp, so the backup keeps the
    /// unmodified base values.
    /// </summary>
    protected virtual void BuildActorInfo()
    {
        BuildActorInfoBase();
        // NPC hp and attack are scaled by percentage ratios. For example, hp 2000 at enemyHpRatio
        // 150 gives 2000 * 150 / 100 = 3000. Attack 333 at ratio 150 gives 499.5, which the int
        // cast truncates to 499.
        if (isNpc)
        {
            float tmpValue = heroTemp.hp;
            tmpValue = tmpValue * LevelManagerBattle.enemyHpRatio / 100;
            actorInfoBackUp.curHp = actorInfoBackUp.maxHp = actorInfo.curHp = actorInfo.maxHp = tmpValue;
            tmpValue = heroTemp.attack;
            tmpValue = tmpValue * LevelManagerBattle.enemyAttackRatio / 100;
            actorInfoBackUp.attack = actorInfo.attack = (int)tmpValue;
        }
        else
        {
            actorInfoBackUp.maxHp = actorInfo.maxHp = actorInfoBackUp.curHp = actorInfo.curHp = heroTemp.hp;
            actorInfoBackUp.attack = actorInfo.attack = heroTemp.attack;
        }
        actorInfoBackUp.attackCd = actorInfo.attackCd = StaticDataCenter.GetTime(heroTemp.attackSpeed);
        actorInfoBackUp.armor = actorInfo.armor = heroTemp.armor;
        actorInfoBackUp.magicResistance = actorInfo.magicResistance = heroTemp.magicResistance;
        actorInfoBackUp.hit = actorInfo.hit = heroTemp.hit;
        actorInfoBackUp.dodge = actorInfo.dodge = heroTemp.dodge;
        actorInfoBackUp.crit = actorInfo.crit = heroTemp.crit;
        actorInfoBackUp.critDamage = actorInfo.critDamage = heroTemp.critDamage;
        actorInfoBackUp.tenacity = actorInfo.tenacity = heroTemp.tenacity;
        actorInfoBackUp.block = actorInfo.block = heroTemp.block;
        actorInfoBackUp.blockValue = actorInfo.blockValue = heroTemp.blockValue;
        actorInfoBackUp.storm = actorInfo.storm = heroTemp.storm;
        // A scale of 0 is treated as 10000, i.e. modelScale 1. A scale of 5000 gives 0.5, which
        // also halves actorHeight and replaces the unscaled height set in BuildActorInfoBase.
        float tmpScale = heroTemp.scale == 0 ?
            10000 : heroTemp.scale;
        modelScale = tmpScale / 10000f;
        actorHeight = modelScale * heroTemp.high;
    }

    protected void BuildActorInfoBase()
    {
        actorInfoBackUp.myId = actorInfo.myId = heroTemp.heroID;
        actorHeight = heroTemp.high;
        actorSize = heroTemp.colliderRadius;
        // Status counters are reset; MoveByPathFinding treats isDizziness > 0 as unable to move.
        isDizziness = isSilence = isInvisible = 0;

        keyTime1 = StaticDataCenter.GetFrameTime(heroTemp.keyFrame1);
        keyTime2 = StaticDataCenter.GetFrameTime(heroTemp.keyFrame2);
        keyTime3 = StaticDataCenter.GetFrameTime(heroTemp.keyFrame3);

        attackEffect1 = heroTemp.attackEffects1;
        attackEffect2 = heroTemp.attackEffects2;
        attackEffect3 = heroTemp.attackEffects3;
        soundAttack = heroTemp.gongji;

        // In club PvE, player-owned heroes show the owner's role name instead of the localized
        // hero name.
        if (Main.IsInClubPveBattle() && !isNpc)
        {
            actorInfoBackUp.name = actorInfo.name = ClubBattleDataCenter.GetHeroRoleName(playerKey);
        }
        else
        {
            actorInfoBackUp.name = actorInfo.name = StormLocalization.Get(heroTemp.nameType);
        }

        SetType(heroTemp.heroType);
        actorInfoBackUp.camp = actorInfo.camp = CampType.CampPlayer;
        actorInfoBackUp.isHero = actorInfo.isHero = true;
        actorInfoBackUp.moveSpeed = actorInfo.moveSpeed = heroTemp.moveSpeed;
        // The check only logs an error: melee expects warning > range, ranged expects warning <=
        // range. The values are copied either way.
        if (isMelee)
        {
            if (heroTemp.warning <= heroTemp.range)
                Debug.LogError("Melee Hero(" + heroTemp.name + ") Warning Range <= Attack Range, HeroID=" + heroTemp.heroID);
        }
        else
        {
            if(heroTemp.warning > heroTemp.range)
                Debug.LogError("Range Hero(" + heroTemp.name + ") Warning Range > Attack Range, HeroID=" + heroTemp.heroID);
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

    override protected void InitAtt()
    {
        // Nothing runs until the model resource exists.
        if (resObject == null) return;

        CreateShadow();
        transform.rotation = Quaternion.AngleAxis(180, Vector3.up);

        // A reborn hero keeps its first guard and tower positions.
        if (!isReborn) InitAttMore();
        UpdateHpSlider();
        // The loaded-actor counter is bumped only before the first full init.
        if (!isInited) LevelManagerBattle.actorLoaded++;

        base.InitAtt();

        // The battle phase decides the start. Ended battles play win/lose and formation plays the
        // birth. Fighting starts combat, and any other phase assigns Idle directly without going
        // through ChangeState.
        if (LevelManagerBattle.IsEnd())
        {
            WinLose(LevelManagerBattle.isBattleWin);
        }
        else if (LevelManagerBattle.IsFormation())
        {
            ChangeState(ActorStatus.Born);
            EffectController.PlayEffect(34, this);
        }
        else if (LevelManagerBattle.IsFighting())
        {
            StartBattle();
        }
        else
        {
            curState = ActorStatus.Idle;
        }
    }

    protected virtual void InitAttMore()
    {
        guardPosition = towerPos = transform.position;
    }

    override protected void InitEffect()
    {
        base.InitEffect();
        skillAI.PreloadEffect();
        EffectController.PreloadEffect(this, heroTemp.attackEffects1);
        EffectController.PreloadEffect(this, heroTemp.attackEffects2);
        EffectController.PreloadEffect(this, heroTemp.attackEffects3);
    }

    //Set States
    //===============================
    public virtual void StartBattle()
    {
        reportHero = WaveRecord.GetHero(playerKey, heroTemp.heroID);
        report = reportHero.reportActor;
        // A hero already moving, such as one just reborn, keeps moving instead of snapping to its
        // guard angle.
        if (curState != ActorStatus.Move)
        {
            FaceToAngle(guardAngle);
            ChangeState(ActorStatus.Idle);
        }
        // Passive skills with the Always trigger fire once at battle start.
        skillAI.CheckAndPlayPassiveTigger(SkillTriggerConditions.Always);
    }

	protected override void EnterBorn()
    {
        base.EnterBorn();
        GetPoint(EffectPoint.Weapon);
        weaponPoint = transWeapon.GetComponent<WeaponPoint>();
        // The weapon can stay hidden for the birth animation; UpdateBorn re-enables it when the
        // animation ends.
        if (weaponPoint != null)
            if (!weaponPoint.showOnBorn)
                transWeapon.gameObject.SetActive(false);
        // The state lasts exactly as long as the birth animation.
        stateDuration = actorAnim.PlayAni(AniType.ChuSheng01);
    }
    protected override void UpdateBorn()
    {
        if (stateTimer >= stateDuration)
        {
            if(transWeapon != null)
                transWeapon.gameObject.SetActive(true);
            ChangeState(ActorStatus.Idle);
        }
    }
    
	protected override void EnterReborn()
    {
        EffectController.PlayEffect(34, this);
        // Reborn is a pass-through state that immediately switches to Move.
        ChangeState(ActorStatus.Move);
    }
    
	protected override void EnterIdle()
    {
        if (LevelManagerBattle.IsFighting())
        {
            actorAnim.PlayAni(AniType.ZhanDouDaiJi01);
        }
        else
        {
            // Outside fighting the hero faces the camera with a relaxed idle.
            FaceToCamera();
            actorAnim.PlayAni(AniType.DaiJi01);
        }
        stateDuration = IDLE_DURATION;
    }

    protected override void UpdateIdle()
    {
        // Enemy search runs every frame and leaves Idle as soon as it changes state.
        if (LookingForEnemy() == true) return;

        if (stateTimer >= stateDuration)
        {
            // The timer is reset by hand because the state itself does not change.
            stateTimer = 0;
            // In formation, DaiJi01 alternates with XiuXianDaiJi01. After 6 seconds of DaiJi01 the
            // other clip plays for its own length, then the next expiry calls EnterIdle again.
            if ((actorAnim.GetCurAniType() == AniType.DaiJi01) && LevelManagerBattle.IsFormation())
            {
                stateDuration = actorAnim.PlayAni(AniType.XiuXianDaiJi01);
            }
            else
            {
                EnterIdle();
            }
        }
    }

    protected override void EnterAttackIdle()
    {
        actorAnim.PlayAni(AniType.ZhanDouDaiJi01);
    }
    protected override void UpdateAttackIdle()
    {
        if (attackTarget != null)
        {
            LookTo(attackTarget.transform.position);
        }

        // The hero stays in attack idle, facing the target, until the attack cooldown ends.
        if (!IsAttackInCD())
        {
            NextAttack();
        }
    }

    protected override void EnterMove()
    {
        actorAnim.PlayAni(AniType.PaoBu01);

        // While moving the hero cannot be locked by melee attackers, and it drops its own target
        // and attackers; QuitMove restores the lock.
        isMeleeCanLock = false;
        RemoveAttackTarget();
        RemoveMeleeAttacker();
    }
    protected override void UpdateMove()
    {
        // MoveByPathFinding reports arrival when no waypoints remain, and at once for ranged
        // heroes.
        if (MoveByPathFinding() == true)
        {
            ChangeState(ActorStatus.Idle);
        }
    }
    protected override void QuitMove()
    {
        isMeleeCanLock = true;
    }
    
	protected override void EnterAssault()
    {
        actorAnim.PlayAni(AniType.PaoBu01);
    }
    protected override void UpdateAssault()
    {
        if (CheckTargetAvailable() == true)
        {
            // A melee hero chases by moving straight at the target, but only while the target
            // stays inside the mobile range around towerPos.
            if (isMelee)
            {
                if (!IsTargetInMobileRange(attackTarget, towerPos))
                {
                    RemoveAttackTarget();
                }
                else if (!IsTargetInAttackRange())
                {
                    LookTo(attackTarget.transform.position);
                    MoveTo(attackTarget.transform.position);
                }
                else if (!IsTargetInAttackDirection())
                {
                    LookTo(attackTarget.transform.position);
                }
                else
                {
                    ChangeState(ActorStatus.Attack);
                }
            }
            else
            {
                // A ranged hero never chases and drops any target outside attack range.
                if (!IsTargetInAttackRange())
                {
                    RemoveAttackTarget();
                }
                else if (!IsTargetInAttackDirection())
                {
                    LookTo(attackTarget.transform.position);
                }
                else
                {
                    ChangeState(ActorStatus.Attack);
                }
            }
        }

        //Remove Or Win
        if (attackTarget == null)
        {
            if (isMelee)
            {
                ChangeState(ActorStatus.AssaultBack);
            }
            else
            {
                ChangeState(ActorStatus.Idle);
            }
        }
    }

    protected override void EnterAssaultBack()
    {
        PathfindingCenter.CalculatePath(transform.position, guardPosition, pathFindingList);
        actorAnim.PlayAni(AniType.PaoBu01);
    }
    protected override void UpdateAssaultBack()
    {
        // On arrival the hero looks for a new enemy before settling into Idle.
        if (MoveByPathFinding() == true)
        {
            if (LookingForEnemy() == false)
            {
                ChangeState(ActorStatus.Idle);
            }
        }
    }

    protected override void EnterCastSkill()
    {
        // An animCD of 0 plays the clip at native length; otherwise the clip is fitted to animCD.
        if (skillAnimCD == 0)
            stateDuration = actorAnim.PlayAni(skillAnimType);
        else
            stateDuration = actorAnim.PlayAniInTime(skillAnimType, skillAnimCD);

        if (skillAnimType == AniType.JiNeng01)
        {
            AudioMgr.PlaySound(heroTemp.jineng);
        }
    }
    protected override void UpdateCastSkill()
    {
        if (attackTarget != null)
        {
            LookTo(attackTarget.transform.position);
        }

        // A JiNeng01 cast first waits out blackScreenTime and then ends the screen effect.
        // Clearing skillAnimType to None sends later frames to the plain branch, which waits for
        // the animation length.
        if (skillAnimType == AniType.JiNeng01)
        {
            if(isSkillCasting)
            {
                if (stateTimer > blackScreenTime)
                {
                    skillAnimType = AniType.None;
                    isSkillCasting = false;
                    LevelManagerBattle.instance.CastSkillScreenEffects(this, false);
                }
            }
            else
            {
                if (stateTimer > stateDuration)
                {
                    ChangeState(ActorStatus.AttackIdle);
                }
            }
        }
        else
        {
            if (stateTimer > stateDuration)
            {
                ChangeState(ActorStatus.AttackIdle);
            }
        }
    }
    protected override void QuitCastSkill()
    {
        // If the cast is interrupted early, the screen effect is switched off here so it is not
        // left on.
        if(isSkillCasting)
        {
            skillAnimType = AniType.None;
            isSkillCasting = false;
            LevelManagerBattle.instance.CastSkillScreenEffects(this, false);
        }
    }

    protected override void EnterDie()
    {
        base.EnterDie();
        stateDuration = actorAnim.PlayAni(AniType.SiWang01);
        AudioMgr.PlaySound(heroTemp.siwang);
        // Clear runs after the death animation and sound have started.
        Clear();
    }
    protected override void UpdateDie()
    {
        if (stateTimer > stateDuration)
        {
            ChangeState(ActorStatus.Disappear);
            // The battle is told of the death only after the death animation finishes.
            LevelManagerBattle.NPCDead(this);
        }
    }

    //===============================
    bool InGuardPosition()
    {
        Vector3 delta = transform.position - guardPosition;
        return delta.x * delta.x + delta.z * delta.z <= GUARD_RANGE * GUARD_RANGE;
    }

    // 寻找新的敌人
    public bool LookingForEnemy()
    {
        // The current target is kept while still valid; a new one is chosen only otherwise.
        if (CheckTargetAvailable() == false)
        {
            if (GetNewTarget() == false)
                return false;
        }

        return AttackOrAssault();
    }

    // 获取新的目标
    public bool GetNewTarget()
    {
        ActorAIBase targetActor = null;
        List<ActorAIBase> enemyList = LevelManagerBattle.GetEnemyList();
        if (enemyList.Count == 0)
        {
            return false;
        }

        // The first attackable enemy is taken even at priority 0. A later one replaces it only
        // with a strictly higher priority, so priorities 2, 5, 5 select the second enemy.
        int priority = 0;
        int newPriority = 0;
        foreach (ActorAIBase enemyActor in enemyList)
        {
            if (CanAttack(enemyActor))
            {
                newPriority = GetTargetPriority(enemyActor);
                if (targetActor == null || priority < newPriority)
                {
                    priority = newPriority;
                    targetActor = enemyActor;
                }
            }
        }

        if (targetActor == null)
        {
            return false;
        }

        SetAttackTarget(targetActor);
        // The chosen enemy targets this hero back when its own CanAttack allows it.
        if(targetActor.CanAttack(this))
            targetActor.SetAttackTarget(this);
        return true;
    }

    override protected void NextAttack()
    {
        if (CheckTargetAvailable() == true)
        {
            if (IsTargetInAttackRange() && IsTargetInAttackDirection())
            {
                ChangeState(ActorStatus.Attack);
            }
            else
            {
                if (isMelee)
                {
                    // A melee hero refreshes its path toward the target before assaulting.
                    PathfindingCenter.CalculatePath(transform.position, attackTarget.transform.position, pathFindingList);
                }
                ChangeState(ActorStatus.Assault);
            }
        }
        else
        {
            // With no valid target, a melee hero outside GUARD_RANGE returns to its post before
            // searching again.
            if (isMelee && (!InGuardPosition()))
            {
                ChangeState(ActorStatus.AssaultBack);
            }
            else if (LookingForEnemy() == false)
            {
                ChangeState(ActorStatus.Idle);
            }
        }
    }

    override public void ChangeStateToCastSkill(AniType type, int blackTime, float animCD)
    {
        if (IsAlive() == false)
            return;

        // A JiNeng01 skill always restarts the cast, converting blackTime through GetTime and
        // turning on the screen effect. Other skills are ignored while a cast is already in
        // progress.
        if (type == AniType.JiNeng01)
        {
            blackScreenTime = StaticDataCenter.GetTime(blackTime);
            skillAnimType = type;
            skillAnimCD = animCD;
            ChangeState(ActorStatus.CastSkill);
            isSkillCasting = true;
            EffectData effectData = EffectController.PlayEffectRelease(50001, transform.position);
            LevelManagerBattle.instance.CastSkillScreenEffects(this, true);
            LevelManagerBattle.instance.SetCastSkillEffects(effectData.transform);
        }
        else if (curState != ActorStatus.CastSkill)
        {
            skillAnimType = type;
            skillAnimCD = animCD;
            ChangeState(ActorStatus.CastSkill);
        }
    }
    ///===================
    /// 走向敌人的逻辑
    //=========================
    public bool MoveByPathFinding()
    {
        // A stunned hero does not move and reports not arrived.
        if (isDizziness > 0)
        {
            return false;
        }

        // A waypoint is removed once MoveTo reports reaching it. The call still returns false that
        // frame, so arrival after the last waypoint is reported on the next call.
        if (isMelee && pathFindingList.Count > 0)
        {
            LookTo(pathFindingList[0]);
            if (MoveTo(pathFindingList[0]) == true)
            {
                pathFindingList.RemoveAt(0);
            }
            return false;
        }
        return true;
    }

    //=========================
    public override bool CanAttack(ActorAIBase targetActor)
    {
        if (targetActor == null || targetActor.IsAvaliable() == false)
        {
            return false;
        }

        if (IsTargetInAlertRange(targetActor) == false)
        {
            return false;
        }

        if (isMelee && IsTargetInMobileRange(targetActor, towerPos) == false)
        {
            return false;
        }

        // Taunt works as a cap on attackers. With taunt 2 and two attackers already listed, the
        // target is rejected; taunt 0 always rejects.
        if (targetActor.attackerList.Count >= targetActor.actorInfo.taunt)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Returns true only when it moved the hero into Attack or Assault; otherwise it drops the
    /// target.
    /// </summary>
    public bool AttackOrAssault()
    {
        if (IsTargetInAttackRange() && IsTargetInAttackDirection())
        {
            ChangeState(ActorStatus.Attack);
            return true;
        }

        if (IsTargetInAlertRange(attackTarget))
        {
            if (isMelee)
            {
                if (IsTargetInMobileRange(attackTarget, towerPos))
                {
                    // A melee hero assaults only if a path to the target was found; a failed path
                    // falls through to dropping the target.
                    EmPathfindingError result = PathfindingCenter.CalculatePath(transform.position, attackTarget.transform.position, pathFindingList);
                    if (result == EmPathfindingError.Succeed)
                    {
                        ChangeState(ActorStatus.Assault);
                        return true;
                    }
                }
            }
            else
            {
                ChangeState(ActorStatus.Assault);
                return true;
            }
        }

        RemoveAttackTarget();
        return false;
    }
}
