/*
 * Runs one display scene through a static instance set in Awake: a background quad textured by ID,
 * one hero model through showModelCtrl, three competition models with stages, and two props made
 * from Resources prefabs. ShowBackground records bgTextureID, and ShowModel reads it to choose the
 * ModelTexture2DInfo that sets the model's scale and animation list, so the background should be
 * chosen first. Bundle assets are reference-counted through AssetBundleLoader: each load callback
 * either keeps its reference in a field or gives it back, and Release gives back everything and
 * hides the root. The public static methods return early while no instance exists.
 */
using UnityEngine;
using System;

/// <summary>
/// Layout and animation preset for one background. Size and position go to the background quad's
/// local scale and position, modelPosition to the model root, and modelScale to the loaded model.
/// textureName is the bundle asset that gets loaded, and animationArray is the list the controller
/// cycles.
/// </summary>
public class ModelTexture2DInfo
{
    public Vector3 size;
    public Vector3 position;
    public Vector3 modelPosition;
    public Vector3 modelScale;
    public string textureName;

    public ModelAnimation[] animationArray;

    public ModelTexture2DInfo(string textName, Vector3 size, Vector3 pos, Vector3 modelPosition, Vector3 modelScale, params ModelAnimation[] aniList)
    {
        this.size = size;
        this.position = pos;
        this.textureName = textName;

        this.modelPosition = modelPosition;
        this.modelScale = modelScale;

        this.animationArray = aniList;
    }
}

/// <summary>
/// One entry in a controller's animation cycle. A time of 0 plays the clip once for its length; any
/// other value loops it for that many seconds.
/// </summary>
public struct ModelAnimation
{
    public string animtion;
    public int time;
    public ModelAnimation(string name, int time)
    {
        this.animtion = name;
        this.time = time;
    }
}

/// <summary>
/// 模型展示管理
/// </summary>
public class DisplayModelManager : MonoBehaviour
{
    /// <summary>
    /// 英雄面板背景
    /// </summary>
    public const int HeroModelBgTexture = 1;

    /// <summary>
    /// 熔炉背景
    /// </summary>
    public const int RetrieveModelBgTexture = 2;

    /// <summary>
    /// 招募背景
    /// </summary>
    public const int RecruitModelBgTexture = 3;

    /// <summary>
    /// GetModelTextureInfo has no case for this ID, so it resolves to null info, as an unknown ID
    /// does.
    /// </summary>
    public const int RecruitOnlyOneModelBgTexture = 4;

    /// <summary>
    /// 世界BOSS背景
    /// </summary>
    public const int WorldBossModelBgTexture = 5;

    public const int LimitRecruitHeroBgTexture = 6;
    /// <summary>
	/// 展示模型的位置
	/// </summary>
	private static Vector3 modelPos = new Vector3(0, -40, 0);

    /// <summary>
    /// 当前显示模型
    /// </summary>
    public DisplayModelController showModelCtrl;

    /// <summary>
    /// 竞技场使用的模型
    /// </summary>
    public DisplayModelController[] competitionHeroModelArray;

	/// <summary>
	/// 模型跟节点
	/// </summary>
	public GameObject showModelRoot;

	/// <summary>
	/// 展示背景图片
	/// </summary>
	public MeshRenderer bgRender;

	/// <summary>
	/// 神装升级特效
	/// </summary>
	public UIParticleEffect heroLevelUpEffect;

	/// <summary>
	/// 神装光环
	/// </summary>
	public UIParticleEffect heroAroundEffect;

    /// <summary>
    /// 快捷签筒
    /// </summary>
    private GameObject qianTongObject;

    /// <summary>
    /// 色子游戏模型
    /// </summary>
    private GameObject shaiZiObject;

    /// <summary>
    /// 竞技场站台
    /// </summary>
    private GameObject[] competitionHeroStageArray;

    /// <summary>
    /// 背景资源的资源名
    /// </summary>
    private static string bgTextureAssetName;

    /// <summary>
    /// 英雄展示面板的背景
    /// </summary>
    public static ModelTexture2DInfo heroModelBgTexture = new ModelTexture2DInfo("t_bg_yingxiong", new Vector3(360, 537, 1), new Vector3(13, 82, -150), new Vector3(13, -50, 0), Vector3.one,
        new ModelAnimation(AniType.DaiJi01.ToString(), 4), new ModelAnimation(AniType.XiuXianDaiJi01.ToString(), 0));

