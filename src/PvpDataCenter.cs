using System.Collections.Generic;

/// <summary>
/// The two sides of the PvP battle being shown: the players (for the intro) and their heroes.
/// </summary>
public static class PvpDataCenter
{
    public static RoleInfo leftInfo = new RoleInfo();
    public static RoleInfo rightInfo = new RoleInfo();
    public static List<MassPVPHeroData> leftHeroes = new List<MassPVPHeroData>();
    public static List<MassPVPHeroData> rightHeroes = new List<MassPVPHeroData>();
}
