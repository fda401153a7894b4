using System.Collections.Generic;

/// <summary>
/// Handles the Pvp group: a battle from the server fills PvpDataCenter with both sides and the mass PvP scene
/// loads to fight it.
/// </summary>
public static class PvpGCHandler
{
    public static void GC_PVP_Battle(GC_PVP_Battle_Msg msg)
    {
        TDDebug.LogNet("pvp battle: " + msg.leftInfo.nickname + " (" + msg.leftHeroes.Count + " heroes) vs "
            + msg.rightInfo.nickname + " (" + msg.rightHeroes.Count + " heroes)");
        PvpDataCenter.leftInfo = msg.leftInfo;
        PvpDataCenter.rightInfo = msg.rightInfo;
        PvpDataCenter.leftHeroes = ToHeroData(msg.leftHeroes);
        PvpDataCenter.rightHeroes = ToHeroData(msg.rightHeroes);
        Main.StartMassPVPScene();
    }

    private static List<MassPVPHeroData> ToHeroData(List<HeroAttributeBean> beans)
    {
        List<MassPVPHeroData> list = new List<MassPVPHeroData>();
        foreach (HeroAttributeBean bean in beans)
        {
            list.Add(new MassPVPHeroData(bean));
        }
        return list;
    }
}
