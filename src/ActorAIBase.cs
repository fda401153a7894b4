/*
 * Drives one battle actor as a MonoBehaviour: it loads and tints the character model, runs a
 * per-frame state machine, and resolves attacks, skills, buffs and healing against other actors.
 * Update does nothing until InitAtt sets canUpdate; after that it ticks timers, runs the current
 * state's Update hook, updates skills and buffs, and turns the actor. ChangeState runs the old
 * state's Quit hook, resets the state timer and runs the new state's Enter hook; most of these
 * hooks are empty here and left to subclasses. Melee actors keep mutual links through
 * attackTarget, the target's attackerList and the positioning data lists, and RemoveAttackTarget
 * and RemoveMeleeAttacker undo them. Damage passes through absorb, dodge, armour, parry or crit,
 * and true damage before Hurt, the statistics and the passive triggers.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary> 演员对象的基类 </summary>
public class ActorAIBase : MonoBehaviour
{
    //基本属性
    public ActorInfo actorInfoBackUp; //备份数据
    /// <summary>
    /// Live stats read and changed in combat: Hurt lowers curHp and Cure raises it, clamped to 0
    /// and maxHp. InitData creates an empty one when none is assigned.
    /// </summary>
    public ActorInfo actorInfo; //实际数据
    /// <summary>
    /// Decides the camp: GetOpponentList and GetFriendList pick the enemy or hero list from it, and
    /// ShowDamageNumber hides plain damage numbers for actors with this set.
    /// </summary>
    public bool isCampHero = false; //执行Hero的AI算法
    public bool isNpc = false; //执行Npc的AI算法
    /// <summary>
    /// Boss actors get the boss slider and boss panel info in UpdateHpSlider and SetBossHp in
    /// UpdateHpShow. They also get 1 added to their GetTargetPriority score.
    /// </summary>
    public bool isBoss = false; //执行Boss的AI算法
    public AnimationController actorAnim; //动画播放器
    /// <summary>
    /// Filled by InitActorRenders with every renderer under the actor. SetAlpha, SetGrey and
    /// SetColor skip these arrays while they are null, and Release sets them back to null.
    /// </summary>
    SkinnedMeshRenderer[] skinnedMeshRenders;
    MeshRenderer[] meshRenders;
    protected int actorLevel = 1;

    /// <summary>
    /// Counts down in UpdateTimer and is floored at 0. PrepareNormalAttack and the passive attack
    /// path reset it to actorInfo.attackCd, and IsAttackInCD is true while it stays above 0.
    /// </summary>
    public float attackCdTimer = 0f; //攻击CD
    /// <summary>
    /// Seconds into the Attack state at which UpdateAttack releases the hit. PrepareNormalAttack
    /// clamps it to the animation length, so the hit fires before the state's duration runs out.
    /// </summary>
    public float attackKeyframeTime = 0f; //攻击关键帧
    /// <summary>
    /// Stops a second hit in the same swing. It is set false when a swing starts, and true once
    /// PlayAttackEffect runs or an OnAttack passive replaces the swing.
    /// </summary>
    public bool attackCasted = false; //攻击是否已经发出
    /// <summary>
    /// Index of the swing PrepareNormalAttack will play next, cycling through 0, 1 and 2 as far as
    /// keyTime2 and keyTime3 allow. EnterAttack resets it to 0 unless the actor comes from Attack
    /// or AttackIdle.
    /// </summary>
    public int attackIndex = 0; //当前在第几段攻击中
    /// <summary>
    /// Keyframe time for each swing. A keyTime2 or keyTime3 of 0 or less switches that swing off,
    /// which shortens the combo.
    /// </summary>
    protected float keyTime1; //攻击1的关键帧点
    protected float keyTime2; //攻击2的关键帧点
    protected float keyTime3; //攻击3的关键帧点
    protected int attackEffect1 = 0; //攻击1的特效
    protected int attackEffect2 = 0; //攻击2的特效
    protected int attackEffect3 = 0; //攻击3的特效
    protected int soundAttack = 0; //攻击音效
    /// <summary>
    /// For melee actors, SetAttackTarget also registers this actor in the target's attackerList.
    /// Clear it with RemoveAttackTarget rather than by assigning null, so those links are undone.
    /// </summary>
    public ActorAIBase attackTarget = null; //正在攻击的目标
    /// <summary>
    /// Only melee branches add to this list, so it holds melee actors. CanAttack refuses new melee
    /// attackers once its Count reaches actorInfo.taunt.
    /// </summary>
    public List<ActorAIBase> attackerList = new List<ActorAIBase>(); //正在攻击我的攻击者列表
    /// <summary>
    /// Only melee attackers check this, in CanAttack. InitData sets it back to true.
    /// </summary>
    public bool isMeleeCanLock; //是否能锁定近战

    /// <summary>
    /// Per-actor buffs. They are updated each frame in Update and cleared in Clear, and the damage
    /// and cure paths consult them for absorbed hits, modifiers and counter-attacks.
    /// </summary>
    public BuffManager buffManager = new BuffManager(); //buff管理器
    /// <summary>
    /// Set only when a hit gets past the absorb and dodge checks in CalculateAttackDamage, or past
    /// the absorb check in CalculateSkillDamage. Clear resets it to null.
    /// </summary>
    public ActorAIBase lastAttackFrom = null; //记录上个攻击来源

    //AI行为
    protected ActorStatus curState; //当前状态
    /// <summary>
    /// ChangeState sets this before any hook runs, so Enter hooks can see which state they came
    /// from, as EnterAttack does.
    /// </summary>
    protected ActorStatus preState; //上个状态
    /// <summary>
    /// ChangeState resets this to 0 between the Quit and Enter hooks, and UpdateTimer grows it each
    /// frame. Update hooks compare it with stateDuration.
    /// </summary>
    protected float stateTimer = 0f; //状态运行的时间
    protected float stateDuration = 0; //状态需要运行的时间
    /// <summary>
    /// InitAtt sets this to Time.time except when the actor is being reborn, so a revived actor
    /// keeps its first birth time.
    /// </summary>
    protected float birthTime = 0; //出生时间
    /// <summary>
    /// InitAtt and Clear both set this back to false.
    /// </summary>
    public bool isReborn = false; //是否已经复活，复活后重新初始化位置等属性

    //技能相关
    public int attackEffects = 0; //当前攻击时应该释放的效果
    /// <summary>
    /// Projectile spawned by PlayAttackEffect. When one exists the damage is left to it; when it is
    /// null the hit is applied immediately.
    /// </summary>
    public EffectData attackBullet; //释放技能时的子弹
    /// <summary>
    /// UpdateSkill finds this lazily with GetComponent. EnterAttack and the damage paths call into
    /// it without a null check.
    /// </summary>
    public SkillAIBase skillAI = null; //技能管理器
    /// <summary>
    /// IsResourceLoaded compares this with effectLoadedList.Count. The base InitEffect never raises
    /// it, and UnloadEffect resets it to 0.
    /// </summary>
    public int effectToLoad = 0; //待加载的特效数量
    public List<string> effectLoadedList = new List<string>(); //已经加载的特效名字列表
    /// <summary>
    /// UnloadEffect releases the names in effectLoadedList only while this is true, and
    /// IsResourceLoaded also requires it.
    /// </summary>
    public bool isEffectInited = false; //特效已经加载完毕
    public bool isInited = false; //资源已经加载完毕
    /// <summary>
    /// Gate for Update. InitAtt sets it, Release and WinLose clear it, and InitAtt leaves it false
    /// while a skill screen effect is playing.
    /// </summary>
    public bool canUpdate = false; //可以开始更新ai
    /// <summary>
    /// Looked up once and shared by all actors. SetInvisible moves the actor's objects onto this
    /// layer, and when visibility returns moves only these objects to enemyLayer.
    /// </summary>
    private static int invisibleLayer = LayerMask.NameToLayer("Invisible"); //不可点击的layer
    private static int enemyLayer = LayerMask.NameToLayer("Enemy"); //敌人的layer

    /// <summary>
    /// Remaining seconds of stun. BeDizziness sets it, UpdateTimer counts it down while it is
    /// positive, and CannotCastSkill and UpdateDizziness test it against 0.
    /// </summary>
    public float isDizziness = 0; //眩晕时间
    /// <summary>
    /// Remaining seconds of silence. BeSilence sets it and UpdateTimer counts it down while it is
    /// positive. Any positive value makes CannotCastSkill true.
    /// </summary>
    public float isSilence = 0; //沉默时间
    /// <summary>
    /// Remaining seconds of being untargetable. While it is above 0, IsAvaliable is false, skills
    /// are blocked and the HP slider is hidden.
    /// </summary>
    public float isInvisible = 0; //不可攻击时间
    /// <summary>
    /// InitActorRenders applies this tint when resChange is 1.
    /// </summary>
    private static Color COLOR_CHANGE_1 = new Color(0.05f, 0.05f, 0.5f);

    protected GameObject resObject; //角色模型对象
    /// <summary>
    /// InitAtt uses this as the Y of damageTipOffset, and it is passed to the HP sliders.
    /// </summary>
    public float actorHeight; //角色模型的头顶高度
    /// <summary>
    /// CreateShadow scales the shadow to twice this value on every axis.
    /// </summary>
    public float actorSize; //角色阴影大小
    /// <summary>
    /// Entry this actor places in a target's dataList. RemoveAttackTarget removes it from the old
    /// target's list; for melee actors it also removes the target's entry from this actor's list.
    /// </summary>
    protected PositioningData posingData; //角色站位父节点到当前点的数据
    /// <summary>
    /// OnDrawGizmos draws these points when the list is not empty.
    /// </summary>
    public PositioningDataList dataList = new PositioningDataList(); //角色所有的站位点

    /// <summary>
    /// Offset added to the actor position for floating numbers and the energy ball. InitAtt sets it
    /// to (0, actorHeight, 0).
    /// </summary>
    public Vector3 damageTipOffset = new Vector3(0, 0, 0); //飘字位置修正
    protected GameObject shadow; //阴影贴图对象
    /// <summary>
    /// Fixed world Y that UpdateState gives the shadow each frame, while X and Z follow the foot
    /// point.
    /// </summary>
    protected int shadowY; //阴影贴图的固有Y
    /// <summary>
    /// FaceToAngle and FaceToCamera set this. Any ChangeState clears it, and so does
    /// UpdateTurnActor once the rotation matches turnActorAngle.
    /// </summary>
    protected bool turnActor = false; //是否需要自己转身
    protected float turnActorAngle; //自己转身需要的角度
    /// <summary>
    /// Asset bundle name of the model. A non-empty value with no resObject means a load is already
    /// pending, so LoadActorAsset does not start a second one.
    /// </summary>
    public string resName;
    /// <summary>
    /// LoadActorAsset reads this from the resource table. When it is 1, InitActorRenders applies
    /// grey 2 and the COLOR_CHANGE_1 tint and hides the weapon particles.
    /// </summary>
    public int resChange = 0;
    /// <summary>
    /// InstanceObject gives the instantiated model this uniform scale.
    /// </summary>
    protected float modelScale = 1.0f; //缩放比例

    /// <summary>
    /// Scratch vector shared by all actors. Only UpdateState uses it, to place the shadow.
    /// </summary>
    private static Vector3 tempPos = Vector3.zero; //计算时使用的临时变量
    /// <summary>
    /// GetPointAttack caches this on its first call, from whichever of transWeapon or transShou is
    /// already cached, otherwise from the actor's own transform.
    /// </summary>
    protected Transform transAttack; //获取攻击点的transform
    /// <summary>
    /// GetPointHurt caches this separately from transDu, although both search for the same PointDu
    /// component.
    /// </summary>
    protected Transform transHurt; //获取被击中点的transform
    /// <summary>
    /// GetPoint fills these caches lazily. Each one falls back to the actor's own transform when
    /// its marker component is missing, and transWeapon falls back to the hand point.
    /// </summary>
    protected Transform transTou; //获取头部结点的transform
    protected Transform transShou; //获取手部结点的transform
    protected Transform transDu; //获取腹部结点的transform
    protected Transform transJiao; //获取脚底结点的transform
    protected Transform transWeapon; //获取武器结点的transform

    public float skillAnimCD = 0; //技能释放的动作间隔
    /// <summary>
    /// SetType sets this and derives isMelee and attackProperty from it.
    /// </summary>
    public ActorType attackType;
    public int targetType; //攻击目标： 0无 1近战 2远程 3全部
    public bool isMelee;
    /// <summary>
    /// Damage type of normal attacks. It is passed to the target's CalculateModifiedDamage to
    /// choose between armour and magic resistance.
    /// </summary>
    public AttackProperty attackProperty = AttackProperty.Physical;
    /// <summary>
    /// Animation that EnterCastSkill plays; its length becomes the CastSkill state duration.
    /// </summary>
    public AniType skillAnimType = AniType.None;

    /// <summary>
    /// Running luck counters for IsProbability, one each for dodge, parry and crit, so rolls for
    /// one stat do not shift another stat's streak.
    /// </summary>
    public int dodgeLuck = 0; //躲闪开心概率
    public int parryLuck = 0; //格挡幸运概率
    public int critLuck = 0; //暴击幸运概率

    /// <summary>
    /// Statistics object that the Report methods update. They skip counting while it is null.
    /// </summary>
    public WarReportActor report = null; //统计数据对象
    /// <summary>
    /// Shared by every Report method, so the missing-report error is logged once per actor rather
    /// than once per event.
    /// </summary>
    public bool reportIsNull = true;  //是否已经报了错

    /// <summary> 释放事件 </summary>
    public virtual void Release()
    {
        // The flags go off first, so Update stops and IsAvaliable turns false before links and
        // assets are torn down.
        isInited = false;
        canUpdate = false;

        // Clear detaches attack links, buffs and invisibility while the model and renderers still
        // exist.
        Clear();

        meshRenders = null;
        skinnedMeshRenders = null;

        // Effect and model references are released last.
        UnloadActorAsset();
    }

    /// <summary> 清除事件 </summary>
    public virtual void Clear()
    {
        isReborn = false;

        // The actor drops its own target first, then makes every melee attacker drop it, so no
        // other actor keeps pointing here.
        RemoveAttackTarget();
        RemoveMeleeAttacker();

        buffManager.ClearBuff();

        // Layers are reset only while the untargetable timer is still running, which avoids
        // walking the hierarchy for visible actors.
        if (isInvisible > 0)
        {
            SetInvisible(false);
        }

        lastAttackFrom = null;
    }

    /// <summary> 设置当前角色是否隐身 </summary>
    /// <param name="invisible">是 或 否</param>
    /// <param name="dur">持续时间</param>
    public void SetInvisible(bool invisible, float dur = 10)
    {
        // A true call starts the countdown that UpdateTimer applies; a false call sets it to 0 at
        // once.
        isInvisible = invisible ? dur : 0; //死亡状态持续进入忽略操作，10秒不会过期

        //所有角色和子的layer都变成InvisibleActor
        Transform[] trans = gameObject.GetComponentsInChildren<Transform>();
        for (int i = 0; i < trans.Length; i++)
        {
            if (invisible)
            {
                trans[i].gameObject.layer = invisibleLayer;
            }
            else if (trans[i].gameObject.layer == invisibleLayer)
            {
                // Only objects still on the invisible layer move to the enemy layer; children on
                // any other layer keep theirs.
                trans[i].gameObject.layer = enemyLayer;
            }
        }
    }

    /// <summary> 初始化数据 </summary>
    protected virtual void InitData(int actorId = 0)
    {
        // An AnimationController anywhere under the actor is used first; one is added to the root
        // only when none is found, so actorAnim is set after this.
        if (this.actorAnim == null)
        {
            this.actorAnim = this.GetComponentInChildren<AnimationController>();
        }
        if (this.actorAnim == null)
        {
            this.actorAnim = this.gameObject.AddComponent<AnimationController>();
        }
        // Missing info objects are created empty, and existing ones keep their values.
        if (this.actorInfoBackUp == null)
        {
            this.actorInfoBackUp = new ActorInfo();
        }
        if (this.actorInfo == null)
        {
            this.actorInfo = new ActorInfo();
        }

        // Only this actor's fields are reset. The attackers' own attackTarget fields and
        // positioning entries are not touched here.
        attackTarget = null;
        attackerList.Clear();

        attackCdTimer = 0; //攻击CD时间清0
        stateDuration = 0; //清0
        stateTimer = 0; //清0
        isMeleeCanLock = true; //可以被锁定

    }

    /// <summary> 尝试读取角色模型 </summary>
    /// <param name="assetID">角色模型资源编号</param>
    protected bool LoadActorAsset(int assetID)
    {
        // A model kept from before is reactivated and its attributes reinitialised at once. This
        // is the only path that returns true, meaning the actor is ready now.
        if (resObject != null)
        {
            if (!resObject.activeSelf)
            {
                resObject.SetActive(true);
            }
            InitAtt();
            return true;
        }

        // A load starts only for a positive asset id when no name is set yet. A set name without a
        // model means a load is pending; then, as for ids of 0 or less, nothing happens and false
        // is returned.
        if (assetID > 0 && string.IsNullOrEmpty(resName))
        {
            resName = InstanceMarkManager.GetAssetBundleNameByResourseId(assetID);
            resChange = InstanceMarkManager.GetModelChangeByResourseId(assetID);

            // If the id has no bundle name, the actor is initialised without a model.
            if (string.IsNullOrEmpty(resName))
            {
                InitAtt();
            }
            else
            {
                // Effects are requested before the model. InstanceActor is the loader's callback
                // and finishes the initialisation.
                InitEffect();
                AssetBundleLoader.GetInstance().LoadAsset(resName, InstanceActor);
            }
        }
        // False covers a started asynchronous load, the model-less case that already ran InitAtt,
        // and the case where nothing happened, so the return value alone does not tell whether
        // InitAtt ran.
        return false;
    }

    /// <summary> 卸载角色模型 </summary>
    public void UnloadActorAsset()
    {
        UnloadEffect();

        // The reference count is released only when a model was instantiated. resName is cleared
        // either way, so a later LoadActorAsset can request the asset again.
        if (resObject != null)
        {
            AssetBundleLoader.GetInstance().RemoveAssetRefCount(resName, true);
        }
        resObject = null;
        resName = null;
    }

    /// <summary> 隐藏角色渲染对象 </summary>
    protected void HideActorObject()
    {
        // This deactivates the objects rather than destroying them, so LoadActorAsset can
        // reactivate the same model later.
        if (resObject != null)
        {
            resObject.SetActive(false);
        }
        if (shadow != null)
        {
            shadow.SetActive(false);
        }
    }

    /// <summary> 实例化角色对象 </summary>
    /// <param name="assetName">资源名称</param>
    protected void InstanceActor(string assetName)
    {
        // Stores the name the loader hands back, which may be null.
        resName = assetName;
        // A null name means no asset was delivered. The actor still gets InitAtt, so it can start
        // updating without a model.
        if (assetName == null)
        {
            InitAtt();
            return;
        }

        // If the asset is missing from the loader's dictionary, InstanceObject logs an error and
        // nothing further runs here, so isInited stays false.
        if (InstanceObject(assetName))
        {
            // Renderers are gathered before InitAtt, because the SetAlpha(1) call inside InitAtt
            // writes to them.
            InitActorRenders();
            InitAtt();
            AssetBundleLoader.CheckIfInLoading_GC();
        }
    }

    /// <summary> 加载所有技能的特效 </summary>
    protected virtual void InitEffect()
    {
        // The base class loads nothing, so it only marks effects as initialised and leaves
        // effectToLoad at 0.
        isEffectInited = true;
        return;
    }

    /// <summary> 卸载所有的特效 </summary>
    protected void UnloadEffect()
    {
        if (isEffectInited == false)
        {
            return;
        }
        // Each reported effect name releases one reference, matching the names added through
        // EffectLoaded.
        for (int i = 0; i < effectLoadedList.Count; i++)
        {
            AssetBundleLoader.GetInstance().RemoveAssetRefCount(effectLoadedList[i], true);
        }
        effectToLoad = 0;
        effectLoadedList.Clear();
        isEffectInited = false;
    }

    /// <summary> 制定特效已经加载完毕 </summary>
    /// <param name="assetName">特效资源名称</param>
    public void EffectLoaded(string assetName)
    {
        // Null or empty names are ignored and do not count towards IsResourceLoaded. A repeated
        // name is added and counted again.
        if (string.IsNullOrEmpty(assetName))
        {
            return;
        }
        effectLoadedList.Add(assetName);
    }

    /// <summary> 判断角色资源是否加载完毕 </summary>
    /// <returns></returns>
    public bool IsResourceLoaded()
    {
        // The actor is ready only when effects are initialised, the model exists and every
        // expected effect has reported in. With the base InitEffect both counts are 0.
        if (isEffectInited == false)
        {
            return false;
        }
        if (resObject == null)
        {
            return false;
        }
        if (effectToLoad != effectLoadedList.Count)
        {
            return false;
        }
        return true;
    }

    /// <summary> 实例化模型 </summary>
    /// <param name="assetName">名称</param>
    /// <returns></returns>
    private bool InstanceObject(string assetName)
    {
        // The asset is looked up in the loader's shared dictionary; nothing is loaded here.
        if (AssetBundleLoader.assets.ContainsKey(assetName))
        {
            Object assetObject = AssetBundleLoader.assets[assetName];
            // The copy starts at the actor's position and rotation, then is parented to the actor
            // and scaled by modelScale on all axes.
            resObject = Instantiate(assetObject, transform.position, transform.rotation) as GameObject;
            resObject.transform.parent = transform;
            resObject.transform.localScale = new Vector3(modelScale, modelScale, modelScale);
            return true;
        }
        else
        {
            Debug.LogError(gameObject.name + " assets not ContainsKey " + assetName);
            return false;
        }
    }

    /// <summary> 初始化角色渲染器 </summary>
    protected void InitActorRenders()
    {
        // Collects renderers anywhere under the actor, including the new model and any shadow that
        // already exists.
        skinnedMeshRenders = gameObject.GetComponentsInChildren<SkinnedMeshRenderer>();
        meshRenders = gameObject.GetComponentsInChildren<MeshRenderer>();

        SetAlpha(1);
        // With resChange 1, grey mode is 2, the tint is COLOR_CHANGE_1 and the first particle
        // system under the weapon point is hidden. Any other value gets grey 0 and a black tint.
        if (resChange == 1)
        {
            SetGrey(2);
            SetColor(COLOR_CHANGE_1);

            // GetPoint falls back to the hand point or the actor's transform, so transWeapon is
            // set before the particle lookup below.
            GetPoint(EffectPoint.Weapon);
            ParticleSystem effect = transWeapon.GetComponentInChildren<ParticleSystem>();
            if (effect != null)
            {
                effect.gameObject.SetActive(false);
            }
        }
        else
        {
            SetGrey(0);
            SetColor(Color.black);
        }
        return;
    }

    /// <summary> 设置Alpha </summary>
    public void SetAlpha(float a)
    {
        // Renderer.material gives each renderer its own material instance, so the change affects
        // only this actor. Null arrays, before InitActorRenders or after Release, are skipped.
        if (skinnedMeshRenders != null)
        {
            foreach (SkinnedMeshRenderer sm in skinnedMeshRenders)
            {
                sm.material.SetFloat("_Alpha", a);
            }
        }

        if (meshRenders != null)
        {
            foreach (MeshRenderer mr in meshRenders)
            {
                mr.material.SetFloat("_Alpha", a);
            }
        }
    }

    /// <summary> 设置Grey </summary>
    public void SetGrey(float grey)
    {
        // Same pattern as SetAlpha, applied to the _IsGray float; this file uses the values 0 and
        // 2.
        if (skinnedMeshRenders != null)
        {
            foreach (SkinnedMeshRenderer sm in skinnedMeshRenders)
            {
                sm.material.SetFloat("_IsGray", grey);
            }
        }

        if (meshRenders != null)
        {
            foreach (MeshRenderer mr in meshRenders)
            {

                mr.material.SetFloat("_IsGray", grey);
            }
        }
    }

    /// <summary> 设置Color </summary>
    public void SetColor(Color c)
    {
        // Same pattern as SetAlpha, applied to the _TintColor colour.
        if (skinnedMeshRenders != null)
        {
            foreach (SkinnedMeshRenderer sm in skinnedMeshRenders)
            {
                sm.material.SetColor("_TintColor", c);
            }
        }

        if (meshRenders != null)
        {
            foreach (MeshRenderer mr in meshRenders)
            {
                mr.material.SetColor("_TintColor", c);
            }
        }
    }

    /// <summary> 创建影子 </summary>
    /// <param name="horizonY">投影绝对Y值</param>
    public void CreateShadow(int horizonY = 0)
    {
        // A shadow made earlier is only reactivated. horizonY is ignored on this path, so the
        // height from the first call stays.
        if (shadow != null)
        {
            shadow.SetActive(true);
            return;
        }

        // Loaded from a Resources folder. If the prefab is missing, no shadow is made and
        // UpdateState skips positioning it.
        GameObject prefab = Resources.Load("SmallShadow") as GameObject;
        if (null != prefab)
        {
            GameObject go = (GameObject)Instantiate(prefab);
            go.transform.parent = gameObject.transform;
            // For example, an actorSize of 0.5 gives a scale of (1, 1, 1).
            go.transform.localScale = Vector3.one * actorSize * 2;
            go.transform.localPosition = Vector3.zero;
            shadow = go;
            shadow.layer = gameObject.layer;
            shadowY = horizonY;
            // Caches the foot point, which UpdateState needs before it will move the shadow.
            GetPoint(EffectPoint.Jiao);
        }
    }

    /// <summary> 初始化角色属性 </summary>
    protected virtual void InitAtt()
    {
        // A reborn actor keeps its old birthTime. isReborn is cleared at the end, so the next init
        // counts as a new birth.
        if (isReborn == false)
        {
            birthTime = Time.time;
        }

        damageTipOffset.x = 0;
        damageTipOffset.y = actorHeight;
        damageTipOffset.z = 0;
        SetAlpha(1);
        // While a skill screen effect is active, the actor's animation is frozen at speed 0 and
        // Update stays off.
        if (LevelManagerBattle.inCastSkillScreenEffect)
        {
            actorAnim.ChangeCurAniSpeed(0);
            canUpdate = false;
        }
        else
        {
            canUpdate = true;
        }

        isInited = true;
        isReborn = false;
    }

    /// <summary> 获取角色特效点 </summary>
    /// <param name="pointType">点类型</param>
    /// <returns></returns>
    public Transform GetPoint(EffectPoint pointType)
    {
        // Each case searches the children once and caches the result. A fallback to the actor's
        // own transform is cached too, so a marker added later is not found.
        switch (pointType)
        {
            case EffectPoint.Tou:
                if (transTou == null)
                {
                    PointTou getPoint = GetComponentInChildren<PointTou>();
                    if (getPoint != null)
                    {
                        transTou = getPoint.transform;
                    }
                    else
                    {
                        transTou = transform;
                    }
                }
                return transTou;
            case EffectPoint.Shou:
                if (transShou == null)
                {
                    PointShou getPoint = GetComponentInChildren<PointShou>();
                    if (getPoint != null)
                    {
                        transShou = getPoint.transform;
                    }
                    else
                    {
                        transShou = transform;
                    }
                }
                return transShou;
            case EffectPoint.Du:
                if (transDu == null)
                {
                    PointDu getPoint = GetComponentInChildren<PointDu>();
                    if (getPoint != null)
                    {
                        transDu = getPoint.transform;
                    }
                    else
                    {
                        transDu = transform;
                    }
                }
                return transDu;
            case EffectPoint.Jiao:
            // Jiao and JiaoG share one cache.
            case EffectPoint.JiaoG:
                if (transJiao == null)
                {
                    PointJiao getPoint = GetComponentInChildren<PointJiao>();
                    if (getPoint != null)
                    {
                        transJiao = getPoint.transform;
                    }
                    else
                    {
                        transJiao = transform;
                    }
                }
                return transJiao;
            case EffectPoint.Weapon:
                if (transWeapon == null)
                {
                    WeaponPoint getPoint = GetComponentInChildren<WeaponPoint>();
                    if (getPoint != null)
                    {
                        transWeapon = getPoint.transform;
                    }
                    else
                    {
                        // Weapon falls back to the hand point, which may itself fall back to the
                        // actor's transform.
                        transWeapon = GetPoint(EffectPoint.Shou);
                    }
                }
                return transWeapon;
            default:
                // Other point types use the actor's root transform without caching.
                return transform;
        }
    }

    /// <summary> 获取被击点 </summary>
    /// <returns></returns>
    public Transform GetPointHurt()
    {
        // Uses the same PointDu marker as GetPoint(Du), but keeps its own cache.
        if (transHurt == null)
        {
            PointDu getPoint = GetComponentInChildren<PointDu>();
            if (getPoint != null)
            {
                transHurt = getPoint.transform;
            }
            else
            {
                transHurt = transform;
            }
        }
        return transHurt;
    }

    /// <summary> 获取攻击点 </summary>
    /// <returns></returns>
    public Transform GetPointAttack()
    {
        // This does not search the children; it reuses whatever GetPoint has cached so far.
        // Calling it before GetPoint(Weapon) or GetPoint(Shou) caches the root transform for good.
        if (transAttack == null)
        {
            if (transWeapon != null)
            {
                transAttack = transWeapon;
            }
            else if (transShou != null)
            {
                transAttack = transShou;
            }
            else
            {
                transAttack = transform;
            }
        }
        return transAttack;
    }

    /// <summary>
    /// Editor view: the positioning points when there are any, then a yellow sphere for the warning
    /// radius, a red one for attack range and a green one for the collider radius.
    /// </summary>
    void OnDrawGizmos()
    {
        if (dataList.dataList.Count != 0)
        {
            PathfindingCenter.DrawPosingList(dataList, transform.position);
        }

        MUtils.DrawRound(transform.position, actorInfo.colliderRadius);

        Gizmos.color = Color.yellow;
        Gizmos.DrawWireSphere(transform.position, actorInfo.warning);
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(transform.position, actorInfo.range);
        Gizmos.color = Color.green;
        Gizmos.DrawWireSphere(transform.position, actorInfo.colliderRadius);
    }

    // ---------- ai逻辑 ----------

    /// <summary> 角色更新 </summary>
    protected virtual void Update()
    {
        // Nothing runs until InitAtt sets canUpdate, and WinLose or Release stop it again.
        if (canUpdate == false)
        {
            return;
        }

        // Timers tick before the state update, so Update hooks see this frame's stateTimer and
        // cooldowns.
        UpdateTimer();
        UpdateState();
        UpdateSkill();
        if (buffManager != null)
        {
            buffManager.UpdateBuffEffect();
        }
        UpdateTurnActor();
    }

    /// <summary> 更新技能状态 </summary>
    protected void UpdateSkill()
    {
        // The SkillAIBase component is looked up every frame until one is found, then cached.
        if (skillAI == null)
        {
            skillAI = gameObject.GetComponent<SkillAIBase>();
        }
        if (skillAI != null)
        {
            skillAI.UpdateSkill();

            // The low-HP passive check runs only while the actor is IsAvaliable: initialised,
            // targetable and alive.
            if (IsAvaliable())
            {
                skillAI.CheckAndPlayPassiveTigger(SkillTriggerConditions.OnSomeOneHpNotEnough);
            }
        }
    }

    /// <summary> 更新计时器 </summary>
    protected virtual void UpdateTimer()
    {
        // Status countdowns tick only while positive and can stop slightly below 0; for example,
        // 0.01 minus a 0.016 frame gives -0.006. Every check compares against 0, so that still
        // reads as expired.
        stateTimer += Time.deltaTime;
        attackCdTimer -= Time.deltaTime;
        if (attackCdTimer < 0)
        {
            attackCdTimer = 0;
        }
        if (isSilence > 0)
        {
            isSilence -= Time.deltaTime;
        }
        if (isDizziness > 0)
        {
            isDizziness -= Time.deltaTime;
        }
        if (isInvisible > 0)
        {
            isInvisible -= Time.deltaTime;
        }
    }

    /// <summary> 更新每种状态 </summary>
    protected void UpdateState()
    {
        // Runs the current state's Update hook. A hook may call ChangeState, and the new state's
        // Update hook first runs on the next frame.
        switch (curState)
        {
            case ActorStatus.Born: UpdateBorn(); break;

            case ActorStatus.Idle: UpdateIdle(); break;
            case ActorStatus.Move: UpdateMove(); break;
            case ActorStatus.MovePos: UpdateMovePos(); break;
            case ActorStatus.Assault: UpdateAssault(); break;
            case ActorStatus.AssaultBack: UpdateAssaultBack(); break;

            case ActorStatus.Attack: UpdateAttack(); break;
            case ActorStatus.AttackIdle: UpdateAttackIdle(); break;

            case ActorStatus.Die: UpdateDie(); break;
            case ActorStatus.Grave: UpdateGrave(); break;
            case ActorStatus.Disappear: UpdateDisappear(); break;
            case ActorStatus.Reborn: UpdateReborn(); break;

            case ActorStatus.CastSkill: UpdateCastSkill(); break;
            case ActorStatus.Dizziness: UpdateDizziness(); break;

            case ActorStatus.Win: UpdateWin(); break;
            case ActorStatus.WinIdle: UpdateWinIdle(); break;
            case ActorStatus.Lose: UpdateLose(); break;
            case ActorStatus.LoseIdle: UpdateLoseIdle(); break;
            case ActorStatus.ReachEnd: UpdateReachEnd(); break;

            case ActorStatus.BeHurt: UpdateBeHurt(); break;

            case ActorStatus.TriggerReady: UpdateTriggerReady(); break;
            case ActorStatus.TriggerCast: UpdateTriggerCast(); break;
            case ActorStatus.TriggerCD: UpdateTriggerCD(); break;

        }

        // After the hook runs, the shadow follows the foot point in X and Z but stays at shadowY.
        if (shadow != null && transJiao != null)
        {
            tempPos = transJiao.position;
            tempPos.y = shadowY;
            shadow.transform.position = tempPos;
        }
    }

    /// <summary> 面向特定角度 </summary>
    /// <param name="angle">需要转向</param>
    public void FaceToAngle(float angle)
    {
        // Only records the request. UpdateTurnActor turns the actor gradually, and the next
        // ChangeState cancels the turn.
        turnActor = true;
        turnActorAngle = angle;
    }

    /// <summary> 是否面向摄像机 </summary>
    /// <returns></returns>
    public bool FaceToCamera()
    {
        // Accepted only in Idle, with a target of -180 degrees around the up axis. In other states
        // it returns false without turning.
        if (curState == ActorStatus.Idle)
        {
            turnActor = true;
            turnActorAngle = -180;
            return true;
        }
        return false;
    }

    /// <summary> 更新角色强制转身程序 </summary>
    public void UpdateTurnActor()
    {
        if (turnActor)
        {
            // LookTo turns by at most angularVelocity times deltaTime per frame, and the request
            // ends once the rotation matches.
            if (LookTo(turnActorAngle))
            {
                turnActor = false;
            }
        }
    }

    /// <summary> 判断是否释放技能状态 </summary>
    /// <returns></returns>
    public bool IsInCastSkillState()
    {
        return curState == ActorStatus.CastSkill;
    }

    /// <summary> 改变角色状态 </summary>
    /// <param name="newState">新状态</param>
    public void ChangeState(ActorStatus newState)
    {
        TDDebug.LogAI(name + " [" + curState + "] -> [" + newState + "]", DebugLevel.Detail);
        // curState changes before the Quit hook runs, so Quit hooks already see the new state,
        // while Enter hooks find the old state in preState.
        preState = curState;
        curState = newState;
        // Changing to the same state still runs both its Quit and Enter hooks and resets
        // stateTimer.
        switch (preState)
        {
            case ActorStatus.Born: QuitBorn(); break;

            case ActorStatus.Idle: QuitIdle(); break;
            case ActorStatus.Move: QuitMove(); break;
            case ActorStatus.MovePos: QuitMovePos(); break;
            case ActorStatus.Assault: QuitAssault(); break;
            case ActorStatus.AssaultBack: QuitAssaultBack(); break;

            case ActorStatus.Attack: QuitAttack(); break;
            case ActorStatus.AttackIdle: QuitAttackIdle(); break;

            case ActorStatus.Die: QuitDie(); break;
            case ActorStatus.Grave: QuitGrave(); break;
            case ActorStatus.Disappear: QuitDisappear(); break;
            case ActorStatus.Reborn: QuitReborn(); break;

            case ActorStatus.CastSkill: QuitCastSkill(); break;
            case ActorStatus.Dizziness: QuitDizziness(); break;

            case ActorStatus.Win: QuitWin(); break;
            case ActorStatus.WinIdle: QuitWinIdle(); break;
            case ActorStatus.Lose: QuitLose(); break;
            case ActorStatus.LoseIdle: QuitLoseIdle(); break;
            case ActorStatus.ReachEnd: QuitReachEnd(); break;

            case ActorStatus.BeHurt: QuitBeHurt(); break;

            case ActorStatus.TriggerReady: QuitTriggerReady(); break;
            case ActorStatus.TriggerCast: QuitTriggerCast(); break;
            case ActorStatus.TriggerCD: QuitTriggerCD(); break;

        }

        // Reset between Quit and Enter, so a duration set by an Enter hook is measured from this
        // moment; any pending turn is dropped.
        turnActor = false;
        stateTimer = 0;

        switch (curState)
        {
            case ActorStatus.Born: EnterBorn(); break;

            case ActorStatus.Idle: EnterIdle(); break;
            case ActorStatus.Move: EnterMove(); break;
            case ActorStatus.MovePos: EnterMovePos(); break;
            case ActorStatus.Assault: EnterAssault(); break;
            case ActorStatus.AssaultBack: EnterAssaultBack(); break;

            case ActorStatus.Attack: EnterAttack(); break;
            case ActorStatus.AttackIdle: EnterAttackIdle(); break;

            case ActorStatus.Die: EnterDie(); break;
            case ActorStatus.Grave: EnterGrave(); break;
            case ActorStatus.Disappear: EnterDisappear(); break;
            case ActorStatus.Reborn: EnterReborn(); break;

            case ActorStatus.CastSkill: EnterCastSkill(); break;
            case ActorStatus.Dizziness: EnterDizziness(); break;

            case ActorStatus.Win: EnterWin(); break;
            case ActorStatus.WinIdle: EnterWinIdle(); break;
            case ActorStatus.Lose: EnterLose(); break;
            case ActorStatus.LoseIdle: EnterLoseIdle(); break;
            case ActorStatus.ReachEnd: EnterReachEnd(); break;

            case ActorStatus.BeHurt: EnterBeHurt(); break;

            case ActorStatus.TriggerReady: EnterTriggerReady(); break;
            case ActorStatus.TriggerCast: EnterTriggerCast(); break;
            case ActorStatus.TriggerCD: EnterTriggerCD(); break;
        }
    }

    // 被动技能就绪状态
    protected virtual void EnterTriggerReady() { }
    protected virtual void UpdateTriggerReady() { }
    protected virtual void QuitTriggerReady() { }

    // 触发被动技能状态
    protected virtual void EnterTriggerCast() { }
    protected virtual void UpdateTriggerCast() { }
    protected virtual void QuitTriggerCast() { }

    // 检测被动技能间隔
    protected virtual void EnterTriggerCD() { }
    protected virtual void UpdateTriggerCD() { }
    protected virtual void QuitTriggerCD() { }

    // 出现状态
    protected virtual void EnterBorn() { }
    protected virtual void UpdateBorn() { }
    protected virtual void QuitBorn() { }

    // 待机状态
    protected virtual void EnterIdle() { }
    protected virtual void UpdateIdle() { }
    protected virtual void QuitIdle() { }

    // 移动状态
    protected virtual void EnterMove() { }
    protected virtual void UpdateMove() { }
    protected virtual void QuitMove() { }

    // 移动状态
    protected virtual void EnterMovePos() { }
    protected virtual void UpdateMovePos() { }
    protected virtual void QuitMovePos() { }

    // 冲锋状态
    protected virtual void EnterAssault() { }
    protected virtual void UpdateAssault() { }
    protected virtual void QuitAssault() { }

    // 返回状态
    protected virtual void EnterAssaultBack() { }
    protected virtual void UpdateAssaultBack() { }
    protected virtual void QuitAssaultBack() { }

    // 攻击状态
    protected virtual void EnterAttack()
    {
        // A fresh attack sequence starts at the first swing. Coming back from Attack or AttackIdle
        // keeps the combo position.
        if (preState != ActorStatus.Attack && preState != ActorStatus.AttackIdle)
        {
            attackIndex = 0;
        }

        // If an OnAttack passive fires, it replaces this swing and the cooldown restarts. No
        // normal attack is prepared, and attackCasted is only set if the actor is still in Attack.
        if (skillAI.CheckAndPlayPassiveTigger(SkillTriggerConditions.OnAttack))
        {
            attackCdTimer = actorInfo.attackCd;
            // The passive may have changed the state; if so, this swing setup is skipped.
            if (curState == ActorStatus.Attack)
            {
                stateDuration = actorAnim.PlayAniInTime(AniType.GongJi01, actorInfo.attackCd);
                attackEffects = 0; //被动动作没有特效
                attackCasted = true; //被动动作发生了就不用攻击了
            }
        }
        else
        {
            PrepareNormalAttack();
        }
    }

    /// <summary> 准备普通攻击 </summary>
    protected void PrepareNormalAttack()
    {
        // Plays the swing for attackIndex and moves the index on. For example, keyTime2 0.4 and
        // keyTime3 0 give swings 1, 2, 1, 2, while keyTime2 0 makes every attack swing 1.
        if (attackIndex == 0)
        {
            stateDuration = actorAnim.PlayAniInTime(AniType.GongJi01, actorInfo.attackCd);
            attackKeyframeTime = keyTime1;
            attackEffects = attackEffect1;
            if (keyTime2 > 0)
            {
                attackIndex = 1;
            }
        }
        else if (attackIndex == 1)
        {
            stateDuration = actorAnim.PlayAniInTime(AniType.GongJi02, actorInfo.attackCd);
            attackKeyframeTime = keyTime2;
            attackEffects = attackEffect2;
            if (keyTime3 > 0)
            {
                attackIndex = 2;
            }
            else
            {
                attackIndex = 0;
            }
        }
        else if (attackIndex == 2)
        {
            stateDuration = actorAnim.PlayAniInTime(AniType.GongJi03, actorInfo.attackCd);
            attackKeyframeTime = keyTime3;
            attackEffects = attackEffect3;
            attackIndex = 0;
        }

        // The release effect plays when the swing starts; the hit effect or bullet comes later, at
        // the keyframe, in PlayAttackEffect.
        if (attackEffects > 0)
        {
            EffectController.PlayEffect(attackEffects, this, EffectPlayType.RELEASE);
        }

        // For example, keyTime1 0.8 with a 0.6-second animation fires the hit at 0.6.
        if (attackKeyframeTime > stateDuration)
        {
            attackKeyframeTime = stateDuration;
        }
        // Reset for each swing. attackBullet is cleared so that PlayAttackEffect can tell whether
        // this swing spawned a projectile.
        attackCasted = false;
        attackCdTimer = actorInfo.attackCd;
        attackBullet = null;
    }

    /// <summary> 更新攻击 </summary>
    protected virtual void UpdateAttack()
    {
        // The target is tracked with an extra ATTACK_MORE_RANGE on the alert radius. If it died,
        // became untargetable or left that range, it is dropped and the swing plays out without a
        // hit.
        if (CheckTargetAvailable(ATTACK_MORE_RANGE))
        {
            LookTo(attackTarget.transform.position);
            // Fires once per swing, on the first frame at or past the keyframe.
            if (!attackCasted && stateTimer >= attackKeyframeTime)
            {
                attackCasted = true;
                PlayAttackEffect();
            }
        }

        // When the animation ends, the actor waits in AttackIdle while the cooldown runs;
        // otherwise NextAttack decides, and it does nothing in this class.
        if (stateTimer >= stateDuration)
        {
            if (IsAttackInCD())
            {
                ChangeState(ActorStatus.AttackIdle);
            }
            else
            {
                NextAttack();
            }
        }
    }

    /// <summary> 执行攻击的表现效果 </summary>
    protected void PlayAttackEffect()
    {
        // Only UpdateAttack calls this, after CheckTargetAvailable succeeded, so attackTarget is
        // set.
        AudioMgr.PlaySound(soundAttack);
        // With an effect id, a flight effect is tried first and shot at the target. If none is
        // produced, the effect is placed at the target's position instead.
        if (attackEffects > 0)
        {
            attackBullet = EffectController.PlayEffect(attackEffects, this, EffectPlayType.FLIGHT);
            if (attackBullet != null)
            {
                attackBullet.ShootBullet(this, attackTarget, null);
            }
            else
            {
                EffectController.PlayEffectPlace(attackEffects, attackTarget.transform.position, Quaternion.identity);
            }
        }
        // Without a projectile the damage lands now; with one, it is left to the bullet.
        if (attackBullet == null)
        {
            attackTarget.CalculateAttackDamage(this, attackEffects);
        }
    }

    /// <summary> 转入下一次攻击 </summary>
    protected virtual void NextAttack()
    {
    }

    /// <summary> 退出攻击状态 </summary>
    protected virtual void QuitAttack()
    {
    }

    // 攻击待机状态
    protected virtual void EnterAttackIdle() { }
    protected virtual void UpdateAttackIdle() { }
    protected virtual void QuitAttackIdle() { }

    // 死亡状态
    protected virtual void EnterDie() { }
    protected virtual void UpdateDie() { }
    protected virtual void QuitDie() { }

    // 尸体状态
    protected virtual void EnterGrave() { }
    protected virtual void UpdateGrave() { }
    protected virtual void QuitGrave() { }

    // 消失状态
    protected virtual void EnterDisappear()
    {
        // Sets a one-second duration, which the base UpdateDisappear does not use.
        stateDuration = 1.0f;
        if (shadow != null)
        {
            shadow.SetActive(false);
        }
    }
    protected virtual void UpdateDisappear() { }
    protected virtual void QuitDisappear() { }

    // 复活状态
    protected virtual void EnterReborn() { }
    protected virtual void UpdateReborn() { }
    protected virtual void QuitReborn() { }

    // 技能释放状态
    protected virtual void EnterCastSkill()
    {
        // The skill animation's length becomes the state duration, after which UpdateCastSkill
        // moves to AttackIdle.
        stateDuration = actorAnim.PlayAni(skillAnimType, 1f);
    }
    protected virtual void UpdateCastSkill()
    {
        if (stateTimer > stateDuration)
        {
            ChangeState(ActorStatus.AttackIdle);
        }
    }
    protected virtual void QuitCastSkill() { }

    // 眩晕状态
    protected virtual void EnterDizziness()
    {
        // Plays DaiJi01 while stunned. The state ends on isDizziness, not on stateDuration.
        stateDuration = actorAnim.PlayAni(AniType.DaiJi01, 1f);
    }
    protected virtual void UpdateDizziness()
    {
        // Leaves as soon as the stun countdown is at or below 0, which includes the first frame
        // after entering with 0.
        if (isDizziness <= 0)
        {
            ChangeState(ActorStatus.AttackIdle);
        }
    }
    protected virtual void QuitDizziness() { }

    // 胜利状态
    protected virtual void EnterWin()
    {
        stateDuration = actorAnim.PlayAni(AniType.ShengLi01, 1f);
    }
    protected virtual void UpdateWin() { }
    protected virtual void QuitWin() { }

    // 胜利待机状态
    protected virtual void EnterWinIdle() { }
    protected virtual void UpdateWinIdle() { }
    protected virtual void QuitWinIdle() { }

    // 失败状态
    protected virtual void EnterLose()
    {
        stateDuration = actorAnim.PlayAni(AniType.ShiBai01, 1f);
    }
    protected virtual void UpdateLose()
    {
        // After the defeat animation, the actor switches to LoseIdle.
        if (stateTimer > stateDuration)
        {
            ChangeState(ActorStatus.LoseIdle);
        }
    }
    protected virtual void QuitLose() { }

    // 失败待机状态
    protected virtual void EnterLoseIdle()
    {
        stateDuration = actorAnim.PlayAni(AniType.ShiBaiDaiJi01, 1f);
    }
    protected virtual void UpdateLoseIdle() { }
    protected virtual void QuitLoseIdle() { }

    // 到达终点状态
    protected virtual void EnterReachEnd()
    {
        stateDuration = actorAnim.PlayAni(AniType.GongJi01, 1f);
    }
    protected virtual void UpdateReachEnd() { }
    protected virtual void QuitReachEnd() { }

    // 被攻击状态
    protected virtual void EnterBeHurt()
    {
        stateDuration = actorAnim.PlayAni(AniType.BeiJi01, 1f);
    }
    protected virtual void UpdateBeHurt()
    {
        // After the hit reaction, the actor returns to Idle.
        if (stateTimer > stateDuration)
        {
            ChangeState(ActorStatus.Idle);
        }
    }
    protected virtual void QuitBeHurt() { }

    // ---------- 工具方法 ----------

    /// <summary> 获取角色是否存活 </summary>   
    /// <returns></returns>
    public bool IsAlive()
    {
        // An actor in Disappear counts as dead even if it has HP left.
        return actorInfo.curHp > 0 && (curState != ActorStatus.Disappear);
    }

    /// <summary> 获取角色是否可以攻击 </summary>   
    /// <returns></returns>
    public bool IsAvaliable()
    {
        // Target checks treat untargetable actors, and actors not yet initialised, the same as
        // dead ones.
        return isInited && (isInvisible <= 0) && IsAlive();
    }

    /// <summary> 判断角色是否正在移动 </summary>   
    /// <returns></returns>
    public bool IsMoving()
    {
        // AssaultBack counts as moving, but Assault and MovePos do not.
        return (curState == ActorStatus.Move || curState == ActorStatus.AssaultBack);
    }

    /// <summary> 更新血条 </summary>   
    public void UpdateHpSlider()
    {
        // The boss panel updates even when the actor is dead or untargetable, before the slider
        // checks below.
        if (isBoss && LevelManagerBattle.battlePanel != null)
        {
            LevelManagerBattle.battlePanel.SetBossInfo(actorInfo.maxHp, actorInfo.curHp);
        }

        if (HpSliderMgr.instance != null)
        {
            //不可见、死亡的演员就隐藏血条
            if (isInvisible > 0 || !IsAlive())
            {
                HpSliderMgr.instance.HideBattleHpSlider(gameObject);
                return;
            }

            // Bosses always show their slider. Other actors hide it at full HP and otherwise show
            // the hero or enemy slider type, chosen by camp.
            if (isBoss == true)
            {
                HpSliderMgr.instance.ShowBossHpSlider(gameObject, actorInfo.curHp, actorInfo.maxHp, actorHeight, actorInfo.name);
            }
            else if (actorInfo.curHp >= actorInfo.maxHp)
            {
                HpSliderMgr.instance.HideBattleHpSlider(gameObject);
            }
            else
            {
                //英雄
                if (isCampHero == true)
                {
                    HpSliderMgr.instance.ShowHpSlider(gameObject, actorInfo.curHp, actorInfo.maxHp, actorHeight, ESliderType.SliderHeroHp);
                }
                else //敌人
                {
                    HpSliderMgr.instance.ShowHpSlider(gameObject, actorInfo.curHp, actorInfo.maxHp, actorHeight, ESliderType.SliderEnemyHp);
                }
            }
        }
    }

    /// <summary> 检测是否可以攻击目标 </summary>   
    /// <returns></returns>
    public virtual bool CanAttack(ActorAIBase targetActor)
    {
        // Checks run in order: the target is alive and targetable, it is inside this actor's
        // warning radius, and it matches targetType; melee attackers then face three more limits.
        if (targetActor != null && targetActor.IsAvaliable())
        {
            if (!IsTargetInAlertRange(targetActor))
            {
                return false;
            }
            if (!CheckCanAttackType(targetActor.isMelee))
            {
                return false;
            }
            // A melee attacker cannot pick a ranged hero, a target whose isMeleeCanLock is false,
            // or a target whose attackerList already holds actorInfo.taunt attackers. For example,
            // taunt 2 allows two melee attackers at once.
            if (isMelee == true)
            {
                //看目标是否是敌方的，如果不是敌方的，则不能选择为目标
                if (targetActor.isMelee == false && targetActor.actorInfo.isHero == true)
                {
                    return false;
                }
                //怪物目标不让 锁定
                if (targetActor.isMeleeCanLock == false)
                {
                    return false;
                }
                //看目标的搅着是否已经满了，如果满了，则不再选择
                if (targetActor.attackerList.Count >= targetActor.actorInfo.taunt)
                {
                    return false;
                }
            }
            return true;
        }
        return false;
    }

    /// <summary> 检测人物攻击类型 </summary>
    /// <param name="targetIsMelee">是否是近战</param>
    /// <returns>true可以攻击, false不可攻击</returns>
    public bool CheckCanAttackType(bool targetIsMelee)
    {
        // For example, targetType 2 accepts only non-melee targets. Values outside 0 to 3 accept
        // everything, the same as TargetBoth.
        switch (targetType)
        {
            case TargetNone:
                return false;
            case TargetMelee:
                return targetIsMelee;
            case TargetRange:
                return targetIsMelee == false;
            case TargetBoth:
                return true;
            default:
                return true;
        }
    }

    /// <summary> 移除攻击目标 </summary>   
    public void RemoveAttackTarget()
    {
        if (attackTarget == null)
        {
            return;
        }
        //移除我的目标设置
        if (isMelee == true)
        {
            //说明一个搅着要换一个目标了
            dataList.Remove(attackTarget.posingData);

            //说明不是被别人改变过的
            if (attackTarget.attackTarget == this)
            {
                // The target's pointer is cleared only if it still aims back here, so a target
                // that has switched to someone else keeps its new target.
                attackTarget.attackTarget = null;
            }

            //我不再攻击这个目标了
            attackTarget.attackerList.Remove(this);
        }

        //老目标不再被当前角色攻击了
        attackTarget.dataList.Remove(posingData);
        // This runs for ranged actors too, removing this actor's positioning entry from the old
        // target.
        attackTarget = null;
    }

    /// <summary> 移除正在攻击我的角色 </summary>   
    public void RemoveMeleeAttacker()
    {
        //那些搅着我的人不再搅着我了
        // Each attacker takes itself off this list as it lets go, so the loop runs from the end.
        for (int i = attackerList.Count - 1; i >= 0; i--)
        {
            attackerList[i].RemoveAttackTarget();
        }
        //清除列表
        attackerList.Clear();
    }

    /// <summary> 设置攻击目标 </summary>
    /// <param name="actor">目标角色</param>
    public void SetAttackTarget(ActorAIBase actor)
    {
        //只有我没目标的时候才能锁定目标
        if (attackTarget == null)
        {
            // The target is taken even when its attacker list is full; the melee link is then not
            // made. CanAttack is where the taunt limit is enforced.
            attackTarget = actor;
            //那也搅着我，我也搅着他
            if (isMelee == true)
            {
                if (actor.attackerList.Count < actor.actorInfo.taunt && actor.attackerList.Contains(this) == false)
                {
                    actor.attackerList.Add(this);
                }
            }
        }
    }

    /// <summary> 设置攻击目标（清目标，眩晕，设置目标） </summary>
    /// <param name="actor">目标角色</param>
    public void SetAttackTargetByTaunt(ActorAIBase actor)
    {
        // Drops the old target's links first, so the new target can be set despite
        // SetAttackTarget's rule that it only works with no current target.
        RemoveAttackTarget();
        // BeDizziness(0) clears any stun and puts a living actor into Dizziness. UpdateDizziness
        // leaves that state for AttackIdle on the next frame, which interrupts the current action.
        BeDizziness(0);
        attackTarget = actor;
        if (isMelee == true)
        {
            // Unlike SetAttackTarget, this does not check the taunt cap.
            if (actor.attackerList.Contains(this) == false)
            {
                actor.attackerList.Add(this);
            }
        }
    }

    public virtual void OnBattleEnd()
    {
    }

    public virtual void OnBattleStart()
    {
    }

    protected virtual int GetAnimId()
    {
        return 0;
    }

    /// <summary> 转向指定位置 </summary>
    /// <param name="endPos">目标世界坐标</param>
    /// <returns></returns>
    public bool LookTo(Vector3 endPos)
    {
        // Only the horizontal direction counts. A target straight above, or at the same spot,
        // counts as already faced.
        var endDir = endPos - transform.position;
        endDir.y = 0;
        if (endDir.Equals(Vector3.zero))
        {
            return true;
        }
        var tarRotation = Quaternion.LookRotation(endDir);

        // Turns by at most angularVelocity degrees per second, taken from the shared constants.
        transform.rotation = Quaternion.RotateTowards(transform.rotation, tarRotation, StaticDataCenter.GetConstVO().angularVelocity * Time.deltaTime);
        return tarRotation.Equals(transform.rotation);
    }

    /// <summary> 转向指定角度 </summary>
    /// <param name="angle">目标角度</param>
    /// <returns></returns>
    public bool LookTo(float angle)
    {
        // The target is a rotation of angle degrees around world up; FaceToCamera, for example,
        // uses -180.
        var tarRotation = Quaternion.AngleAxis(angle, Vector3.up);
        transform.rotation = Quaternion.RotateTowards(transform.rotation, tarRotation, StaticDataCenter.GetConstVO().angularVelocity * Time.deltaTime);
        return tarRotation.Equals(transform.rotation);
    }

    /// <summary> 移动到指定位置 </summary>
    /// <param name="endPos">目标世界坐标</param>
    /// <returns></returns>
    public bool MoveTo(Vector3 endPos)
    {
        // Steps at most moveSpeed times deltaTime per frame, and reports arrival once the squared
        // distance is below 1.
        transform.position = Vector3.MoveTowards(gameObject.transform.position, endPos, actorInfo.moveSpeed * Time.deltaTime);
        return (transform.position - endPos).sqrMagnitude < 1;
    }

    /// <summary> 检查目标是否在警戒线 </summary>
    /// <param name="actor">目标角色</param>
    /// <returns></returns>
    public bool IsTargetInAlertRange(ActorAIBase actor, int moreRange = 0)
    {
        // Uses the full 3D distance, including height.
        var toTarget = transform.position - actor.transform.position;
        //圆心到怪物模型的外围
        int radius = actorInfo.warning + actor.actorInfo.colliderRadius + DISTANCE_TOLERANT + moreRange;
        // Compares squared values to avoid a square root. For example, warning 5, target collider
        // 1, tolerance 1 and moreRange 0 give a radius of 7, so the target is in range while its
        // squared distance is under 49; UpdateAttack adds 100 more.
        if (radius * radius > toTarget.sqrMagnitude)
        {
            return true;
        }
        return false;
    }

    /// <summary> 检查目标是否在攻击线 </summary>
    /// <returns></returns>
    public bool IsTargetInAttackRange()
    {
        // Needs attackTarget to be set. It works like the alert check but uses actorInfo.range and
        // has no extra range parameter.
        var toTarget = transform.position - attackTarget.transform.position;
        //圆心到怪物模型的外围
        int radius = actorInfo.range + attackTarget.actorInfo.colliderRadius + DISTANCE_TOLERANT;
        if (radius * radius > toTarget.sqrMagnitude)
        {
            return true;
        }
        return false;
    }

    /// <summary> 检查目标的攻击方向是否正确 </summary>
    /// <returns></returns>
    public bool IsTargetInAttackDirection()
    {
        // True when the flat direction to the target is within the constant angle of the actor's
        // facing, or when both actors stand at the same flat spot.
        var to = attackTarget.transform.position - transform.position;
        to.y = 0;
        if (to.Equals(Vector3.zero))
        {
            return true;
        }
        var to2 = Quaternion.LookRotation(to);
        var angle = Quaternion.Angle(transform.rotation, to2);
        if (angle < StaticDataCenter.GetConstVO().angle)
        {
            return true;
        }
        return false;
    }

    /// <summary> 检查目标是否在活动范围内 </summary>
    /// <param name="actor">目标角色</param>
    /// <param name="center">原点</param>
    /// <returns></returns>
    public bool IsTargetInMobileRange(ActorAIBase actor, Vector3 center)
    {
        // Measured from the given center, not from this actor. The radius is mobile plus range
        // plus the target's collider radius.
        var toPlayer = actor.transform.position - center;
        //圆心到怪物模型的外围
        int radius = actorInfo.mobile + actorInfo.range + actor.actorInfo.colliderRadius;
        if (radius * radius > toPlayer.sqrMagnitude)
        {
            return true;
        }
        return false;
    }

    /// <summary> 攻击是否在CD </summary>
    /// <returns></returns>
    public bool IsAttackInCD()
    {
        return attackCdTimer > 0;
    }

    /// <summary> 获取针对该目标的优先概率 </summary>
    /// <param name="target">目标角色</param>
    /// <returns>0为不作为攻击目标</returns>
    public int GetTargetPriority(ActorAIBase target)
    {
        // Scores a candidate; a higher score is better. For example: tauntPriority 2 gives 20000;
        // +5000 if it already attacks this actor; minus a path distance of 30 gives 24970; times
        // 100 gives 2497000; minus 50 at half HP gives 2496950; a boss adds 1.
        int pri = target.actorInfo.tauntPriority * 10000;
        for (int i = 0; i < attackerList.Count; i++)
        {
            if (attackerList[i] == target)
            {
                pri += 5000;
                break;
            }
        }
        // Multiplying after the distance term makes taunt, already attacking and distance weigh
        // far more than HP, and HP more than the boss bonus.
        pri -= target.GetDistanceOnPath(this);
        pri *= ATTACK_MORE_RANGE;
        pri -= (int)(100 * target.actorInfo.curHp / target.actorInfo.maxHp);
        pri += target.isBoss ? 1 : 0;
        return pri;
    }

    /// <summary> 获取角色和目标角色之间的寻路距离 </summary>
    /// <param name="target">目标角色</param>
    /// <returns>寻路距离</returns>
    public virtual int GetDistanceOnPath(ActorAIBase target)
    {
        // The base version uses the straight-line distance, truncated to an int.
        return (int)(target.transform.position - transform.position).magnitude;
    }

    //检查当前攻击目标的信息
    /// <summary> 检查当前攻击目标的信息有效么？ </summary>
    /// <returns></returns>
    public virtual bool CheckTargetAvailable(int moreRange = 0)
    {
        // Side effect: a dead, untargetable or out-of-range target is released through
        // RemoveAttackTarget before false is returned.
        if (attackTarget == null)
        {
            return false;
        }
        if (!attackTarget.IsAvaliable())
        {
            RemoveAttackTarget();
            return false;
        }
        if (!IsTargetInAlertRange(attackTarget, moreRange))
        {
            RemoveAttackTarget();
            return false;
        }
        return true;
    }

    /// <summary> 改变角色状态为释放技能状态 </summary>
    /// <param name="type">技能动作类型</param>
    public virtual void ChangeStateToCastSkill(AniType type, int blackTime, float animCD)
    {
    }

    /// <summary> 检查是否不能释放技能 </summary>
    /// <returns></returns>
    public bool CannotCastSkill()
    {
        // Any running silence, stun or untargetable timer blocks skills.
        return isSilence > 0 || isDizziness > 0 || isInvisible > 0;
    }

    /// <summary> 检查是否能够使用技能 </summary>
    /// <param name="skillId">技能编号</param>
    /// <returns>可以使用返回true</returns>
    public virtual bool CanUseSkill(int skillId)
    {
        // The base check only rejects ids of 0 or less.
        if (skillId <= 0)
        {
            return false;
        }
        return true;
    }

    /// <summary> 获取敌人列表 </summary>
    /// <returns>敌人列表</returns>  
    public virtual List<ActorAIBase> GetEnemyList()
    {
        // Returns null when no battle manager instance exists, so callers must handle null.
        if (LevelManagerBattle.instance != null)
        {
            return LevelManagerBattle.GetEnemyList();
        }
        return null;
    }

    /// <summary> 获取英雄列表 </summary>
    /// <returns>英雄列表</returns>  
    public virtual List<ActorAIBase> GetHeroList()
    {
        if (LevelManagerBattle.instance != null)
        {
            return LevelManagerBattle.GetHeroList();
        }
        return null;
    }

    /// <summary> 获取 相反 阵营的ActorList </summary>
    /// <returns>相反阵营的Actor列表</returns>
    public virtual List<ActorAIBase> GetOpponentList()
    {
        if (LevelManagerBattle.instance != null)
        {
            // Hero-camp actors get the enemy list and all others the hero list; GetFriendList is
            // the reverse.
            return isCampHero ? LevelManagerBattle.GetEnemyList() : LevelManagerBattle.GetHeroList();
        }
        return null;
    }

    /// <summary> 获取 相同 阵营的ActorList </summary>
    /// <returns>本阵营的Actor列表</returns>
    public virtual List<ActorAIBase> GetFriendList()
    {
        if (LevelManagerBattle.instance != null)
        {
            return isCampHero ? LevelManagerBattle.GetHeroList() : LevelManagerBattle.GetEnemyList();
        }
        return null;
    }

    /// <summary>
    /// Resolves a normal attack on this actor and returns the damage, or 0 when the actor is dead,
    /// the hit is absorbed or it is dodged. For example, attack 100 against armour 30 leaves 70; a
    /// crit with GetPercent(critDamage) of 0.5 makes 105; realDamage 10 and realAvoid 4 give 111.
    /// Parry is rolled before crit, so one hit is never both.
    /// </summary>
    public int CalculateAttackDamage(ActorAIBase attackFrom, int hitEffectId)
    {
        if (IsAlive() == false)
        {
            return 0;
        }
        //有未眩晕时消耗眩晕buff，自身不再受到伤害
        if (buffManager.ConsumeOneBuff(EBuffType.Dizziness))
        {
            // When the buff manager consumes a Dizziness-type buff, the whole hit is absorbed
            // before any dodge roll.
            return 0;
        }

        //检查躲闪
        if (CheckDodge((int)attackFrom.actorInfo.hit))
        {
            //统计数据
            ReportDodge();
            // The dodge rate is this actor's dodge minus the attacker's hit. Both sides record the
            // dodge and run their dodge passives, and neither damage nor lastAttackFrom is
            // applied.
            attackFrom.ReportBeDodge();
            skillAI.CheckAndPlayPassiveTigger(SkillTriggerConditions.OnDodge);
            attackFrom.skillAI.CheckAndPlayPassiveTigger(SkillTriggerConditions.BeDodge);
            BattleTipsMgr.instance.ShowDodge(transform.position + damageTipOffset);
            TDDebug.LogAttack(string.Format("{0,6} dodged {1,6}'s attack.", actorInfo.myId, attackFrom.actorInfo.myId));
            return 0;
        }
        lastAttackFrom = attackFrom; //可以被打斗

        //计算伤害
        float damage = attackFrom.actorInfo.attack;

        //计算属性护甲
        damage = CalculateModifiedDamage(damage, attackFrom.attackProperty);

        // Parry uses this actor's block minus the attacker's storm and scales by
        // GetPercent(blockValue). Crit uses the attacker's crit minus this actor's tenacity,
        // rolled with the attacker's luck counter.
        bool isCrit = false, isParry = false;
        //检查格挡
        if (CheckParry((int)attackFrom.actorInfo.storm))
        {
            isParry = true;
            damage *= StaticDataCenter.GetPercent(actorInfo.blockValue);
        }
        //检查暴击
        else if (attackFrom.CheckCrit((int)actorInfo.tenacity))
        {
            isCrit = true;
            damage *= 1 + StaticDataCenter.GetPercent(attackFrom.actorInfo.critDamage);
        }

        //计算真实伤害
        damage += attackFrom.actorInfo.realDamage - actorInfo.realAvoid;

        // The floor of 1 applies after true damage, so even a fully armoured, parried hit deals 1.
        if (damage < 1)
        {
            damage = 1;
        }

        //统计数据
        Hurt(attackFrom, damage);
        // Hurt runs before the triggers, so CheckPassiveTriggerAfterHurt can see whether this hit
        // killed.
        ShowDamageNumber((int)damage, isCrit, isParry, SkillType.Normal);
        PlayHitEffect(hitEffectId);
        ReportBeAttack(isCrit, isParry, (int)damage);
        attackFrom.ReportAttack(isCrit, isParry, (int)damage);
        CheckPassiveTriggerAfterHurt(attackFrom, isCrit, isParry, SkillType.Normal);
        // Counter-attack buffs receive the float damage, while the return value is truncated.
        buffManager.CheckCounterAttack(attackFrom, damage);

        return (int)damage;
    }

    /// <summary>
    /// Same pipeline as CalculateAttackDamage, but without the dodge roll. Base damage comes from
    /// the skill effect, scaled by its positive and negative checks against this actor, and the
    /// skill's own attackProperty chooses the armour type.
    /// </summary>
    public int CalculateSkillDamage(ActorAIBase attackFrom, SkillEffectAI skillEffectAI)
    {
        if (IsAlive() == false)
        {
            return 0;
        }

        if (skillEffectAI == null)
        {
            Debug.LogError("skillEffectAI=null, from actor=" + attackFrom.actorInfo.myId);
            return 0;
        }

        //有未眩晕时消耗眩晕buff，自身不再受到伤害
        if (buffManager.ConsumeOneBuff(EBuffType.Dizziness))
        {
            return 0;
        }
        lastAttackFrom = attackFrom;//可以被打斗

        //计算伤害
        float damage = skillEffectAI.GetDamage();
        // For example, GetDamage 200 with checks of 1.5 and 0.8 gives 240 before armour.
        damage *= skillEffectAI.CheckSkillPositive(this) * skillEffectAI.CheckSkillNegative(this);

        //计算属性护甲
        damage = CalculateModifiedDamage(damage, skillEffectAI.attackProperty);

        bool isCrit = false, isParry = false;
        //检查格挡
        if (CheckParry((int)attackFrom.actorInfo.storm))
        {
            isParry = true;
            damage *= StaticDataCenter.GetPercent(actorInfo.blockValue);
        }
        //检查暴击
        else if (attackFrom.CheckCrit((int)actorInfo.tenacity))
        {
            isCrit = true;
            damage *= 1 + StaticDataCenter.GetPercent(attackFrom.actorInfo.critDamage);
        }

        //计算真实伤害
        damage += attackFrom.actorInfo.realDamage - actorInfo.realAvoid;

        if (damage < 1)
        {
            damage = 1;
        }

        //统计数据
        Hurt(attackFrom, damage);
        // Skill hits are reported to the skill effect instead of the attacker's ReportAttack.
        ShowDamageNumber((int)damage, isCrit, isParry, skillEffectAI.skillType);
        PlayHitEffect(skillEffectAI.effectId);
        ReportBeSkill(isCrit, isParry, (int)damage);
        skillEffectAI.ReportHit(isCrit, isParry, (int)damage);
        CheckPassiveTriggerAfterHurt(attackFrom, isCrit, isParry, skillEffectAI.skillType);
        buffManager.CheckCounterAttack(attackFrom, damage);

        return (int)damage;
    }

    /// <summary>
    /// Damage-over-time path: no absorb, dodge, armour, parry or crit. The amount is used as given,
    /// with a minimum of 1, and the buff's source actor counts as the attacker.
    /// </summary>
    public int CalculateBuffDamage(BuffInfo buffInfo, float damage)
    {
        if (IsAlive() == false)
        {
            return 0;
        }

        ActorAIBase attackFrom = buffInfo.skillEffectAISource.myActor;
        if (damage < 1)
        {
            damage = 1;
        }

        //统计数据
        Hurt(attackFrom, damage);
        ShowDamageNumber((int)damage, false, false, SkillType.Buff);
        PlayHitEffect(buffInfo.buffTempVO.showId);
        ReportBeSkill(false, false, (int)damage);
        buffInfo.ReportHit((int)damage);
        // SkillType.Buff stops the attacker's OnHit passive from firing.
        CheckPassiveTriggerAfterHurt(attackFrom, false, false, SkillType.Buff);

        return (int)damage;
    }

    /// <summary>
    /// Subtracts armour for Physical and magic resistance for Magic. Real passes through unchanged,
    /// and any other value logs an error and also passes through. Damage is clamped to 0 before and
    /// after ModifyHurt; for example, 20 against armour 30 gives 0 before buffs.
    /// </summary>
    public float CalculateModifiedDamage(float damage, AttackProperty attackProperty)
    {
        if (attackProperty == AttackProperty.Physical)
        {
            damage -= actorInfo.armor;
        }
        else if (attackProperty == AttackProperty.Magic)
        {
            damage -= actorInfo.magicResistance;
        }
        else if (attackProperty != AttackProperty.Real)
        {
            Debug.LogError("AttackProperty is illegal = " + attackProperty + " Damage = " + damage);
        }

        if (damage < 0)
        {
            damage = 0;
        }
        damage = buffManager.ModifyHurt(attackProperty, damage);
        if (damage < 0)
        {
            damage = 0;
        }
        return damage;
    }

    /// <summary>
    /// Crit takes precedence over parry. Plain hits are shown only on actors outside the hero camp,
    /// while crit and parry numbers show for every actor.
    /// </summary>
    public void ShowDamageNumber(int damage, bool isCrit, bool isParry, SkillType skillType)
    {
        if (isCrit)
        {
            if (skillType == SkillType.Normal)
            {
                BattleTipsMgr.instance.ShowCrit(transform.position + damageTipOffset, damage);
            }
            else
            {
                BattleTipsMgr.instance.ShowCritSkill(transform.position + damageTipOffset, damage);
            }
        }
        else if (isParry)
        {
            if (skillType == SkillType.Normal)
            {
                BattleTipsMgr.instance.ShowParry(transform.position + damageTipOffset, damage);
            }
            else
            {
                BattleTipsMgr.instance.ShowParrySkill(transform.position + damageTipOffset, damage, false);
            }
        }
        else
        {
            if (skillType == SkillType.Normal)
            {
                if (!isCampHero)
                {
                    BattleTipsMgr.instance.ShowDamage(transform.position + damageTipOffset, damage);
                }
            }
            else
            {
                if (!isCampHero)
                {
                    BattleTipsMgr.instance.ShowDamageSkill(transform.position + damageTipOffset, damage);
                }
            }
        }
    }

    /// <summary>
    /// Lowers HP. On reaching 0 it clamps HP, calls ShowEnergyBall with the attacker's killMana for
    /// non-hero actors, enters Die and reports the death. The alive check makes further hits on a
    /// dead actor do nothing, so the death is reported once.
    /// </summary>
    public void Hurt(ActorAIBase attackFrom, float damage)
    {
        if (IsAlive() == false)
        {
            return;
        }
        actorInfo.curHp -= damage;
        if (actorInfo.curHp <= 0)
        {
            actorInfo.curHp = 0;

            if (!actorInfo.isHero)
            {
                LevelManagerBattle.ShowEnergyBall(transform.position + damageTipOffset, (int)attackFrom.actorInfo.killMana);
            }
            ChangeState(ActorStatus.Die);

            //统计数据
            ReportDie();
        }
        UpdateHpShow();
    }

    /// <summary>
    /// Fires passives on both sides: OnHit for the attacker unless the damage came from a buff,
    /// then OnParry and BeParry, then BeCrit. After that come OnKill and OnDie if the target died,
    /// or OnHppercent, BeAttack and, for non-normal hits, BeSkillAttack if it lived.
    /// </summary>
    public void CheckPassiveTriggerAfterHurt(ActorAIBase attackFrom, bool isCrit, bool isParry, SkillType skillType)
    {
        if (skillType != SkillType.Buff)
        {
            attackFrom.skillAI.CheckAndPlayPassiveTigger(SkillTriggerConditions.OnHit);
        }
        if (isParry)
        {
            skillAI.CheckAndPlayPassiveTigger(SkillTriggerConditions.OnParry);
            attackFrom.skillAI.CheckAndPlayPassiveTigger(SkillTriggerConditions.BeParry);
        }
        if (isCrit)
        {
            skillAI.CheckAndPlayPassiveTigger(SkillTriggerConditions.BeCrit);
        }
        if (IsAlive() == false)
        {
            attackFrom.skillAI.CheckAndPlayPassiveTigger(SkillTriggerConditions.OnKill);
            skillAI.CheckAndPlayPassiveTigger(SkillTriggerConditions.OnDie);
        }
        else
        {
            skillAI.CheckAndPlayPassiveTigger(SkillTriggerConditions.OnHppercent);
            skillAI.CheckAndPlayPassiveTigger(SkillTriggerConditions.BeAttack);

            if (skillType != SkillType.Normal)
            {
                skillAI.CheckAndPlayPassiveTigger(SkillTriggerConditions.BeSkillAttack);
            }
        }
    }

    /// <summary>
    /// Plays the given hit effect. When the id is 0 or nothing is produced, effect id 1 plays as a
    /// release effect instead.
    /// </summary>
    public void PlayHitEffect(int effectId)
    {
        if (effectId == 0 || EffectController.PlayEffect(effectId, this, EffectPlayType.HITDAMAGE) == null)
        {
            EffectController.PlayEffect(1, this, EffectPlayType.RELEASE);
        }
    }

    /// <summary>
    /// Same fallback as PlayHitEffect, using effect id 2.
    /// </summary>
    public void PlayHealEffect(int effectId)
    {
        if (effectId == 0 || EffectController.PlayEffect(effectId, this, EffectPlayType.HITCURE) == null)
        {
            EffectController.PlayEffect(2, this, EffectPlayType.RELEASE);
        }
    }

    /// <summary>
    /// Applies buff modifiers, then a crit roll by the healer with rate 0, so tenacity does not
    /// reduce the healer's crit. For example, 100 modified to 120 becomes 180 on a crit with
    /// GetPercent 0.5. The amount shown and reported is the value before Cure clamps to maxHp.
    /// </summary>
    public int CalculateCure(float cureNum, SkillEffectAI skillEffectAI)
    {
        TDDebug.LogSkill(string.Format("CalculateCure {0,6} HP={1}+{2}", actorInfo.name, actorInfo.curHp, cureNum));
        if (IsAlive() == false)
        {
            return 0;
        }

        cureNum = buffManager.ModifyCure(cureNum);

        bool checkHeal = false;
        ActorAIBase attackFrom = skillEffectAI.myActor;
        if (attackFrom.CheckCrit(0))
        {
            checkHeal = true;
            cureNum *= 1 + StaticDataCenter.GetPercent(attackFrom.actorInfo.critDamage);
        }
        // The float is truncated to an int before it is added.
        Cure((int)cureNum);

        BattleTipsMgr.instance.ShowCure(transform.position + damageTipOffset, (int)cureNum);
        PlayHealEffect(skillEffectAI.effectId);
        ReportBeCure(checkHeal, (int)cureNum);
        skillEffectAI.ReportHit(checkHeal, false, (int)cureNum);

        return (int)cureNum;
    }

    /// <summary>
    /// Heal-over-time path: buff modifiers apply, but there is no crit roll.
    /// </summary>
    public int CalculateBuffCure(BuffInfo buffInfo, float cureNum)
    {
        TDDebug.LogSkill(string.Format("CalculateBuffCure {0,6} HP={1}+{2}", actorInfo.name, actorInfo.curHp, cureNum));
        if (IsAlive() == false)
        {
            return 0;
        }

        cureNum = buffManager.ModifyCure(cureNum);
        Cure((int)cureNum);
        BattleTipsMgr.instance.ShowCure(transform.position + damageTipOffset, (int)cureNum);
        PlayHealEffect(buffInfo.buffTempVO.showId);
        ReportBeCure(false, (int)cureNum);
        buffInfo.ReportCure((int)cureNum);

        return (int)cureNum;
    }

    /// <summary>
    /// Adds the value, clamps to maxHp, then refreshes the HP displays. Unlike CalculateCure, it
    /// does not check whether the actor is alive.
    /// </summary>
    public void Cure(int value)
    {
        actorInfo.curHp += value;
        if (actorInfo.curHp > actorInfo.maxHp)
        {
            actorInfo.curHp = actorInfo.maxHp;
        }
        UpdateHpShow();
    }

    public void UpdateHpShow()
    {
        // Npc and boss actors also update the daily panel, and every actor then refreshes its
        // slider.
        if (LevelManagerBattle.battlePanel != null)
        {
            if (isNpc == true)
            {
                LevelManagerBattle.battlePanel.uiDaily.SetNpcHp(actorInfo.maxHp, actorInfo.curHp);
            }
            else if (isBoss == true)
            {
                LevelManagerBattle.battlePanel.uiDaily.SetBossHp(actorInfo.maxHp, actorInfo.curHp);
            }
        }
        UpdateHpSlider();
    }

    /// <summary>
    /// Codes above 10 keep only their tens digit: t 23 gives ActorType 2, t 4 stays 4 and 10 stays
    /// 10. Types other than the four listed leave isMelee and attackProperty as they were.
    /// </summary>
    public void SetType(int t, int target = TargetBoth)
    {
        targetType = target;
        if (t > 10)
        {
            attackType = (ActorType)(t / 10);
        }
        else
        {
            attackType = (ActorType)t;
        }
        if (attackType == ActorType.MeleePhy)
        {
            isMelee = true;
            attackProperty = AttackProperty.Physical;
        }
        else if (attackType == ActorType.MeleeMag)
        {
            isMelee = true;
            attackProperty = AttackProperty.Magic;
        }
        else if (attackType == ActorType.RangePhy)
        {
            isMelee = false;
            attackProperty = AttackProperty.Physical;
        }
        else if (attackType == ActorType.RangeMag)
        {
            isMelee = false;
            attackProperty = AttackProperty.Magic;
        }
    }

    /// <summary>
    /// Each check subtracts the opponent's stat from this actor's, then rolls through IsProbability
    /// with a per-stat cap from the constants and the matching luck counter.
    /// </summary>
    public bool CheckDodge(int rate)
    {
        rate = actorInfo.dodge - rate;
        return IsProbability(rate, StaticDataCenter.GetConstVO().dodge, ref dodgeLuck);
    }

    public bool CheckParry(int rate)
    {
        rate = actorInfo.block - rate;
        return IsProbability(rate, StaticDataCenter.GetConstVO().parryChance, ref parryLuck);
    }

    public bool CheckCrit(int rate)
    {
        rate = actorInfo.crit - rate;
        return IsProbability(rate, StaticDataCenter.GetConstVO().critChance, ref critLuck);
    }

    /// <summary>
    /// Stateless roll: true when a random int in [0, chance) is below probability.
    /// </summary>
    public static bool IsProbability(int probability)
    {
        return Random.Range(0, StaticDataCenter.GetConstVO().chance) < probability;
    }

    /// <summary>
    /// Probability is on a 0 to 10000 scale and is capped at max. A negative value never succeeds
    /// and does not touch luck.
    /// </summary>
    public bool IsProbability(int probability, int max, ref int luck)
    {
        if (probability < 0)
        {
            return false;
        }
        if (probability > max)
        {
            probability = max;
        }
        // luck gains the chance on every call and loses 10000 on success, which evens out streaks.
        // At 3000, six misses raise it to 18000; the seventh call reaches 21000 and succeeds
        // without a roll, leaving 11000. A success on the first call leaves -7000, so the next two
        // calls (-4000, -1000) fail without rolling.
        luck += probability;
        bool isRandom;
        if (luck > 20000)
        {
            isRandom = true;
        }
        else if (luck < 0)
        {
            isRandom = false;
        }
        else
        {
            isRandom = Random.Range(0, 10000) < probability;
        }
        if (isRandom)
        {
            luck -= 10000;
        }
        return isRandom;
    }

    /// <summary> 当战斗结束时应该做的事 </summary> 
    /// <param name="isWin">赢了吗</param>
    public virtual void WinLose(bool isWin)
    {
        // Dead actors keep their state, while living ones enter Win or Lose. canUpdate is cleared
        // afterwards, so no Update hooks, including UpdateLose's switch to LoseIdle, run until
        // something sets it again.
        if (IsAlive())
        {
            ChangeState(isWin ? ActorStatus.Win : ActorStatus.Lose);
        }
        canUpdate = false;
    }

    /// <summary> 角色被沉默 </summary>
    /// <param name="dur">沉默时间</param>
    public void BeSilence(float dur)
    {
        // A shorter positive duration is ignored; a longer one, or a value of 0 or less, replaces
        // the timer. For example, with 3 seconds left, 2 is ignored, 5 sets 5 and 0 clears it.
        if (dur > 0 && dur < isSilence)
        {
            return;
        }
        isSilence = dur;
    }

    /// <summary> 角色被眩晕 </summary>
    /// <param name="dur">眩晕时间</param>
    public void BeDizziness(float dur)
    {
        // Same rule as BeSilence. An accepted call puts a living actor back into Dizziness, which
        // restarts the animation.
        if (dur > 0 && dur < isDizziness)
        {
            return;
        }
        isDizziness = dur;
        if (IsAlive())
        {
            ChangeState(ActorStatus.Dizziness);
        }
    }

    /// <summary> 检测/报告  死了 </summary>
    public virtual void ReportDie()
    {
        // All Report methods share this null guard and the one-time error flag.
        if (report == null)
        {
            if (reportIsNull)
            {
                reportIsNull = false;
                Debug.LogError("report == null");
            }
            return;
        }
        report.dieCount++;
    }

    /// <summary> 检测/报告  躲闪了 </summary>    
    public virtual void ReportDodge()
    {
        if (report == null)
        {
            if (reportIsNull)
            {
                reportIsNull = false;
                Debug.LogError("report == null");
            }
            return;
        }
        // A dodge still counts as being hit in beHitCount.
        report.beHitCount++;
        report.dodgeCount++;
    }

    /// <summary> 检测/报告  被闪避了 </summary>
    public virtual void ReportBeDodge()
    {
        if (report == null)
        {
            if (reportIsNull)
            {
                reportIsNull = false;
                Debug.LogError("report == null");
            }
            return;
        }
        // The attacker's hitCount includes dodged attacks.
        report.hitCount++;
        report.beDodgeCount++;
    }

    /// <summary> 检测/被攻击 </summary>
    /// <param name="isCrit">是暴击</param>
    /// <param name="isParry">是格挡</param>
    /// <param name="value">伤害值</param>
    public virtual void ReportBeAttack(bool isCrit, bool isParry, int value)
    {
        if (report == null)
        {
            if (reportIsNull)
            {
                reportIsNull = false;
                Debug.LogError("report == null");
            }
            return;
        }
        report.beHitCount++;
        // Crit and parry are exclusive on a hit, so at most one of these counters rises.
        if (isCrit)
        {
            report.beCritCount++;
        }
        else if (isParry)
        {
            report.parryCount++;
        }
        report.beHitTotal += value;
    }

    /// <summary> 检测/报告  攻击了 </summary>
    /// <param name="isCrit">是暴击</param>
    /// <param name="isParry">是格挡</param>
    /// <param name="value">伤害值</param>
    public virtual void ReportAttack(bool isCrit, bool isParry, int value)
    {
        if (report == null)
        {
            if (reportIsNull)
            {
                reportIsNull = false;
                Debug.LogError("report == null");
            }
            return;
        }
        report.hitCount++;
        if (isCrit)
        {
            report.critCount++;
        }
        else if (isParry)
        {
            report.beParryCount++;
        }
        report.hitTotal += value;
    }

    /// <summary> 检测/被技能 </summary>
    /// <param name="isCrit">是暴击</param>
    /// <param name="isParry">是格挡</param>
    /// <param name="value">伤害值</param>
    public virtual void ReportBeSkill(bool isCrit, bool isParry, int value)
    {
        if (report == null)
        {
            if (reportIsNull)
            {
                reportIsNull = false;
                Debug.LogError("report == null");
            }
            return;
        }
        // Skill hits record crits but not parries.
        report.beSkillCount++;
        if (isCrit)
        {
            report.beSkillCritCount++;
        }
        report.beSkillTotal += value;
    }

    /// <summary> 检测/被治疗 </summary>
    /// <param name="isCrit">是暴击</param>
    /// <param name="value">治疗值</param>
    public virtual void ReportBeCure(bool isCrit, int value)
    {
        if (report == null)
        {
            if (reportIsNull)
            {
                reportIsNull = false;
                Debug.LogError("report == null");
            }
            return;
        }
        report.beCureCount++;
        if (isCrit)
        {
            report.beCureCritCount++;
        }
        report.beCureTotal += value;
    }

    /// <summary> 检测/技能数据 </summary>
    /// <param name="skillId">指定技能</param>
    /// <returns></returns>
    public virtual WarReportSkill GetSkillReport(int skillId)
    {
        // report is passed as it is, even when null.
        return WaveRecord.GetSkill(report, skillId);
    }

    /// <summary> 攻击配置 </summary>
    public const float HURT_FLASH_DURATION = 0.06f;
    /// <summary>
    /// Added to the attack and alert radii, so a target one unit beyond the summed radii still
    /// counts.
    /// </summary>
    public const int DISTANCE_TOLERANT = 1; //距离容错
    /// <summary>
    /// Used as extra alert radius while attacking, and as the multiplier in GetTargetPriority.
    /// </summary>
    public const int ATTACK_MORE_RANGE = 100;//攻击容错
    /// <summary>
    /// Values of targetType read by CheckCanAttackType; SetType defaults to TargetBoth.
    /// </summary>
    public const int TargetNone = 0;
    public const int TargetMelee = 1;
    public const int TargetRange = 2;
    public const int TargetBoth = 3;
}