    /// <summary>
    /// 回收背景
    /// </summary>
    public static ModelTexture2DInfo retrieveModelBgTexture = new ModelTexture2DInfo("t_ronglubeijing", new Vector3(512, 277, 1), new Vector3(0, 103, -100), Vector3.zero, Vector3.one,
        new ModelAnimation(AniType.DaiJi01.ToString(), 0));

    /// <summary>
    /// 招募背景
    /// </summary>
    public static ModelTexture2DInfo recruitModelBgTexture = new ModelTexture2DInfo("t_bg_yingxiong", new Vector3(320, 450, 1), new Vector3(0, 78, -100), new Vector3(0, -35, 0), Vector3.one,
        new ModelAnimation(AniType.DaiJi01.ToString(), 4), new ModelAnimation(AniType.XiuXianDaiJi01.ToString(), 0));

    /// <summary>
    /// WorldBoss背景
    /// </summary>
    public static ModelTexture2DInfo worldBossModelBgTexture = new ModelTexture2DInfo("t_bg_yingxiong", new Vector3(486, 500, 1), new Vector3(0, 70, -150), new Vector3(0, -56, 0), Vector3.one,
        new ModelAnimation(AniType.ZhanDouDaiJi01.ToString(), 0));

    /// <summary>
    /// Unlike the other presets, this one scales the model to 0.7 of its size.
    /// </summary>
    public static ModelTexture2DInfo limitRecruitHeroBgTexture = new ModelTexture2DInfo("t_limitfindhero_bg", new Vector3(450, 304, 1), new Vector3(0, 12, -150), new Vector3(17, -70, 0), new Vector3(0.7f, 0.7f, 0.7f),
       new ModelAnimation(AniType.DaiJi01.ToString(), 4), new ModelAnimation(AniType.XiuXianDaiJi01.ToString(), 0));

    /// <summary>
    /// 获得背景贴图ID，根据这个Id进行作业
    /// </summary>
    private static int bgTextureID = -1;

    /// <summary>
    /// Set by Awake and cleared in OnDestroy; every static method reaches the scene through it.
    /// </summary>
    public static DisplayModelManager instance;

    public void Awake()
    {
        instance = this;
    }

	private void OnDestroy()
	{
		Release ();
		// Cleared only after Release, because Release returns at once when instance is null.
		instance = null;
	}

	public static void Release()
	{
        if (instance == null)
        {
            return;
        }

        // The root is hidden and the effects cleared first; then the model, background and
        // competition references are given back and the props destroyed.
        Clear();
        DestoryModel();
        ReleaseBgTexture();
        ReleaseQianTong();
        ReleaseShaiZi();
        ReleaseCompetitionHeros();
    }

    private static void Clear()
    {
        if (instance == null)
        {
            return;
        }

        instance.showModelRoot.SetActive(false);
        instance.heroLevelUpEffect.Clear();
        instance.heroAroundEffect.Clear();
    }

	/// <summary>
	/// 释放背景资源
	/// </summary>
	private static void ReleaseBgTexture()
	{
        if (instance == null)
        {
            return;
        }
		if(instance.bgRender == null)
		{
			return;
		}
        // Without a renderer or a material, these early returns leave bgTextureID and the held
        // reference as they are.
        if (instance.bgRender.material == null)
        {
            return;
        }
        instance.bgRender.material.mainTexture = null;
		// Resetting to -1 makes the next ShowBackground load its texture again, whatever the ID.
		bgTextureID = -1;
        if (bgTextureAssetName != null)
        {
            AssetBundleLoader.GetInstance().RemoveAssetRefCount(bgTextureAssetName, true);
            bgTextureAssetName = null;
        }
	}

    /// <summary>
    /// 释放模型资源
    /// </summary>
	private static void DestoryModel()
	{
        instance.showModelCtrl.Release();
        // Counts model releases for the periodic cleanup in ShowModel.
        unloadCount++;
	}

    /// <summary>
    /// After five DestoryModel calls (5 &gt; 4), the next ShowModel resets this to 0 and runs
    /// UnloadUnusedAssets and GC.Collect.
    /// </summary>
    private static int unloadCount = 0;
    /// <summary>
    /// 展示的模型
    /// </summary>
    /// <param name="modelID"></param>
    /// <param name="shaderName"></param>
    public static void ShowModel(int modelID, string shaderName = "")
    {
        if (instance == null || !instance.gameObject.activeInHierarchy)
        {
            return;
        }
        instance.showModelRoot.SetActive(true);

        // OnModelLoaded reads this field when the asset arrives, so the name has to be set before
        // loading.
        instance.showModelCtrl.shadername = shaderName;

        // While bgTextureID is still -1, or is an ID with no preset, this is null: no scale is
        // applied and the controller keeps its previous animation list.
        ModelTexture2DInfo bgInfo = GetModelTextureInfo(bgTextureID);
		instance.showModelCtrl.transform.localPosition = modelPos;

        instance.showModelCtrl.LoadModel(modelID, bgInfo);

        if(unloadCount > 4)
        {
			unloadCount = 0;
            Resources.UnloadUnusedAssets();
			GC.Collect();
		}
    }

    

