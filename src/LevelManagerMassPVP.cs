using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The level manager of a mass PvP battle, where both sides' heroes walk their paths and fight. It builds the
/// two sides from PvpDataCenter (the left side walks path 1, the right side path 2), plays the VS intro, starts
/// every hero, casts each hero's active skill when it is ready, and ends the battle when one side has no heroes
/// left: that side loses.
/// </summary>
public class LevelManagerMassPVP : LevelManagerBase
{
    public const int LEFT_PATH = 1;
    public const int RIGHT_PATH = 2;
    public const string START_PANEL = "PvpPanelStart";

    public static LevelManagerMassPVP instance;

    /// <summary>
    /// The part (percent) of the server's hit points and attack that a hero fights with.
    /// </summary>
    public static int heroHpRatio = 100;
    public static int heroAttackRatio = 100;

    public static bool isLeftWin;
    private static bool inCastSkillScreenEffect;
    private static EBattleState battleSceneState;

    private List<ActorAIBase> leftHeroList = new List<ActorAIBase>();
    private List<ActorAIBase> rightHeroList = new List<ActorAIBase>();
    private List<Transform> castSkillEffectList = new List<Transform>();
    private PvpPanelStart startPanel;
    private int createIndex = 0;

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
            battleSceneState = EBattleState.NONE;
        }
    }

    public override void InitUIPanel()
    {
        if (UIPanelManagerMainCity.GetInstance() != null)
        {
            UIPanelManagerMainCity.GetInstance().Release();
        }
        UIPanelManagerMainCity.SetUIActive(false);
        UIPanelManagerBattle.SetUIActive(true);
    }

    public override void InitializeLevel()
    {
        panelManager = UIPanelManagerBattle.GetInstance();
        base.InitializeLevel();
        WaveRecord.Init(0, 0);
        inCastSkillScreenEffect = false;
        battleSceneState = EBattleState.INIT;
    }

    public override void InitLevelAttData()
    {
        if (LevelInfo.GetInstance().gameObject.GetComponent<PathfindingCenter>() == null)
        {
            LevelInfo.GetInstance().gameObject.AddComponent<PathfindingCenter>();
        }
        CreateHeroes(PvpDataCenter.leftHeroes, true, LEFT_PATH);
        CreateHeroes(PvpDataCenter.rightHeroes, false, RIGHT_PATH);
    }

    private void CreateHeroes(List<MassPVPHeroData> heroes, bool campHero, int pathId)
    {
        foreach (MassPVPHeroData data in heroes)
        {
            GameObject go = new GameObject("PvpHero_" + data.heroTmpl.heroID + "_" + (++createIndex));
            go.transform.parent = LevelInfo.GetInstance().transform;
            go.layer = LayerMask.NameToLayer("Hero");
            PvpHeroAI hero = go.AddComponent<PvpHeroAI>();
            hero.isCampHero = campHero;
            GetHeroList(campHero).Add(hero);
            hero.InitPath(pathId);
            hero.Init(data);
        }
    }

    /// <summary>
    /// The VS intro runs first: both sides slide in, then the VS shows, and the fight begins when it is over.
    /// </summary>
    public override void StartLevel()
    {
        base.StartLevel();
        panelManager.OpenPanel("BattleTipsSlider");
        startPanel = panelManager.OpenPanel(START_PANEL).GetComponent<PvpPanelStart>();
        startPanel.transRight.SetOnFinished(startPanel.PlayVs);
        startPanel.Init();
        battleSceneState = EBattleState.FORMATIONS;
    }

    void Update()
    {
        if (battleSceneState == EBattleState.FORMATIONS)
        {
            if (startPanel.UpdateAnim())
            {
                startPanel.HidePanel();
                StartBattle();
            }
        }
        else if (battleSceneState == EBattleState.FIGHTING)
        {
            CastReadySkills(leftHeroList);
            CastReadySkills(rightHeroList);
        }
    }

    public void StartBattle()
    {
        battleSceneState = EBattleState.FIGHTING;
        TDDebug.LogAI("pvp fight: " + PvpDataCenter.leftInfo.nickname + " vs " + PvpDataCenter.rightInfo.nickname, DebugLevel.Info);
        foreach (ActorAIBase hero in leftHeroList.ToArray())
        {
            ((PvpHeroAI)hero).StartBattle();
        }
        foreach (ActorAIBase hero in rightHeroList.ToArray())
        {
            ((PvpHeroAI)hero).StartBattle();
        }
    }

    /// <summary>
    /// No one plays the heroes here: each casts its active skill at its target as soon as the skill is ready.
    /// </summary>
    private void CastReadySkills(List<ActorAIBase> heroes)
    {
        foreach (ActorAIBase hero in heroes.ToArray())
        {
            if (inCastSkillScreenEffect)
            {
                return;
            }
            if (hero.canUpdate && hero.attackTarget != null && !hero.IsInCastSkillState())
            {
                hero.skillAI.CastActiveSkill(hero.attackTarget.transform.position);
            }
        }
    }

    public static bool IsFighting()
    {
        return instance != null && battleSceneState == EBattleState.FIGHTING;
    }

    /// <summary>
    /// The heroes of a side: the left side's are the camp heroes.
    /// </summary>
    public static List<ActorAIBase> GetHeroList(bool campHero)
    {
        return campHero ? instance.leftHeroList : instance.rightHeroList;
    }

    public void HeroKilled(PvpHeroAI hero)
    {
        TDDebug.LogAI(hero.actorInfo.name + " of " + (hero.isCampHero ? PvpDataCenter.leftInfo : PvpDataCenter.rightInfo).nickname
            + " is killed", DebugLevel.Info);
    }

    public void RemoveHero(PvpHeroAI hero)
    {
        GetHeroList(hero.isCampHero).Remove(hero);
        hero.Release();
        Destroy(hero.gameObject);
    }

    /// <summary>
    /// A side left without heroes loses.
    /// </summary>
    public static void CheckWinLose()
    {
        if (battleSceneState == EBattleState.END)
        {
            return;
        }
        if (instance.leftHeroList.Count == 0 || instance.rightHeroList.Count == 0)
        {
            instance.WinLose(instance.leftHeroList.Count > 0);
        }
    }

    public void WinLose(bool leftWin)
    {
        battleSceneState = EBattleState.END;
        isLeftWin = leftWin;
        ResetCastSkillEffects();
        inCastSkillScreenEffect = false;
        StopAllCoroutines();

        foreach (ActorAIBase hero in leftHeroList)
        {
            hero.WinLose(leftWin);
        }
        foreach (ActorAIBase hero in rightHeroList)
        {
            hero.WinLose(!leftWin);
        }
        TDDebug.LogAI("pvp result: " + (leftWin ? PvpDataCenter.leftInfo : PvpDataCenter.rightInfo).nickname + " wins, "
            + (leftWin ? PvpDataCenter.rightInfo : PvpDataCenter.leftInfo).nickname + " loses", DebugLevel.Info);
    }

    /// <summary>
    /// A skill's effect is shown above the darkened screen while the skill is cast.
    /// </summary>
    public void SetCastSkillEffects(Transform trans)
    {
        if (battleSceneState != EBattleState.FIGHTING)
        {
            return;
        }
        MUtils.SetAllChildLayer(trans, LayerMask.NameToLayer("CastSkillPlayer"));
        castSkillEffectList.Add(trans);
    }

    private void ResetCastSkillEffects()
    {
        foreach (Transform trans in castSkillEffectList)
        {
            if (trans == null)
            {
                continue;
            }
            MUtils.SetAllChildLayer(trans, LayerMask.NameToLayer(trans.GetComponent<EffectData>() != null ? "Effect" : "Hero"));
        }
        castSkillEffectList.Clear();
    }

    /// <summary>
    /// While a hero casts a skill the screen darkens and every other hero stands still.
    /// </summary>
    public void CastSkillScreenEffects(ActorAIBase myActor, bool show)
    {
        inCastSkillScreenEffect = show;
        if (show)
        {
            SetCastSkillEffects(myActor.transform);
        }
        else
        {
            ResetCastSkillEffects();
        }

        foreach (List<ActorAIBase> list in new List<ActorAIBase>[] { leftHeroList, rightHeroList })
        {
            foreach (ActorAIBase ai in list)
            {
                if (ai != myActor && ai.isInited)
                {
                    ai.actorAnim.ChangeCurAniSpeed(show ? 0 : 1);
                    ai.canUpdate = !show;
                }
            }
        }
    }

    public override void Release(bool half = false)
    {
        base.Release(half);
        foreach (ActorAIBase hero in leftHeroList)
        {
            hero.Release();
        }
        foreach (ActorAIBase hero in rightHeroList)
        {
            hero.Release();
        }
        leftHeroList.Clear();
        rightHeroList.Clear();
        battleSceneState = EBattleState.NONE;
    }
}
