/*
 * Runs one battle scene from loading to result. It switches the UI managers to the battle set,
 * reads the wave and level tables, scales enemy strength for club and war-highest modes, and
 * preloads heroes, enemies, end points and the NPC. It then moves a static state field through
 * INIT, FORMATIONS, PREPARING, FIGHTING and END. Update turns PREPARING into FIGHTING once asset
 * loading is over, counts battle time against the limit and triggers automatic hero sending.
 * Enemies spawn from one coroutine per subwave and are recycled through a static queue of inactive
 * objects keyed by monster ID. Static members reach the live object through `instance`, which
 * Awake sets and OnDestroy clears.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DataTable;
using UnityStandardAssets.ImageEffects;




public class LevelManagerBattle : LevelManagerBase
{
    /// <summary>
    /// Raised at the start of SpawnEnemy with the wave's ID, before any subwave coroutine is
    /// started.
    /// </summary>
    public delegate void WaveStartSpawnHandler(int waveID);
    public static event WaveStartSpawnHandler onWaveStartSpawnE;

    /// <summary>
    /// Time scale passed to Main.SetGameSlow while the boss-death effect is active.
    /// </summary>
    public const float BOSS_DIE_SLOW_SCALE = 0.5f;
    public const float BOSS_DIE_SLOW_TIME = 1f;
    /// <summary>
    /// Target for active plus preloaded heroes in PreLoadInHeros. For example, with 1 entry in
    /// heroList and 1 in preloadList, 2 more heroes are preloaded.
    /// </summary>
    public const int PRELOAD_HERO_COUNT = 4;

    /// <summary>
    /// Pool of deactivated monster objects keyed by monster template ID. RemoveMonster enqueues
    /// into it and CreateMonster dequeues and reactivates from it. It is static, so it outlives
    /// this component until UnloadMonstersAssets empties it.
    /// </summary>
    private static Dictionary<int, Queue<GameObject>> monsterObjectQueue = new Dictionary<int, Queue<GameObject>>();
    /// <summary>
    /// Rebuilt by CreateTowerList with one controller per tower mark.
    /// </summary>
    public static List<TowerCtrl> towerCtrlList = new List<TowerCtrl>();
    /// <summary>
    /// Set from the wave's start mana in InitWaveData and kept within 0..maxMana by ChangeMana.
    /// </summary>
    public static float curMana;
    public static float maxMana;
    /// <summary>
    /// Shared battle phase, read by the static IsFormation/IsFighting/IsEnd/CanCastSkill checks and
    /// by Update to choose what to do each frame.
    /// </summary>
    private static EBattleState battleSceneState;
    /// <summary>
    /// Hero skills kept in descending skillOrder. A skill's index is the slot it gets in the battle
    /// panel's skill UI.
    /// </summary>
    private static List<SkillAIHero> skillAIHeroList = new List<SkillAIHero>();
    public static bool isFirstPlay = false;

    /// <summary>
    /// Asset names requested in GetMainFilesToBeDownload; their reference counts are dropped again
    /// in a full Release.
    /// </summary>
    private string[] endPointResouces = new string[] { "ZhongDian01_GuangXiao01", "ZhongDian01_ShouJi01", "ZhongDian01_SiWang01" };

    private string[] commonEffectRes = new string[] { "chusheng", "kongtawei", "siwang", "xuanzhongtawei", "Hero_Flag", "Ui_ZhanDouKaiShi", "Ui_BossChuXian", "suduxian" , "GhostFire", "ChangJing_HuiLanDian"};

    /// <summary>
    /// Becomes true only when CheckSpawn finds every subwave marked spawned. CheckWinLose needs it
    /// and an empty enemy list before declaring a win.
    /// </summary>
    private bool allEnemySpawed = false;

    /// <summary>
    /// Battle time limit in seconds from StaticDataCenter.GetTime. A value of 0 or less means no
    /// countdown and no timeout.
    /// </summary>
    private float limitTime;

    public int newMonsterId;
    /// <summary>
    /// Both counters and totalMonsterNum are reset in StartBattle. totalMonsterNum is the sum of
    /// monsterNum over all subwaves.
    /// </summary>
    public int enemyKilledNum = 0;
    public int enemyDiedNum = 0;
    public int totalMonsterNum;

    public NpcAI npcAI;
    public EnemyAI bossAI;

    public static LevelManagerBattle instance;

    public static UIBattlePanel battlePanel = null;
    public static UIPostedPanel postedPanel = null;
    public static TowerCtrl curSelectTower = null;

    public static BattleNormalSetVO waveData;
    public static BattleLevelInfoVO levelData;

    /// <summary>
    /// Percentage-style multipliers taken from the wave table. InitializeLevel may rescale them by
    /// a factor where 10000 means unchanged.
    /// </summary>
    public static int enemyHpRatio;
    public static int enemyAttackRatio;

    /// <summary>
    /// Reset to 0 in InitLevelAttData.
    /// </summary>
    public static int actorLoaded;
    /// <summary>
    /// Frame countdown used only in the FORMATIONS state. The newbie wave sets it to 5, and when
    /// Update brings it to 0 the fight is started automatically.
    /// </summary>
    private int autoStartBattle;
    /// <summary>
    /// True while the cast-skill darkening is shown. While set, Update's fighting branch is skipped
    /// (so battle time pauses) and CanCastSkill refuses.
    /// </summary>
    public static bool inCastSkillScreenEffect;

    private void Awake()
    {
        // Static methods reach the live battle through this field.
        instance = this;
    }

    void OnDestroy()
    {
        // With instance null, the static state checks return their defaults instead of reading
        // stale state.
        instance = null;
        // Persists the first-play flag that JudgeFirstPlay may have written.
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Releases any login, main-city, club or war-highest UI manager that exists, then leaves only
    /// the battle UI active.
    /// </summary>
    public override void InitUIPanel()
    {
        //关闭登录界面
        if (UIPanelManagerMainCity.GetInstance() != null)
        {
            UIPanelManagerMainCity.GetInstance().Release();
        }

        if (UIPanelManagerLogin.GetInstance() != null)
        {
            UIPanelManagerLogin.GetInstance().Release();
        }

        if (UIPanelManagerClub.GetInstance() != null)
        {
            UIPanelManagerClub.GetInstance().Release();
        }

        if (UIPanelManagerWarhighest.GetInstance() != null)
        {
            UIPanelManagerWarhighest.GetInstance().Release();
        }

        UIPanelManagerLogin.SetUIActive(false);
        UIPanelManagerMainCity.SetUIActive(false);
        UIPanelManagerBattle.SetUIActive(true);
        UIPanelManagerClub.SetUIActive(false);
        UIPanelManagerWarhighest.SetUIActive(false);
    }

    public override void InitializeLevel()
    {
        // Assigned before the base initialisation runs.
        panelManager = UIPanelManagerBattle.GetInstance();

        base.InitializeLevel();

        // The wave template comes from Main.waveID. In war-highest mode its mapID is overwritten
        // on the returned template object and Main.levelID is taken from the war-highest data.
        waveData = StaticDataCenter.GetBattleNormalTemplate(Main.waveID);

        if (Main.battleType == BattleType.WARHIGHEST_BATTLE)
        {
            if (WarhighestDataCenter.curEnterWaveData != null)
            {
                waveData.mapID = WarhighestDataCenter.curEnterWaveData.mapId;
            }

            Main.levelID = WarhighestDataCenter.curEnterLevelID;
        }

        enemyHpRatio = waveData.hpRatio;
        enemyAttackRatio = waveData.atkRatio;

        if (Main.IsInClubPveBattle())
        {
            ClubBattleTemplateVO castleData = ClubBattleTemplateVODataCenter.GetTemplateVO(ClubBattleDataCenter.myCastleId, true);
            // The product is computed before the division, so precision is kept and the result is
            // truncated. For example, hpRatio 12000 with PVEFightRatio 5000 gives 12000*5000/10000
            // = 6000. The product must fit in an int.
            enemyHpRatio = enemyHpRatio * castleData.PVEFightRatio / 10000;
            enemyAttackRatio = enemyAttackRatio * castleData.PVEFightRatio / 10000;
        }

        if (Main.IsInWarHighestPveBattle())
        {
            WarhighestFightRatioTemplateVO ratioData = WarhighestFightRatioTemplateVODataCenter.GetTemplateVO(WarhighestDataCenter.curEnterWaveData.waveIndex, true);
            // Without a ratio row for this wave index, the unscaled wave ratios are kept.
            if (ratioData != null)
            {
                enemyHpRatio = enemyHpRatio * ratioData.fightRatio / 10000;
                enemyAttackRatio = enemyAttackRatio * ratioData.fightRatio / 10000;
            }
            
        }

        newMonsterId = waveData.newMonsterID;
        // Prepares the wave's monster configuration and the battle record before the state is set
        // to INIT.
        ConfigTemplateMethod.InitWaveMonsters(waveData);
        WaveRecord.Init(Main.levelID, Main.waveID);

        battleSceneState = EBattleState.INIT;
    }

    /// <summary>
    /// Adds a fresh TowerCtrl component to each tower mark's object. The list is cleared first so
    /// it holds one entry per mark.
    /// </summary>
    public void CreateTowerList()
    {
        towerCtrlList.Clear();
        foreach (TowerMark tm in towerMarkList)
        {
            TowerCtrl tc = tm.gameObject.AddComponent<TowerCtrl>();
            towerCtrlList.Add(tc);
        }
    }

    public override void GetMainFilesToBeDownload()
    {
        base.GetMainFilesToBeDownload();

        // Asset loads are queued with no callback. Update later waits on
        // AssetBundleLoader.IsLoadAssetOver before the battle starts.
        for (int i = 0; i < endPointResouces.Length; ++i)
        {
            AssetBundleLoader.GetInstance().LoadAsset(endPointResouces[i], null);
        }

        for (int i = 0; i < commonEffectRes.Length; ++i)
        {
            AssetBundleLoader.GetInstance().LoadAsset(commonEffectRes[i], null);
        }

        // End points and the NPC are created here, during the download phase, so they exist before
        // InitLevelAttData and StartLevel.
        for (int i = 0; i < endMarkList.Count; ++i)
        {
            CreateEndPoint(endMarkList[i]);
        }

        CreateNpc(npcMark);
    }

    /// <summary>
    /// Also caches levelData from the wave's levelID. StartLevel and StartBattle read
    /// levelData.soundID1 and soundID2, so this must run first.
    /// </summary>
    public override void LoadSoundFile()
    {
        if (waveData != null)
        {
            AudioMgr.OnlyLoadSoundFile("yinxiao/a_zhandoukaishi");
            int levelID = waveData.levelID;
            // A missing level row leaves levelData null, and no level music is preloaded.
            levelData = StaticDataCenter.GetBattleLevelInfoTemplate(levelID);
            if (levelData != null)
            {
                SoundTemplateVO vo = SoundTemplateVODataCenter.GetTemplateVO(levelData.soundID1, true);
                if (vo != null)
                {
                    AudioMgr.OnlyLoadSoundFile(vo.soundName);
                }
                vo = SoundTemplateVODataCenter.GetTemplateVO(levelData.soundID2, true);
                if (vo != null)
                {
                    AudioMgr.OnlyLoadSoundFile(vo.soundName);
                }
            }
        }
    }

    /// <summary>
    /// Does nothing without a LevelInfo. Otherwise it makes sure a PathfindingCenter component is
    /// present before towers and auto-send data are set up.
    /// </summary>
    public override void InitLevelAttData()
    {
        if (LevelInfo.GetInstance() == null)
        {
            return;
        }

        PathfindingCenter pathFinding = LevelInfo.GetInstance().gameObject.GetComponent<PathfindingCenter>();
        if (null == pathFinding)
        {
            LevelInfo.GetInstance().gameObject.AddComponent<PathfindingCenter>();
        }

        JudgeFirstPlay();
        CreateTowerList();

        actorLoaded = 0;

        AutoSendHeroToBattle.Init(Main.waveID);
    }

    /// <summary>
    /// Enters the formation phase. It plays the first level track, resets mana, grabs the battle
    /// panel, opens the tip, talk and posted panels, and runs the guide checks. It then switches to
    /// FORMATIONS and puts every hero in the Born state.
    /// </summary>
    public override void StartLevel()
    {
        base.StartLevel();
        AudioMgr.PlayBackGround(levelData.soundID1);

        InitWaveData();

        battlePanel = UIPanelManagerBattle.GetInstance().GetPanel("UIBattlePanel", false) as UIBattlePanel;

        BattleUISkillCtrl.Reset();

        UIPanelManagerBattle.GetInstance().OpenPanel("BattleTipsSlider");
        UIPanelManagerBattle.GetInstance().OpenPanel("TalkTips");
        postedPanel = UIPanelManagerBattle.GetInstance().OpenPanel("UIPostedPanel") as UIPostedPanel;

        CheckBeginnersGuide();

        battleSceneState = EBattleState.FORMATIONS;
        AllHeroBorn();
    }


    /// <summary>
    /// Replays the wave without reloading the scene. StopLevel stops the spawn coroutines first,
    /// then spawn flags, enemies, towers, actors, end points and interactive objects are reset, and
    /// StartLevel runs again.
    /// </summary>
    public void Restart()
    {

        battleSceneState = EBattleState.FORMATIONS;
        EffectPoolManager.StopAllEffect();

        StopLevel();

        allEnemySpawed = false;
        // Spawn flags must be cleared, or CheckSpawn could report the wave as fully spawned on the
        // replay.
        WaveMonster[] monsters = ConfigTemplateMethod.GetMonsterConfig(waveData);
        foreach (WaveMonster wm in monsters)
        {
            wm.spawned = false;
        }

        DeactiveAllEnmey();

        foreach (TowerCtrl tower in towerCtrlList)
        {
            // 1: 清理英雄
            if (tower.towerID < 0)
            {
                ClearHero(tower);
            }

            // 2: 初始化炮塔
            tower.InitTower();

            // 3: 播放特效
            if (tower.towerID >= 0)
            {
                if (tower.myHero == null)
                {
                    tower.PlayNoHeroEffect();
                }
            }
        }

        WaveRecord.Init(Main.levelID, Main.waveID);

        // 3、激活Actor
        for (int i = heroList.Count - 1; i >= 0; i--)
        {
            ActorAIBase actorAI = heroList[i];
            actorAI.Clear();

            NpcAI npcai = actorAI as NpcAI;
            if (npcai != null)
            {
                npcai.Init(npcai.playerKey, npcai.heroTemp.heroID);
            }
            else
            {
                // An exact type match, so only plain SummonAI entries are pooled. Other hero
                // entries are only cleared.
                if (typeof(SummonAI) == actorAI.GetType())
                {
                    DestoryMonster(actorAI);
                }
            }
        }

        foreach (EndPointAI ep in endPointList)
        {
            ep.Init(ep.actorInfo.myId);
        }

        TalkTipItemManager.GetInstance().DestroyAllTips();

        BattleTipsMgr.instance.HideNumTipObjects();

        for (int i = 0; i < interactiveList.Count; i++)
        {
            InteractiveMark interactiveMark = interactiveList[i];
            InteractiveAI interactiveAI = interactiveMark.GetComponentInChildren<InteractiveAI>();
            if (interactiveAI != null)
            {
                interactiveAI.Init(interactiveMark.id);
            }
        }

        AutoSendHeroToBattle.Init(Main.waveID);
        BubbleDialogueLogic.StopAll();

        StartLevel();
    }

    /// <summary>
    /// Restores normal game speed, returns highlighted objects to their layers, ends the boss-death
    /// slow motion and stops all coroutines, which includes the subwave spawners.
    /// </summary>
    public void StopLevel()
    {
        Main.SetGameSpeed(1f);

        ResetCastSkillEffects();

        if (isPlayBossDieEffect)
        {
            BossDieEffect(false);
        }

        StopAllCoroutines();
    }

    /// <summary>
    /// Mana is reset only when wave data exists. Otherwise the previous values stay.
    /// </summary>
    public void InitWaveData()
    {
        if (waveData != null)
        {
            curMana = waveData.startMana;
            maxMana = waveData.manaCap;
        }
    }

    /// <summary>
    /// The newbie wave always counts as a first play. For the player's highest reached wave, it is
    /// a first play only while the "IsNewNormalWavePlayed" preference is not 1. With no key stored,
    /// GetInt returns -1, so the result is true and the key is set to 1. Every other wave is not a
    /// first play.
    /// </summary>
    public void JudgeFirstPlay()
    {
        if (Main.waveID == BeginnersGuideLogic.NEWBIE_WAVE)
        {
            isFirstPlay = true;
            return;
        }

        // The preference key is a single global one, not one per wave, so once it is set, later
        // highest waves read it as already played.
        if (RoleDataCenter.roleInfoData.roleWarBean.maxWave == Main.waveID)
        {
            isFirstPlay = PlayerPrefs.GetInt("IsNewNormalWavePlayed", -1) != 1 ? true : false;

            if (isFirstPlay)
            {
                PlayerPrefs.SetInt("IsNewNormalWavePlayed", 1);
            }
        }
        else
        {
            isFirstPlay = false;
        }
    }

    /// <summary>
    /// Creates and initialises one object per monster ID in the wave, then immediately deactivates
    /// it into the pool, so the first real spawn reuses an already loaded object.
    /// </summary>
    public override void PreLoadEnemeys()
    {
        List<int> monsterIDList = ConfigTemplateMethod.GetMonsterIDs();
        for (int i = 0; i < monsterIDList.Count; i++)
        {
            int monsterID = monsterIDList[i];
            EnemyAI enemy = CreateMonster(monsterID) as EnemyAI;

            enemy.Init(monsterID);
            DestoryMonster(enemy);
        }
    }

    /// <summary>
    /// Preloads, under role key 0, every GM-table hero configured for this wave with an automatic
    /// entry type above 0.
    /// </summary>
    public override void PreLoadNewGuideHeros()
    {
        GMTemplateVO[] GMArray = GMTemplateVODataCenter.instance.array;
        foreach (GMTemplateVO vo in GMArray)
        {
            if (vo.wave == Main.waveID && vo.heroAutoEnterBattleType > 0)
            {
                PreloadHero(0, vo.itemID);
            }
        }
    }

    /// <summary>
    /// 预加载我方战斗英雄
    /// </summary>
    /// <returns></returns>
    public override bool PreLoadInHeros(bool force)
    {
        // Returns false when LevelTowerHero.Init fails. Otherwise it preloads up to
        // PRELOAD_HERO_COUNT minus active and already preloaded heroes, and returns true even if
        // nothing was loaded.
        if (LevelTowerHero.Init(force))
        {
            // Can be zero or negative, in which case none of the while loops run. Inside each
            // branch the local heroList hides the field.
            int loadCount = PRELOAD_HERO_COUNT - heroList.Count - preloadList.Count;
            if (Main.IsInClubPveBattle())
            {
                List<ClubHeroHelpInfo> heroList = ClubBattleDataCenter.GetCastleHeroList(-1);
                int index = 0;
                int count = heroList.Count;
                // Walks the mode's hero source in order until the budget is used or the list ends.
                // Heroes that PreloadHero skips as duplicates don't use up the budget.
                while (loadCount > 0)
                {
                    if (index >= count)
                    {
                        break;
                    }
                    if (PreloadHero(heroList[index].rolekey, heroList[index].heroDetailed.heroId))
                    {
                        loadCount--;
                    }
                    index++;
                }
            }
            else if (Main.IsInWarHighestPveBattle())
            {
                List<HeroAttributeBean> heroList = WarhighestDataCenter.GetHerolist(WarhighestDataCenter.curEnterLevelID);
                int index = 0;
                int count = heroList.Count;
                while (loadCount > 0)
                {
                    if (index >= count)
                    {
                        break;
                    }

                    if (PreloadHero(heroList[index].key, (int)heroList[index].heroId))
                    {
                        loadCount--;
                    }
                    index++;
                }
            }
            else
            {
                List<HeroData> heroList = HeroDataCenter.GetHeroData();
                int index = 0;
                int count = HeroDataCenter.GetHeroDataCount();

                while (loadCount > 0)
                {
                    if (index >= count)
                    {
                        break;
                    }
                    
                    // In normal battles every hero is preloaded under the player's own role key.
                    if (PreloadHero(RoleDataCenter.roleInfoData.roleInfoBean.roleKey, heroList[index].heroTmpl.heroID))
                    {
                        loadCount--;
                    }

                    index++;
                }
            }

            return true;
        }

        return false;
    }

    /// <summary>
    /// Returns false without creating anything if a hero with this ID is already active or
    /// preloaded. Otherwise it creates an inactive hero in the preload list, initialises it and
    /// returns true.
    /// </summary>
    private bool PreloadHero(long roleKey, int heroID)
    {
        //已激活，不用预加载
        foreach (ActorAIBase heroAI in heroList)
        {
            HeroAI hero = heroAI as HeroAI;
            if (hero != null && heroID == hero.heroTemp.heroID)
            {
                return false;
            }
        }

        //已预加载，不用预加载
        if (GetHeroFromPreload(heroID, false) != null)
        {
            return false;
        }

        HeroAI heroTemp = CreateHero(heroID, false);
        heroTemp.Init(roleKey, heroID);
        return true;
    }

    /// <summary>
    /// Runs the stage-1 auto-send check and the wave's opening dialogue. waveOpenDlg is set to -1
    /// after it plays so it plays only once. It then runs the guide events and, on the newbie wave,
    /// arms the automatic start.
    /// </summary>
    private void CheckBeginnersGuide()
    {
        AutoSendHeroToBattle.TryAutoSendHeroToBattle(Main.waveID, 1, 0);

        if (DialogueLogic.waveOpenDlg > 0)
        {
            DialogueLogic.PlayDialog(DialogueLogic.waveOpenDlg, false);
            DialogueLogic.waveOpenDlg = -1;
        }

        TryOpenDialog(Main.waveID, EmDialogueType.enterBattleDlg, 0);

        BeginnersGuideLogic.ProcessEvent(EmGuideEvent.EnterInstance, Main.waveID);
        if (BeginnersGuideLogic.isFirstPurpleHeroGuideEnable)
        {
            BeginnersGuideLogic.ProcessEvent(EmGuideEvent.NewFunctionOpened, 45);
        }

        if (Main.waveID == BeginnersGuideLogic.NEWBIE_WAVE)
        {
            autoStartBattle = 5;
        }
    }

    /// <summary>
    /// Every entry in heroList, including the NPC and any summons, gets the Born state.
    /// </summary>
    public void AllHeroBorn()
    {
        foreach (ActorAIBase heroAI in heroList)
        {
            heroAI.ChangeState(ActorStatus.Born);
        }
    }

    /// <summary>
    /// Only valid from FORMATIONS. It switches to PREPARING, and Update starts the battle once
    /// asset loading is over. Any other state only logs an error.
    /// </summary>
    public void StartPrepare()
    {
        if (battleSceneState == EBattleState.FORMATIONS)
        {
            EffectController.PlayEffectRelease(92, transform.position);
            battleSceneState = EBattleState.PREPARING;
        }
        else
        {
            Debug.LogError("StartPrepare() is called when battleSceneState != EBattleState.FORMATIONS");
        }
    }

    /// <summary>
    /// 能否释放主动技能
    /// </summary>
    /// <returns></returns>
    public static bool CanCastSkill()
    {
        // With no battle running, casting is allowed.
        if (instance == null)
        {
            return true;
        }

        if (battleSceneState == EBattleState.FIGHTING && !inCastSkillScreenEffect)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Enters FIGHTING. It switches to the second level track, resets the kill counters and sets up
    /// the panel's health, mana and duration bars. It then starts the clocks, starts actors and
    /// spawning, and runs the start-of-battle dialogue and guide events.
    /// </summary>
    public void StartBattle()
    {
        battleSceneState = EBattleState.FIGHTING;

        AudioMgr.PlaySound(27);
        AudioMgr.PlayBackGround(levelData.soundID2);

        enemyKilledNum = 0;
        enemyDiedNum = 0;
        totalMonsterNum = 0;
        if (waveData != null)
        {
            // The longest totalDuration among subwaves; for example, subwaves of 30000 and 45000
            // give 45000. It is passed to the panel as the overall wave length.
            int maxDuration = 0;
            foreach (WaveMonster subWave in ConfigTemplateMethod.GetMonsterConfig(waveData))
            {
                totalMonsterNum += subWave.monsterNum;
                if (subWave.totalDuration > maxDuration)
                {
                    maxDuration = subWave.totalDuration;
                }
            }

            battlePanel.InitBattlePanel(waveData.endHP, waveData.manaCap, waveData.startMana, maxDuration);
            limitTime = StaticDataCenter.GetTime(waveData.time);
            if (limitTime > 0)
            {
                battlePanel.ShowCountDownTime(0, limitTime);
            }
        }

        UIPanelManagerBattle.GetInstance().OpenPanel("BattleTipsSlider");
        UIPanelManagerBattle.GetInstance().OpenPanel("TalkTips");

        PathfindingCenter.UpdateShowPathLine(false);

		// battleTime adds up scaled frame time in Update, while battleUnscaledTime holds the start
		// timestamp until WinLose turns it into elapsed time.
		battleTime = 0;
		battleUnscaledTime = Time.unscaledTime;

        // 1: 通知Actor战斗开始
        ActorStartBattle();

        if (TowerCtrl.selectedTower != null)
        {
            TowerCtrl.selectedTower.StopNoHeroSelectEffect();
        }

        // A start-of-battle dialogue pauses the tutorial, and OnDialoguePlayEnd resumes it.
        if (TryOpenDialog(Main.waveID, EmDialogueType.startBattleDlg, -1))
        {
            battlePanel.tutorialCtrl.Pause();
        }

        BubbleDialogueLogic.TryOpenDialogue(EmBubbleDlgOpenEvent.StartBattle, Main.waveID);
        BeginnersGuideLogic.ProcessEvent(EmGuideEvent.StartBattle, Main.waveID);
    }

    /// <summary>
    /// Starts interactive objects, refreshes the skill UI and starts every NPC whose object is
    /// active and every end point. Enemy spawning is started last.
    /// </summary>
    private void ActorStartBattle()
    {
        foreach (InteractiveMark interactive in interactiveList)
        {
            interactive.GetComponentInChildren<InteractiveAI>().StartBattle();
        }

        ResetSkillUI();

        for (int i = 0; i < heroList.Count; ++i)
        {
            NpcAI npcai = heroList[i] as NpcAI;
            if (npcai != null && npcai.gameObject.activeInHierarchy)
            {
                npcai.StartBattle();
            }
        }

        foreach (EndPointAI ep in endPointList)
        {
            ep.StartBattle();
        }

        SpawnEnemy(waveData);
    }

    /// <summary>
    /// Reuses a preloaded end point with the mark's ID when there is one. Otherwise it builds a new
    /// object with a 100x200x100 box collider raised 100 units, so the box sits on the pivot. A
    /// null mark is ignored.
    /// </summary>
    public void CreateEndPoint(EndPointMark mark)
    {
        if (mark == null)
        {
            return;
        }

        EndPointAI endPointAI = GetHeroFromPreload(mark.id, true) as EndPointAI;
        if (endPointAI == null)
        {
            GameObject point = new GameObject();
            point.name = "EndPoint" + mark.id;
            point.layer = LayerMask.NameToLayer("Hero");
            if (point.GetComponent<BoxCollider>() == null)
            {
                BoxCollider bCollider = point.AddComponent<BoxCollider>();
                bCollider.size = new Vector3(100, 200, 100);
                bCollider.center = new Vector3(0, 100, 0);
            }
            endPointAI = point.AddComponent<EndPointAI>();
        }

        // The end point is parented to the mark with an identity local transform, and its guard
        // direction is the mark's world yaw.
        endPointList.Add(endPointAI);

        if (endPointAI != null)
        {
            endPointAI.transform.parent = mark.transform;
            endPointAI.transform.localScale = Vector3.one;
            endPointAI.transform.localPosition = Vector3.zero;
            endPointAI.transform.localRotation = Quaternion.identity;
            endPointAI.gameObject.SetActive(true);
            endPointAI.guardAngle = mark.transform.rotation.eulerAngles.y;
            endPointAI.Init(mark.id);
        }
    }

    /// <summary>
    /// Places the defended NPC at the NPC mark. A non-zero defenseModeNPC in the wave overrides the
    /// mark's ID before lookup, and the NPC is initialised with role key 0.
    /// </summary>
    public void CreateNpc(NpcMark mark)
    {
        if (mark == null)
        {
            return;
        }

        //设置NPC
        if (waveData.defenseModeNPC != 0)
        {
            npcMark.id = waveData.defenseModeNPC;
        }

        // A preloaded NPC is reused as it is. Only a newly built one is added to heroList here. If
        // the hero template is missing, npcAI stays null and no NPC is placed.
        npcAI = GetHeroFromPreload(mark.id, true) as NpcAI;
        if (npcAI == null)
        {
            HeroTemplateVO heroTemplate = StaticDataCenter.GetHeroTemplate(npcMark.id);
            if (heroTemplate != null)
            {
                GameObject point = new GameObject();
                point.name = "NPC_" + heroTemplate.heroID;
                point.transform.parent = npcMark.transform;
                point.transform.localScale = Vector3.one;
                point.transform.localPosition = Vector3.zero;
                point.layer = LayerMask.NameToLayer("Hero");
                npcAI = point.AddComponent<NpcAI>();
                npcAI.isNpc = true;
                npcAI.isCampHero = true;

                heroList.Add(npcAI);
            }
        }

        if (npcAI != null)
        {
            npcAI.guardAngle = npcMark.transform.rotation.eulerAngles.y;
            npcAI.Init(0, npcMark.id);
        }
    }

    /// <summary>
    /// Increasing counter shared by hero, summon and enemy names, so repeated spawns of one
    /// template get distinct object names.
    /// </summary>
    private int createIndex = 0;

    /// <summary>
    /// Returns null when the hero template is missing. It reuses a preloaded hero of that ID or
    /// builds a new one with a collider on the Hero layer. An active hero joins heroList and is
    /// activated. An inactive one is moved to the preload list.
    /// </summary>
    public HeroAI CreateHero(int heroID, bool active = true)
    {
        HeroTemplateVO heroTemp = StaticDataCenter.GetHeroTemplate(heroID);
        if (heroTemp != null)
        {
            HeroAI ai = GetHeroFromPreload(heroTemp.heroID, active) as HeroAI;
            if (ai == null)
            {
                GameObject point = new GameObject();
                point.name = "Hero_" + heroID + "_" + (++createIndex);

                if (point.GetComponent<BoxCollider>() == null)
                {
                    BoxCollider bCollider = point.AddComponent<BoxCollider>();
                    bCollider.size = new Vector3(100, 200, 100);
                    bCollider.center = new Vector3(0, 100, 0);
                }
                
                ai = point.AddComponent<HeroAI>();
                ai.isCampHero = true;
                point.layer = LayerMask.NameToLayer("Hero");
            }

            if (active)
            {
                heroList.Add(ai);
                ai.gameObject.SetActive(true);
            }
            else
            {
                MoveHeroToPreload(ai);
            }

            return ai;
        }

        return null;
    }

    /// <summary>
    /// Places a newly activated hero on a tower: parents it with a zero local offset and
    /// initialises it with the role key. It then switches the tower to the Tower layer and hands it
    /// the hero. The birth sound plays only in formation or fighting.
    /// </summary>
    public void CreateHero(TowerCtrl tower, long roleKey, int heroID)
    {
        HeroAI heroAI = CreateHero(heroID);
        if (heroAI != null)
        {
            heroAI.transform.parent = tower.transform;
            heroAI.transform.localScale = Vector3.one;
            heroAI.transform.localPosition = Vector3.zero;
            heroAI.Init(roleKey, heroID);

            if (tower != null)
            {
                tower.gameObject.layer = LayerMask.NameToLayer("Tower");
                tower.SendHero(heroAI);
            }

            if (IsFormation() || IsFighting())
            {
                AudioMgr.PlaySound(heroAI.heroTemp.chusheng);
            }
        }
    }

    /// <summary>
    /// Drops the hero's skill slot, parks it in the preload list and removes it from heroList. If
    /// the preload list then has 2 or more entries, or more than 10 together with the active
    /// heroes, the oldest preload entry is released and destroyed and unused assets are unloaded.
    /// For example, with 1 already preloaded the list reaches 2 and the oldest is dropped, leaving
    /// 1.
    /// </summary>
    private void RemoveHero(HeroAI heroAI)
    {
        if (heroAI == null)
        {
            Debug.LogError("RemoveHero heroAI = null");
            return;
        }

        skillAIHeroList.Remove(heroAI.skillAI as SkillAIHero);
        MoveHeroToPreload(heroAI);

        heroList.Remove(heroAI);

        if (preloadList.Count + heroList.Count > 10 || preloadList.Count >= 2)
        {
            heroAI = preloadList[0] as HeroAI;
            if (heroAI != null)
            {
                heroAI.Release();
            }
            Destroy(preloadList[0].gameObject);
            preloadList.RemoveAt(0);

            Resources.UnloadUnusedAssets();
        }
    }

    /// <summary>
    /// Spawns one enemy on a path at the given path distance. A missing template logs and returns.
    /// InitPath runs before Init, then the report count, any per-monster dialogue and the stage-2
    /// auto-send check follow.
    /// </summary>
    private void CreateMonster(int monsterId, int pathID, float pathDist, Vector3 posBirth)
    {
        MonsterTemplateVO monsterTemp = StaticDataCenter.GetMonsterTemplate(monsterId);
        if (monsterTemp == null)
        {
            Debug.LogError("在monster表中没有id = " + monsterId);
            return;
        }

        AudioMgr.PlaySound(monsterTemp.chusheng);
        EnemyAI enemyAI = CreateMonster(monsterId) as EnemyAI;
        enemyAI.InitPath(pathID, pathDist, posBirth);

        enemyAI.Init(monsterId);

        enemyAI.reportMonster.monsterCount++;

        TryOpenDialog(Main.waveID, EmDialogueType.battlingDlg, monsterId);
       
        AutoSendHeroToBattle.TryAutoSendHeroToBattle(Main.waveID, 2, monsterId);
    }

    /// <summary>
    /// 第1步，创建Enemy对象
    /// </summary>
    /// <param name="monsterId"></param>
    /// <returns></returns>
    public ActorAIBase CreateMonster(int monsterId, bool isCampHero = false)
    {
        GameObject monsterRoot = null;
        LevelInfo level = LevelInfo.GetInstance();
        if (monsterObjectQueue.ContainsKey(monsterId) && monsterObjectQueue[monsterId].Count > 0)
        {
            monsterRoot = monsterObjectQueue[monsterId].Dequeue();
            monsterRoot.SetActive(true);
        }
        else
        {
            monsterRoot = new GameObject();
            monsterRoot.transform.localScale = Vector3.one;
            if (isCampHero)
            {
                monsterRoot.transform.parent = level.transform;
                monsterRoot.layer = LayerMask.NameToLayer("Hero");
            }
            else
            {
                monsterRoot.transform.parent = level.enemyRoot;
                monsterRoot.layer = LayerMask.NameToLayer("Enemy");
            }
        }

        if (isCampHero)
        {
            monsterRoot.name = "summon_" + monsterId + "_" + (++createIndex);
            SummonAI summon = monsterRoot.GetComponent<SummonAI>();
            if (summon == null)
            {
                summon = monsterRoot.AddComponent<SummonAI>();
            }
            summon.isCampHero = true;
            instance.heroList.Add(summon);
            return summon;
        }
        else
        {
            monsterRoot.name = "enemy_" + monsterId + "_" + (++createIndex);
            EnemyAI enemy = monsterRoot.GetComponent<EnemyAI>();
            if (enemy == null)
            {
                enemy = monsterRoot.AddComponent<EnemyAI>();
            }
            enemy.isCampHero = false;
            instance.enemyList.Add(enemy);
            return enemy;
        }
    }

    /// <summary>
    /// Deactivates the actor before pooling it, so pooled objects are always inactive until
    /// CreateMonster takes them again. Null is ignored.
    /// </summary>
    public static void DestoryMonster(ActorAIBase actorAI)
    {
        if (actorAI == null)
        {
            return;
        }

        actorAI.gameObject.SetActive(false);
        RemoveMonster(actorAI);
    }

    /// <summary>
    /// Returns without pooling if the actor is not in its side's list, so removing it twice never
    /// enqueues it twice. The pool key is the monster ID from the summon or enemy template.
    /// </summary>
    public static void RemoveMonster(ActorAIBase actorAI)
    {
        int monsterId;
        if (actorAI.isCampHero)
        {
            if (!instance.heroList.Contains(actorAI)) return;
            instance.heroList.Remove(actorAI);

            monsterId = (actorAI as SummonAI).summonTemp.monsterID;
        }
        else
        {
            if (!instance.enemyList.Contains(actorAI)) return;
            instance.enemyList.Remove(actorAI);

            monsterId = (actorAI as EnemyAI).enemyTemp.monsterID;
        }

        if (!monsterObjectQueue.ContainsKey(monsterId))
        {
            monsterObjectQueue.Add(monsterId, new Queue<GameObject>());
        }
        monsterObjectQueue[monsterId].Enqueue(actorAI.gameObject);
    }

    /// <summary>
    /// The monster ID comes from the skill effect's attribute. A hero-side summoner is traced to
    /// its hero, directly or through a summon's own summoner, and the summon lasts the effect's
    /// duration. An enemy summoner instead spawns a normal enemy on its own path, at its current
    /// path distance.
    /// </summary>
    public void CreateSummon(SkillEffectTemplateVO skillEffectTempVO, Vector3 posBirth, ActorAIBase summoner)
    {
        int monsterId = skillEffectTempVO.attribute;
        if (summoner.isCampHero)
        {
            HeroAI summonerHero = summoner as HeroAI;
            if (summonerHero == null)
            {
                summonerHero = (summoner as SummonAI).summoner;
                if (summonerHero == null)
                {
                    Debug.LogError("CreateSummon: summoner is not hero." + summoner.name);
                    return;
                }
            }

            float duration = StaticDataCenter.GetTime(skillEffectTempVO.duration);
            SummonAI monsterAI = CreateMonster(monsterId, isCampHero: true) as SummonAI;
            monsterAI.summoner = summonerHero;
            // Only the SummonShadow effect type sets destroyFollowSummoner. Every other summon
            // type leaves it false.
            monsterAI.destroyFollowSummoner = skillEffectTempVO.type == (int)SkillEffectPoint.SummonShadow ? true : false;
            monsterAI.name = "summon_" + monsterId + "_" + (++createIndex);
            monsterAI.transform.position = posBirth;
            monsterAI.transform.rotation = summoner.transform.rotation;

            monsterAI.Init(monsterId, posBirth, duration);

            monsterAI.reportMonster.monsterCount++;
        }
        else
        {
            EnemyAI ownEnemy = summoner as EnemyAI;
            CreateMonster(monsterId, ownEnemy.pathFinding.pathFindingId, ownEnemy.curPathDistance, posBirth);
        }
    }

    /// <summary>
    /// Each of these phase checks returns false when no battle instance exists.
    /// </summary>
    public static bool IsInitializing()
    {
        if (instance == null)
        {
            return false;
        }

        return battleSceneState == EBattleState.INIT;
    }

    public static bool IsFormation()
    {
        if (instance == null)
        {
            return false;
        }

        return battleSceneState == EBattleState.FORMATIONS;
    }

    public static bool IsFighting()
    {
        if (instance == null)
        {
            return false;
        }

        return battleSceneState == EBattleState.FIGHTING;

    }

    public static bool IsEnd()
    {
        if (instance == null)
        {
            return false;
        }

        return battleSceneState == EBattleState.END;

    }

    public void SendHero(TowerCtrl ctrl, long roleKey, int heroID)
    {
        CreateHero(ctrl, roleKey, heroID);
    }

    /// <summary>
    /// Does nothing unless the tower has a hero. The hero is parked through RemoveHero before the
    /// tower forgets it.
    /// </summary>
    public void ClearHero(TowerCtrl ctrl)
    {
        if (ctrl != null && ctrl.myHero != null)
        {
            RemoveHero(ctrl.myHero);
            ctrl.RemoveHero();
        }
    }

    /// <summary>
    /// Returns the first active enemy with the given monster ID, or null.
    /// </summary>
    private GameObject CheckIfHasEnemy(int id)
    {
        foreach (EnemyAI enemy in enemyList)
        {
            if (enemy.enemyTemp.monsterID == id)
            {
                return enemy.gameObject;
            }
        }
        return null;
    }

    /// <summary>
    /// Logs when waveData is missing but still spawns from the given template. It clears each
    /// subwave's spawned flag and starts one coroutine per subwave, and StopLevel cancels those
    /// coroutines.
    /// </summary>
    public void SpawnEnemy(BattleNormalSetVO temp)
    {
        if (waveData == null)
        {
            Debug.LogError("Wave id not found!");
        }

        if (temp != null)
        {
            if (onWaveStartSpawnE != null)
            {
                onWaveStartSpawnE(temp.waveID);
            }

            foreach (WaveMonster subWave in ConfigTemplateMethod.GetMonsterConfig(temp))
            {
                subWave.spawned = false;
                StartCoroutine(SpawnSubwave(subWave));
            }
        }
    }

    /// <summary>
    /// Waits beginTime milliseconds, then spawns monsterNum enemies at the path start,
    /// generateInterval milliseconds apart. For example, with 3 monsters and an interval of 500,
    /// spawns happen at +0, +0.5 and +1.0 seconds. The break skips a wait after the last one. A
    /// monsterNum of 0 spawns nothing but still marks the subwave spawned.
    /// </summary>
    IEnumerator SpawnSubwave(WaveMonster subWave)
    {
        yield return new WaitForSeconds(subWave.beginTime / 1000f);

        for (int i = 0; i < subWave.monsterNum; i++)
        {
            CreateMonster(subWave.monsterID, subWave.pathID, 0, Vector3.zero);
            if (i + 1 == subWave.monsterNum)
            {
                break;
            }
            yield return new WaitForSeconds(subWave.generateInterval / 1000f);
        }

        subWave.spawned = true;
        // Every finished subwave rechecks the whole wave, so allEnemySpawed turns true only after
        // the last one ends.
        CheckSpawn(waveData);
    }

    /// <summary>
    /// Checks the flags of waveData's subwaves and sets allEnemySpawed to false at the first one
    /// not yet spawned.
    /// </summary>
    void CheckSpawn(BattleNormalSetVO wave)
    {
        allEnemySpawed = true;
        foreach (WaveMonster subWave in ConfigTemplateMethod.GetMonsterConfig(wave))
        {
            if (subWave.spawned == false)
            {
                allEnemySpawed = false;
                break;
            }
        }
    }

    /// <summary>
    /// Cached lazily from the "BloodPackage" panel. While that panel can't be found, each call
    /// looks again and shows nothing.
    /// </summary>
    public static GameObject bloodPanel;
    static Animation bloodPanelAni;
    public static void ShowEndPointHurtEffect()
    {
        if (bloodPanel == null || bloodPanelAni == null)
        {
            UIPanelCtrlBase ctrl = UIPanelManagerBattle.GetInstance().TryGetPanel("BloodPackage");
            if (ctrl != null)
            {
                bloodPanel = ctrl.gameObject;
                bloodPanelAni = bloodPanel.GetComponentInChildren<Animation>();
            }
        }

        if (bloodPanelAni != null)
        {
            if (!bloodPanel.activeInHierarchy)
            {
                bloodPanel.SetActive(true);
            }
            // StopAll restarts the hurt animation from the start even if it is already playing.
            bloodPanelAni.Play(PlayMode.StopAll);
        }
	}

	/// <summary>
	/// Returns the end point nearest to pos, or null when there are none. Squared distances keep
	/// the same order as real distances without a square root, and on a tie the first one found is
	/// kept.
	/// </summary>
	public static EndPointAI FindClosestEndPoint(Vector3 pos)
	{
		EndPointAI point = null;
		float distant = 0;
		foreach (EndPointAI endPointAI in instance.endPointList)
		{
            float sqrDist = Vector3.SqrMagnitude(endPointAI.transform.position - pos);
            if (point == null || distant > sqrDist)
			{
				point = endPointAI;
                distant = sqrDist;
			}
		}

		return point;
	}

    /// <summary>
    /// Both counters are increased together here. Only the daily-kill mode shows them on the panel.
    /// </summary>
    public static void EnemyKilled()
    {
        instance.enemyDiedNum++;
        instance.enemyKilledNum++;
        if (Main.gameMode == EBattleGameMode.DAILY_KILL)
        {
            battlePanel.uiDaily.SetEnemykilled(instance.enemyKilledNum, instance.enemyDiedNum);
        }
    }

    /// <summary>
    /// Reports a loss when the defended NPC dies.
    /// </summary>
    public static void NPCDead(NpcAI npcai)
    {
        instance.WinLose(false);
    }

    /// <summary>
    /// Always takes index 0, because DestoryMonster removes the enemy from enemyList. The loop ends
    /// when the list is empty and every enemy is back in the pool.
    /// </summary>
    void DeactiveAllEnmey()
    {
        while (enemyList.Count > 0)
        {
            EnemyAI enemy = (EnemyAI)enemyList[0];
            enemy.Clear();
            DestoryMonster(enemy);
        }
    }

    /// <summary>
    /// Ignored once the battle has ended. A win needs every subwave to have finished spawning and
    /// no enemy left. A loss comes from elsewhere: NPCDead, the timeout in Update, and any other
    /// WinLose(false) caller.
    /// </summary>
    public static void CheckWinLose()
    {
        if (battleSceneState == EBattleState.END)
        {
            return;
        }

        if (instance.allEnemySpawed && instance.enemyList.Count == 0)
        {
            instance.WinLose(true);
        }
    }

    public static bool isBattleWin;
    /// <summary>
    /// Sets END first so CheckWinLose and Update's fighting branch stop. It then stops the level
    /// and plays the result sound. On a loss each enemy is told it won, and each hero gets the
    /// result. It finally turns battleUnscaledTime from a start timestamp into elapsed time before
    /// reporting.
    /// </summary>
    public void WinLose(bool isWin)
    {
        battleSceneState = EBattleState.END;
        isBattleWin = isWin;

        StopLevel();

        if (isWin)
        {
            AudioMgr.PlaySound(18);
        }
        else
        {
            AudioMgr.PlaySound(35);
            foreach (ActorAIBase ai in enemyList)
            {
                ai.WinLose(true);
            }
        }

        foreach (ActorAIBase ai in heroList)
        {
            ai.WinLose(isWin);
        }
		
		battleUnscaledTime = Time.unscaledTime - battleUnscaledTime;
        SendBattleRecord();
    }

    /// <summary>
    /// The newbie wave ends locally with fixed rewards and returns. Otherwise the report depends on
    /// the game mode: normal and star-time report end-point health, NPC mode reports the NPC's HP,
    /// and the daily modes send their own messages. Any other mode sends nothing.
    /// </summary>
    private void SendBattleRecord()
    {
        //新手关特殊处理
        if (Main.waveID == BeginnersGuideLogic.NEWBIE_WAVE)
        {
            WarGCHandler.GC_War_End(BeginnersGuideLogic.GetNewbeWaveRewards());
            return;
        }

        if (waveData != null)
        {
            switch (Main.gameMode)
            {
                case EBattleGameMode.NORMAL:
                case EBattleGameMode.STAR_TIME:

					WaveRecord.BattleEnd(battleTime, battleUnscaledTime, EndPointAI.heart);
                    WarGCHandler.CG_War_Report(WaveRecord.instance);
                    break;

                case EBattleGameMode.NPC:
					WaveRecord.BattleEnd(battleTime, battleUnscaledTime, npcAI.actorInfo.curHp);
                    WarGCHandler.CG_War_Report(WaveRecord.instance);
                    break;

                case EBattleGameMode.DAILY_KILL:
                    WarDailyGCHandler.CG_WarDaily_End_Kill();
                    break;

                case EBattleGameMode.DAILY_BOSS:
                    WarDailyGCHandler.CG_WarDaily_End_Boss(bossAI);
                    break;

                case EBattleGameMode.DAILY_NPC:
                    WarDailyGCHandler.CG_WarDaily_End_NPC(npcAI);
                    break;
            }
        }
    }

    /// <summary>
    /// The tower is recorded as selected only when the posted panel exists to show it.
    /// </summary>
    public void OpenSelectTower(Vector3 curPosition, TowerCtrl tower)
    {
        if (postedPanel != null)
        {
            curSelectTower = tower;

            postedPanel.OnTowerSelect(tower);
        }
	}

    public void HideSelectTower(TowerCtrl tower)
    {
        if (battlePanel != null)
        {
            curSelectTower = null;

            postedPanel.OnLostFocusEvent(tower);
        }
    }

    public static void ShowEnergyBall(Vector3 posFrom, int mana)
    {
        if (instance == null)
        {
            return;
        }

        if (battlePanel != null)
        {
            battlePanel.ShowEnergyBall(posFrom, mana);
        }
    }

    /// <summary>
    /// 取得当前魔法值
    /// </summary>
    /// <returns></returns>
    public static float CurrentMana()
    {
        if (instance == null)
        {
            return 100f;
        }

        return curMana;
    }

    /// <summary>
    /// Adds the amount converted by StaticDataCenter.GetMana and clamps the result to 0..maxMana.
    /// For example, 80 current, 100 max and +30 gives 100. Nothing changes while there is no battle
    /// panel. The panel gets truncated integers.
    /// </summary>
    public static void ChangeMana(int mana)
    {
        if (battlePanel != null)
        {
            curMana += StaticDataCenter.GetMana(mana);
            if (curMana > maxMana)
            {
                curMana = maxMana;
            }
            if (curMana < 0)
            {
                curMana = 0;
            }

            battlePanel.ChangeSkillSlider((int)maxMana, (int)curMana);
        }
    }

    /// <summary>
    /// Shows each hero skill in the panel slot matching its list index.
    /// </summary>
    public void ResetSkillUI()
    {
        for (int i = 0; i < skillAIHeroList.Count; i++)
        {
            battlePanel.ChangeHeroSkillUI(i, skillAIHeroList[i]);
        }
    }

    /// <summary>
    /// Inserts before the first entry with a lower skillOrder, so the list stays descending and
    /// equal orders keep their arrival order. For example, orders [5,3,1] plus 4 become [5,4,3,1].
    /// An entry for the same actor met before that point stops the insert. Outside fighting, the UI
    /// is refreshed later by ActorStartBattle.
    /// </summary>
    public void AddHeroSkill(SkillAIHero skillAIHero)
    {
        for (int i = 0; i < skillAIHeroList.Count; i++)
        {
            if (skillAIHero.myActor == skillAIHeroList[i].myActor) return;

            if (skillAIHero.skillOrder > skillAIHeroList[i].skillOrder)
            {
                skillAIHeroList.Insert(i, skillAIHero);
                if (IsFighting())
                {
                    ResetSkillUI();
                }
                return;
            }
        }

        skillAIHeroList.Add(skillAIHero);
        if (IsFighting())
        {
            ResetSkillUI();
        }
    }

    /// <summary>
    /// Transforms moved to the CastSkillPlayer layer during a skill cast, waiting to be restored by
    /// ResetCastSkillEffects.
    /// </summary>
    List<Transform> castSkillEffectList = new List<Transform>();
    /// <summary>
    /// Ignored unless fighting, so nothing is highlighted in other phases.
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

    /// <summary>
    /// Objects with EffectData go back to the Effect layer and all others to the Hero layer. The
    /// list is then cleared so each object is restored once.
    /// </summary>
    public void ResetCastSkillEffects()
    {
        foreach (Transform trans in castSkillEffectList)
        {
            if (trans.GetComponent<EffectData>() != null)
            {
                MUtils.SetAllChildLayer(trans, LayerMask.NameToLayer("Effect"));
            }
            else
            {
                MUtils.SetAllChildLayer(trans, LayerMask.NameToLayer("Hero"));
            }
        }
        castSkillEffectList.Clear();
    }

    /// <summary>
    /// Darkens the screen and moves the caster to the highlight layer. Every other initialised hero
    /// and every initialised enemy is frozen by setting its animation speed to 0 and canUpdate to
    /// false. Calling it with show false reverses all of this.
    /// </summary>
    public void CastSkillScreenEffects(ActorAIBase myActor, bool show)
    {
        battlePanel.ShowCastSkillBlack(show);

        if (show)
        {
            inCastSkillScreenEffect = true;
        }
        else
        {
            inCastSkillScreenEffect = false;
        }

        if (show)
        {
            SetCastSkillEffects(myActor.transform);
        }
        else
        {
            ResetCastSkillEffects();
        }

        foreach (ActorAIBase ai in heroList)
        {
            if (!ai.Equals(myActor))
            {
                if (ai.isInited)
                {
                    if (show)
                    {
                        ai.actorAnim.ChangeCurAniSpeed(0);
                        ai.canUpdate = false;
                    }
                    else
                    {
                        ai.actorAnim.ChangeCurAniSpeed(1);
                        ai.canUpdate = true;
                    }
                }
            }
        }

        foreach (ActorAIBase ai in enemyList)
        {
            if (ai.isInited)
            {                
                if (show)
                {
                    ai.actorAnim.ChangeCurAniSpeed(0);
                    ai.canUpdate = false;
                }
                else
                {
                    ai.actorAnim.ChangeCurAniSpeed(1);
                    ai.canUpdate = true;
                }
            }
        }
    }

    /// <summary>
    /// Does nothing if the state is unchanged. Otherwise it switches slow motion on or off with
    /// BOSS_DIE_SLOW_SCALE, and switching off also disables the blur.
    /// </summary>
    public static void BossDieEffect(bool active)
    {
        if (isPlayBossDieEffect == active)
        {
            return;
        }

        isPlayBossDieEffect = active;
        Main.SetGameSlow(isPlayBossDieEffect, BOSS_DIE_SLOW_SCALE);

        if (!active)
        {
            SetBossDieEffect(0);
        }
    }
    /// <summary>
    /// The first BlurOptimized component on the main camera, looked up once and cached.
    /// </summary>
    static BlurOptimized blur;
    /// <summary>
    /// A size of 0 or less disables the blur. Larger sizes are clamped to 1 and give blurSize =
    /// size*2, so 0.25 gives 0.5 and the maximum is 2. The shader and fixed settings are applied
    /// only when the blur is being enabled.
    /// </summary>
    public static void SetBossDieEffect(float size)
    {
        if (blur == null)
        {
            BlurOptimized[] blurs = Camera.main.gameObject.GetComponents<BlurOptimized>();
            if (blurs != null && blurs.Length > 0)
            {
                blur = blurs[0];
            }
        }

        if (blur != null)
        {
            if (size <= 0)
            {
                blur.enabled = false;
            }
            else
            {
                if (size > 1)
                {
                    size = 1;
                }

                if (!blur.enabled)
                {
                    blur.blurShader = Shader.Find("Hidden/FastBlur");
                    blur.enabled = true;
                    blur.downsample = 0;
                    blur.blurIterations = 1;
                }

                blur.blurSize = size * 2;
            }
        }
	}

    public static bool isPlayBossDieEffect = false;
	/// <summary>
	/// Wave ID whose dialogue row is cached. CacheDialogueData reloads only when the requested wave
	/// differs.
	/// </summary>
	private int cachedWaveID = 0;
	private WaveDialogueTemplateVO waveDialogueTmpl = null;
	/// <summary>
	/// Flat pairs [monsterID, dialogID, ...] parsed from the dialogue row's monster list, or null
	/// when it is empty.
	/// </summary>
	private int[] monsterDialogArray = null;
	/// <summary>
	/// Type of the dialogue last started, used by OnDialoguePlayEnd to decide what to resume or
	/// open.
	/// </summary>
	private EmDialogueType dlgType = EmDialogueType.none;
				
	/// <summary>
	/// battleCounter counts fighting frames and drives the every-sixth-frame check. battleTime is
	/// scaled seconds of fighting, excluding cast-skill freezes.
	/// </summary>
	private int battleCounter = 0;
	private float battleTime = 0;
	private float battleUnscaledTime = 0;
    private void Update()
    {
        if (battleSceneState != EBattleState.NONE && 
            battleSceneState != EBattleState.INIT)
        {
            // Path lines are shown only during formation, and hidden in all later phases.
            PathfindingCenter.UpdateShowPathLine(IsFormation());
        }

        if (battleSceneState == EBattleState.FORMATIONS)
        {
            if (autoStartBattle > 0)
            {
                autoStartBattle--;
                if (autoStartBattle == 0)
                {
                    UIPostedPanel.instance.Fight();
                    UIPanelManagerBattle.GetInstance().ClosePanel("UIPostedPanel", false);
                }
            }
        }
        else if (battleSceneState == EBattleState.PREPARING)
        {
            // PREPARING lasts until every queued asset load has finished, then the battle starts.
            if (AssetBundleLoader.IsLoadAssetOver())
            {
                StartBattle();
            }
        }
        else if (battleSceneState == EBattleState.FIGHTING && ! inCastSkillScreenEffect)
        {
            battleCounter++;
			battleTime += Time.deltaTime;

            // Every sixth fighting frame, provided a checkpoint distance is set (int.MinValue
            // means none), an enemy closer to the end than that distance triggers the stage-3
            // auto-send check.
            if (battleCounter % 6 == 0 &&
                AutoSendHeroToBattle.enemyEndDistCheckPoint != int.MinValue &&
                IsMonsterCloseToEnd(AutoSendHeroToBattle.enemyEndDistCheckPoint))
            {
                AutoSendHeroToBattle.TryAutoSendHeroToBattle(Main.waveID, 3, 0);
            }

            // At timeout the daily kill and boss modes count as a win and every other mode as a
            // loss. WinLose sets END, so the fighting branch won't run again after this frame's
            // countdown update.
            if (limitTime > 0)
            {
                if (limitTime <= battleTime)
                {
                    if (Main.gameMode == EBattleGameMode.DAILY_KILL ||
                        Main.gameMode == EBattleGameMode.DAILY_BOSS)
                    {
                        WinLose(true);
                    }
                    else
                    {
                        WinLose(false);
                    }
                }
                battlePanel.ShowCountDownTime(battleTime, limitTime);
            }
        }
    }

    public static List<ActorAIBase> GetEnemyList()
    {
        return instance.enemyList;
    }

    public static List<ActorAIBase> GetHeroList()
    {
        return instance.heroList;
    }

    /// <summary>
    /// True as soon as any enemy's remaining path distance is below dist.
    /// </summary>
    public static bool IsMonsterCloseToEnd(int dist)
    {
        foreach (EnemyAI enemy in instance.enemyList)
        {
            if (enemy != null)
            {
                if (enemy.RemainPathDistance() < dist)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Chooses the dialogue ID for the given type from the wave's cached dialogue row. For
    /// in-battle dialogue it looks the monster up in the parsed pairs, and an unmatched monster
    /// leaves ID 0. PlayDialog decides whether anything plays. Only when it does is the type
    /// remembered for OnDialoguePlayEnd and true returned.
    /// </summary>
    public bool TryOpenDialog(int waveID, EmDialogueType dialogType, int monsterID)
    {
        CacheDialogueData(waveID);
        if (waveDialogueTmpl == null)
        {
            return false;
        }

        int dlgID = 0;
        if (dialogType == EmDialogueType.startBattleDlg)
        {
            dlgID = waveDialogueTmpl.warBegan;
        }
        else if (dialogType == EmDialogueType.battleWinDlg)
        {
            dlgID = waveDialogueTmpl.warEnd;
        }
        else if (dialogType == EmDialogueType.enterBattleDlg)
        {
            dlgID = waveDialogueTmpl.enterWar;
        }
        else if (dialogType == EmDialogueType.battlingDlg && monsterDialogArray != null)
        {
            // Steps by 2 because even slots hold monster IDs and odd slots the matching dialogue
            // IDs.
            for (int i = 0; i < monsterDialogArray.Length; i += 2)
            {
                if (monsterDialogArray[i] == monsterID)
                {
                    dlgID = monsterDialogArray[i + 1];
                    break;
                }
            }
        }

        if (DialogueLogic.PlayDialog(dlgID, true, OnDialoguePlayEnd))
        {
            dlgType = dialogType;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Parses a list such as "101,7|205,12" into [101,7,205,12] by accumulating decimal digits. The
    /// first comma switches from monster ID to dialogue ID, and any other character is taken as a
    /// digit through chr - '0'. A segment with no comma stores dialogue ID -1.
    /// </summary>
    private void CacheDialogueData(int waveID)
    {
        if (cachedWaveID == waveID)
        {
            return;
        }
        cachedWaveID = waveID;
        waveDialogueTmpl = WaveDialogueTemplateVODataCenter.GetTemplateVO(waveID, false);
        if (waveDialogueTmpl == null)
        {
            return;
        }
        if (!string.IsNullOrEmpty(waveDialogueTmpl.waring))
        {
            string[] splits = waveDialogueTmpl.waring.Split('|');
            int arrayCount = 0;
            monsterDialogArray = new int[splits.Length * 2];
            for (int i = 0; i < splits.Length; i++)
            {
                int monsterID = 0;
                int dialogID = -1;
                foreach (char chr in splits[i])
                {
                    if (chr == ',' && dialogID < 0)
                    {
                        dialogID = 0;
                        continue;
                    }
                    if (dialogID < 0)
                    {
                        monsterID = monsterID * 10 + (chr - '0');
                    }
                    else
                    {
                        dialogID = dialogID * 10 + (chr - '0');
                    }
                }

                monsterDialogArray[arrayCount ++] = monsterID;
                monsterDialogArray[arrayCount ++] = dialogID;
            }
        }
        else
        {
            monsterDialogArray = null;
        }
    }

    /// <summary>
    /// Resumes the tutorial after the start dialogue. After the win dialogue it clears the panels,
    /// opens the settlement panel with the stored message and then drops that message.
    /// </summary>
    public void OnDialoguePlayEnd()
    {
        if (dlgType == EmDialogueType.startBattleDlg)
        {
            battlePanel.tutorialCtrl.Resume();
        }
        else if (dlgType == EmDialogueType.battleWinDlg)
        {
            UIPanelManagerBattle.GetInstance().ClearPanel(false);
            UIPanelManagerBattle.GetInstance().OpenPanel("FbJieSuanUIpanel", BattleFieldDataCenter.battleJieSuanMsg);
            BattleFieldDataCenter.battleJieSuanMsg = null;
        }
    }

    /// <summary>
    /// Clears static battle state and unloads the NPC, monsters and preloaded heroes. A half
    /// release parks heroes and end points in the preload list. A full release drops the common
    /// asset reference counts and releases heroes and destroys end points. All effects are
    /// destroyed last.
    /// </summary>
    public override void Release(bool half = false)
    {
        base.Release(half);

        skillAIHeroList.Clear();

        battlePanel = null;
        postedPanel = null;
        curSelectTower = null;
        waveData = null;
        levelData = null;
        bloodPanel = null;
        bloodPanelAni = null;
        battleSceneState = EBattleState.NONE;
        LevelTowerHero.Release();

        UnloadMonstersAssets();
        UnloadNpcAsset();
        UnloadPreloadHeroRes();

        if (half)
        {
            // The index advances only when nothing was removed, so the entry that moves into slot
            // i is not skipped. Non-HeroAI entries are left for UnloadHeroAssets.
            for (var i = 0; i < heroList.Count; )
            {
                HeroAI h = heroList[i] as HeroAI;
                if (h != null)
                {
                    MoveHeroToPreload(h);
                    heroList.RemoveAt(i);
                }
                else
                {
                    i++;
                }
            }
            UnloadHeroAssets();

            foreach (ActorAIBase ep in endPointList)
            {
                MoveHeroToPreload(ep);
            }
            endPointList.Clear();
        }
        else
        {
            foreach (string resouce in endPointResouces)
            {
                AssetBundleLoader.GetInstance().RemoveAssetRefCount(resouce, false);
            }
            foreach (string resouce in commonEffectRes)
            {
                AssetBundleLoader.GetInstance().RemoveAssetRefCount(resouce, false);
            }
            UnloadHeroAssets();
            UnloadEndPointAsset();
        }

        EffectPoolManager.DestroyAllEffect();
    }

    /// <summary>
    /// Releases every remaining actor in heroList, then empties the list and forgets the NPC.
    /// </summary>
    private void UnloadHeroAssets()
    {
        foreach (ActorAIBase heroAI in heroList)
        {
            heroAI.Release();
        }
        heroList.Clear();
        npcAI = null;
    }

    private void UnloadEndPointAsset()
    {
        foreach (EndPointAI point in endPointList)
        {
            point.Release();
            UnityEngine.Object.Destroy(point.gameObject);
        }

        endPointList.Clear();
    }

    /// <summary>
    /// Returns right after removing the NPC, because changing heroList inside the foreach would
    /// throw on the next step.
    /// </summary>
    private void UnloadNpcAsset()
    {
        if (npcAI == null)
        {
            return;
        }

        foreach (ActorAIBase heroAI in heroList)
        {
            if (heroAI == npcAI)
            {
                heroAI.Release();
                heroList.Remove(npcAI);
                npcAI = null;
                return;
            }
        }
    }

    /// <summary>
    /// Releases every pooled monster object and empties the pool, then releases every active enemy
    /// and clears the list and the boss reference.
    /// </summary>
    private void UnloadMonstersAssets()
    {
        foreach (Queue<GameObject> objQueue in monsterObjectQueue.Values)
        {
            if (objQueue != null)
            {
                while (objQueue.Count > 0)
                {
                    GameObject monsterObject = objQueue.Dequeue();

                    ActorAIBase monsterAI = monsterObject.GetComponent<ActorAIBase>();
                    if (monsterAI != null)
                    {
                        monsterAI.Release();
                    }
                }
            }
        }
        monsterObjectQueue.Clear();

        foreach (ActorAIBase monsterAI in enemyList)
        {
            monsterAI.Release();
        }
        enemyList.Clear();

        bossAI = null;
    }
}
