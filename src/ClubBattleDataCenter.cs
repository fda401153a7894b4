using System.Collections.Generic;

/// <summary>
/// The club battle as the server sent it on entering: the player's castle, the heroes that hold it, the
/// defence line-up and openLevel, the club level the club has opened (a ClubLevelTemplateVO id). The line-up is
/// copied in and out, so that a panel editing its own list never changes it.
/// </summary>
public static class ClubBattleDataCenter
{
    public static int myCastleId;
    public static int openLevel;
    private static List<ClubHeroHelpInfo> castleHeroList = new List<ClubHeroHelpInfo>();
    private static List<HeroXYInfo> pvpHerosInList = new List<HeroXYInfo>();

    /// <summary>
    /// GC_Club_Enter_Battle: castle id, the castle's heroes, the defence line-up (key, position), then the
    /// opened club level.
    /// </summary>
    public static void SetEnterBattleInfo(MsgReader reader)
    {
        myCastleId = reader.readInt();
        castleHeroList.Clear();
        int count = reader.readInt();
        for (int i = 0; i < count; i++)
        {
            castleHeroList.Add(new ClubHeroHelpInfo(reader));
        }
        pvpHerosInList.Clear();
        count = reader.readInt();
        for (int i = 0; i < count; i++)
        {
            HeroXYInfo xy = new HeroXYInfo();
            xy.key = reader.readLong();
            xy.coordId = reader.readInt();
            pvpHerosInList.Add(xy);
        }
        openLevel = reader.readInt();
    }

    /// <summary>
    /// The heroes of a castle; -1 is the player's own, the only one this client is sent.
    /// </summary>
    public static List<ClubHeroHelpInfo> GetCastleHeroList(int castleId)
    {
        return castleHeroList;
    }

    public static ClubHeroHelpInfo GetHeroInfo(long key)
    {
        return castleHeroList.Find(hero => hero.rolekey == key);
    }

    public static List<HeroXYInfo> GetPvpHerosInList()
    {
        return new List<HeroXYInfo>(pvpHerosInList);
    }

    public static void SavePvpHerosInList(List<HeroXYInfo> list)
    {
        pvpHerosInList = new List<HeroXYInfo>(list);
    }

    /// <summary>
    /// The name of the member who lent heroes to the castle.
    /// </summary>
    public static string GetHeroRoleName(long roleKey)
    {
        ClubHeroHelpInfo info = castleHeroList.Find(hero => hero.rolekey == roleKey);
        return info != null ? info.roleName : string.Empty;
    }
}