    /// <summary>
    /// Maps IDs 1, 2, 3, 5 and 6 to their shared static presets; any other ID, including 4 and -1,
    /// gives null.
    /// </summary>
    private static ModelTexture2DInfo GetModelTextureInfo(int textureID)
    {
        switch (textureID)
        {
            case HeroModelBgTexture:
                return heroModelBgTexture;
            case RetrieveModelBgTexture:
                return retrieveModelBgTexture;
            case RecruitModelBgTexture:
                return recruitModelBgTexture;
            case WorldBossModelBgTexture:
                return worldBossModelBgTexture;
            case LimitRecruitHeroBgTexture:
                return limitRecruitHeroBgTexture;
        }

        return null;
    }

    public static void ShowBackground(int textureID)
    {
        if (instance == null || !instance.gameObject.activeInHierarchy)
        {
            return;
        }

        instance.showModelRoot.SetActive(true);
        // A new ID first gives back the old texture's reference and then requests the new one. The
        // same ID only re-applies the ring effect, which plays for every background except the
        // retrieve one.
        if (DisplayModelManager.bgTextureID != textureID)
		{
			ReleaseBgTexture();
            // The ID is stored even when it has no preset, so a later call with the same ID loads
            // nothing and only toggles the effect.
            DisplayModelManager.bgTextureID = textureID;

            ModelTexture2DInfo textureInfo = GetModelTextureInfo(textureID);

            if(textureInfo != null)
            {
                // LoadBackgroundDone runs when the asset arrives and checks it against bgTextureID
                // as it is at that moment.
                AssetBundleLoader.GetInstance().LoadAsset(textureInfo.textureName, instance.LoadBackgroundDone);
            }
        }
        //英雄界面特效需要播放
        else if(DisplayModelManager.bgTextureID != RetrieveModelBgTexture)
        {
            instance.heroAroundEffect.Play();
        }
        else
        {
            instance.heroAroundEffect.Stop(false);
        }
    }

	/// <summary>
	/// 加载背景图片结束
	/// </summary>
	private void LoadBackgroundDone(string assetName)
	{
        // A texture that is no longer the current background's (changed or released while it
        // loaded) is let go instead of shown.
        ModelTexture2DInfo textureInfo = GetModelTextureInfo(bgTextureID);
        if (textureInfo == null || textureInfo.textureName != assetName)
        {
            AssetBundleLoader.GetInstance().RemoveAssetRefCount(assetName, true);
            return;
        }
        // The same texture asked for twice while loading is held once.
        if (DisplayModelManager.bgTextureAssetName != null)
        {
            AssetBundleLoader.GetInstance().RemoveAssetRefCount(DisplayModelManager.bgTextureAssetName, true);
        }
        DisplayModelManager.bgTextureAssetName = assetName;

        // An asset that is not a texture still has its name recorded, so ReleaseBgTexture gives
        // its reference back, but nothing is shown.
        Texture2D bgTexture2D = AssetBundleLoader.assets[assetName] as Texture2D;

		if(bgTexture2D != null)
		{
            // The model root takes its position from the same preset as the background, so the
            // model and the background move together.
            instance.showModelRoot.transform.localPosition = textureInfo.modelPosition;

			bgRender.material.mainTexture = bgTexture2D;
            bgRender.gameObject.transform.localPosition = textureInfo.position;
            bgRender.gameObject.transform.localScale = textureInfo.size;
            bgRender.gameObject.SetActive(true);

            //英雄界面特效需要播放
            if (DisplayModelManager.bgTextureID != RetrieveModelBgTexture)
            {
                instance.heroAroundEffect.Play();
            }
            else
            {
                instance.heroAroundEffect.Stop(false);
            }
        }
    }

    public static GameObject ShowQianTong()
    {
        if(instance != null)
        {
            // The prop is created once and then reused. Only its first creation destroys the shown
            // model and background, and a missing prefab returns null before anything is released.
            if (instance.qianTongObject == null)
            {
                var prefab = Resources.Load("GameCtrl/QianTongModel") as GameObject;

                if (prefab == null)
                {
                    return null;
                }
                DisplayModelManager.DestoryModel();
                ReleaseBgTexture();

                instance.qianTongObject = GameObject.Instantiate(prefab);
                instance.qianTongObject.transform.parent = instance.showModelRoot.transform;
                instance.showModelRoot.SetActive(true);
            }
        }
        else
        {
            return null;
        }
        return instance.qianTongObject;
    }

