using System.Collections.Generic;

/// <summary>
/// The war-highest: the level and wave being entered and the heroes of each level.
/// </summary>
public static class WarhighestDataCenter
{
    public static int curEnterLevelID;
    public static WarhighestWaveData curEnterWaveData;
    public static Dictionary<int, List<HeroAttributeBean>> levelHeroes = new Dictionary<int, List<HeroAttributeBean>>();

    public static List<HeroAttributeBean> GetHerolist(int levelID)
    {
        List<HeroAttributeBean> list;
        return levelHeroes.TryGetValue(levelID, out list) ? list : new List<HeroAttributeBean>();
    }
}
