using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs the loading of a level in its order, then leaves the level to the derived manager: the UI first, the
/// level's data and the marks of the map (LevelInfo), the files to load and the fixed actors, the sounds, the
/// level's own data, the preloaded actors, and once every asset is in, StartLevel. It keeps the actor lists that
/// the battle code shares, and the heroes kept aside for reuse (preload).
/// </summary>
public class LevelManagerBase : MonoBehaviour
{
    public UIPanelManagerBase panelManager;

    public List<TowerMark> towerMarkList = new List<TowerMark>();
    public List<EndPointMark> endMarkList = new List<EndPointMark>();
    public NpcMark npcMark;
    public List<InteractiveMark> interactiveList = new List<InteractiveMark>();

    public List<ActorAIBase> heroList = new List<ActorAIBase>();
    public List<ActorAIBase> enemyList = new List<ActorAIBase>();
    public List<EndPointAI> endPointList = new List<EndPointAI>();
    public List<ActorAIBase> preloadList = new List<ActorAIBase>();

    private void Start()
    {
        StartCoroutine(LoadLevel());
    }

    private IEnumerator LoadLevel()
    {
        InitUIPanel();
        InitializeLevel();
        GetMainFilesToBeDownload();
        LoadSoundFile();
        InitLevelAttData();
        PreLoadEnemeys();
        PreLoadNewGuideHeros();
        PreLoadInHeros(true);
        while (!AssetBundleLoader.IsLoadAssetOver())
        {
            yield return null;
        }
        StartLevel();
    }

    public virtual void InitUIPanel()
    {
    }

    /// <summary>
    /// Takes the marks of the map under the level root.
    /// </summary>
    public virtual void InitializeLevel()
    {
        LevelInfo level = LevelInfo.GetInstance();
        towerMarkList.Clear();
        endMarkList.Clear();
        interactiveList.Clear();
        if (level == null)
        {
            Debug.LogError("the level has no LevelInfo");
            return;
        }
        towerMarkList.AddRange(level.GetComponentsInChildren<TowerMark>());
        endMarkList.AddRange(level.GetComponentsInChildren<EndPointMark>());
        interactiveList.AddRange(level.GetComponentsInChildren<InteractiveMark>());
        npcMark = level.GetComponentInChildren<NpcMark>();
    }

    public virtual void GetMainFilesToBeDownload()
    {
    }

    public virtual void LoadSoundFile()
    {
    }

    public virtual void InitLevelAttData()
    {
    }

    public virtual void StartLevel()
    {
        TDDebug.LogLoad("level " + name + " started");
    }

    public virtual void PreLoadEnemeys()
    {
    }

    public virtual void PreLoadNewGuideHeros()
    {
    }

    public virtual bool PreLoadInHeros(bool force)
    {
        return true;
    }

    /// <summary>
    /// Takes an actor out of the preloaded ones by its id (a hero's template id, else its actor id); with active
    /// it leaves the preload list and is shown, else it is only looked at.
    /// </summary>
    public ActorAIBase GetHeroFromPreload(int id, bool active)
    {
        foreach (ActorAIBase actor in preloadList)
        {
            NpcAI npc = actor as NpcAI;
            int actorID = npc != null && npc.heroTemp != null ? npc.heroTemp.heroID : (actor.actorInfo != null ? actor.actorInfo.myId : 0);
            if (actorID == id)
            {
                if (active)
                {
                    preloadList.Remove(actor);
                    actor.gameObject.SetActive(true);
                }
                return actor;
            }
        }
        return null;
    }

    public void MoveHeroToPreload(ActorAIBase actor)
    {
        actor.gameObject.SetActive(false);
        actor.transform.parent = transform;
        if (!preloadList.Contains(actor))
        {
            preloadList.Add(actor);
        }
    }

    public void UnloadPreloadHeroRes()
    {
        foreach (ActorAIBase actor in preloadList)
        {
            actor.Release();
            Destroy(actor.gameObject);
        }
        preloadList.Clear();
    }

    public virtual void Release(bool half = false)
    {
        StopAllCoroutines();
    }
}
