using System.Collections.Generic;

/// <summary>
/// The role's heroes as the game server last sent them.
/// </summary>
public static class HeroDataCenter
{
    private static List<HeroData> heroList = new List<HeroData>();

    public static List<HeroData> GetHeroData()
    {
        return heroList;
    }

    public static int GetHeroDataCount()
    {
        return heroList.Count;
    }

    /// <summary>
    /// Strongest first.
    /// </summary>
    public static int SortHeroByPower(HeroData a, HeroData b)
    {
        return b.power.CompareTo(a.power);
    }

    public static void SetHeroList(MsgReader reader)
    {
        heroList.Clear();
        int count = reader.readInt();
        for (int i = 0; i < count; i++)
        {
            heroList.Add(new HeroData(reader));
        }
    }
}