    public static void ReleaseQianTong()
    {
        if (instance == null)
        {
            return;
        }
        if (instance.qianTongObject != null)
        {
            GameObject.Destroy(instance.qianTongObject);
            // Clearing the field lets the next ShowQianTong create a new prop.
            instance.qianTongObject = null;
        }
    }

    public static GameObject ShowShaiZi()
    {
        if (instance != null)
        {
            // Follows the same flow as ShowQianTong with its own prefab and field; neither prop
            // releases the other.
            if (instance.shaiZiObject == null)
            {
				var prefab = Resources.Load("GameCtrl/ShaiZiModel") as GameObject;

                if (prefab == null)
                {
                    return null;
                }
                DisplayModelManager.DestoryModel();
                ReleaseBgTexture();

                instance.shaiZiObject = GameObject.Instantiate(prefab);
                instance.shaiZiObject.transform.parent = instance.showModelRoot.transform;
                instance.showModelRoot.SetActive(true);
            }
        }
        else
        {
            return null;
        }
        return instance.shaiZiObject;
    }

    public static void ReleaseShaiZi()
    {
        if (instance == null)
        {
            return;
        }
        if (instance.shaiZiObject != null)
        {
            GameObject.Destroy(instance.shaiZiObject);
            instance.shaiZiObject = null;
        }
    }

    public static void ShowCompetitionHero(int hero1, int hero2, int hero3)
    {
        if (instance == null)
        {
            return;
        }

        // At least three controllers are needed, one for each hero slot.
        if(instance.competitionHeroModelArray.Length < 3)
        {
            return;
        }

        instance.showModelRoot.SetActive(true);

        HeroTemplateVO templateVO = null;

        // An id with no template leaves that slot's current model as it is. Each hero that is
        // found loads its template's model with the hero preset.
        templateVO = HeroTemplateVODataCenter.GetTemplateVO(hero1, true);
        if (templateVO != null)
        {
            instance.competitionHeroModelArray[0].LoadModel(templateVO.model, DisplayModelManager.heroModelBgTexture);
        }

        templateVO = HeroTemplateVODataCenter.GetTemplateVO(hero2, true);
        if (templateVO != null)
        {
            instance.competitionHeroModelArray[1].LoadModel(templateVO.model, DisplayModelManager.heroModelBgTexture);
        }

        templateVO = HeroTemplateVODataCenter.GetTemplateVO(hero3, true);
        if (templateVO != null)
        {
            instance.competitionHeroModelArray[2].LoadModel(templateVO.model, DisplayModelManager.heroModelBgTexture);
        }

        // The stages are built once, one per controller, at a fixed local offset, turned 180° and
        // scaled. They stay until ReleaseCompetitionHeros.
        if(instance.competitionHeroStageArray == null)
        {
            var prefab = Resources.Load("CompetitionHeroStandStage") as GameObject;

            if (prefab != null)
            {
                instance.competitionHeroStageArray = new GameObject[3];
                for (int i = 0; i < instance.competitionHeroModelArray.Length; i++)
                {
                    GameObject stage = GameObject.Instantiate(prefab);
                    stage.transform.parent = instance.competitionHeroModelArray[i].transform;
                    stage.transform.localPosition = new Vector3(0, -36.4f, -93.2f);
                    stage.transform.localEulerAngles = new Vector3(0, 180, 0);
                    stage.transform.localScale = new Vector3(207, 100, 1);

                    instance.competitionHeroStageArray[i] = stage;
                }
                Resources.UnloadUnusedAssets();
            }
        }
    }

    public static void ReleaseCompetitionHeros()
    {
        if (instance == null)
        {
            return;
        }

        // Each slot gives back its bundle reference through its own Release.
        for (int i = 0; i < instance.competitionHeroModelArray.Length; i++)
        {
            instance.competitionHeroModelArray[i].Release();
        }

        if(instance.competitionHeroStageArray != null)
        {
            for (int i = 0; i < instance.competitionHeroStageArray.Length; i++)
            {
                GameObject.Destroy(instance.competitionHeroStageArray[i]);
            }
        }
        // Clearing the array makes the next ShowCompetitionHero build the stages again.
        instance.competitionHeroStageArray = null;
    }
}
