using System;
using UnityEngine;

/// <summary>
/// The static data: InitDataMap makes the tables read their files (again) when they are next used, and the
/// getters give the rows the game reads most.
/// </summary>
public class StaticDataCenter : MonoBehaviour
{
    public const string PATH = "StaticData/";

    public static bool isInited = false;
    public static event Action onReset;

    public static void InitDataMap()
    {
        if (onReset != null)
        {
            onReset();
        }
        onReset = null;
        isInited = true;
    }

    public static constantTemplateVO GetConstVO()
    {
        return constantTemplateVODataCenter.GetTemplateVO(1, true);
    }

    public static BattleNormalSetVO GetBattleNormalTemplate(int waveID)
    {
        return TemplateVODataCenter<BattleNormalSetVO>.GetTemplateVO(waveID, true);
    }

    public static BattleLevelInfoVO GetBattleLevelInfoTemplate(int levelID)
    {
        return TemplateVODataCenter<BattleLevelInfoVO>.GetTemplateVO(levelID, true);
    }

    public static HeroTemplateVO GetHeroTemplate(int heroID)
    {
        return HeroTemplateVODataCenter.GetTemplateVO(heroID, true);
    }

    public static MonsterTemplateVO GetMonsterTemplate(int monsterID)
    {
        return TemplateVODataCenter<MonsterTemplateVO>.GetTemplateVO(monsterID, true);
    }

    public static EffectTemplateVO GetEffectTemplate(int effectID)
    {
        return TemplateVODataCenter<EffectTemplateVO>.GetTemplateVO(effectID, true);
    }

    public static SceneInteractiveTemplateVO GetSceneInteractiveTemplate(int id)
    {
        return TemplateVODataCenter<SceneInteractiveTemplateVO>.GetTemplateVO(id, true);
    }

    /// <summary>
    /// A table value in ten-thousandths as a fraction: 2500 gives 0.25.
    /// </summary>
    public static float GetPercent(int value)
    {
        return value / 10000f;
    }

    /// <summary>
    /// A table time in milliseconds, in seconds.
    /// </summary>
    public static float GetTime(int ms)
    {
        return ms / 1000f;
    }

    /// <summary>
    /// A key frame of an animation (30 frames a second), in seconds.
    /// </summary>
    public static float GetFrameTime(int frame)
    {
        return frame / 30f;
    }

    /// <summary>
    /// Mana in the tables is in the battle's own units.
    /// </summary>
    public static float GetMana(int mana)
    {
        return mana;
    }

    public static ItemTemplateVO GetItemTemplateVO(int id)
    {
        return ItemTemplateVODataCenter.GetTemplateVO(id, true);
    }
}
