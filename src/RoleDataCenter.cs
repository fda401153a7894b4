/*
 * Holds the role's data in static fields that the role replies fill in place, and answers two
 * questions from them: whether a function id is opened, and how much of a currency the role has.
 */
using System.Collections.Generic;

/// <summary>
/// The role as the game server last sent it, and the functions it has opened.
/// </summary>
public static class RoleDataCenter
{
    public static RoleInfoData roleInfoData = new RoleInfoData();
    public static float requestLouderTime;
    public static HashSet<int> openedFunctions = new HashSet<int>();

    public static bool IsFunctionOpened(int functionId)
    {
        return openedFunctions.Contains(functionId);
    }

    public static long GetCoinCount(int coinType)
    {
        RoleResBean res = roleInfoData.roleResBean;
        // Coin type 1 is gold and 2 is diamonds. Any type not listed falls through to 0, so an
        // unknown currency reads as none.
        switch (coinType)
        {
            case 1: return res.gold;
            case 2: return res.diamond;
            case (int)EItemType.Essence: return res.essence;
            case (int)EItemType.ClubContribute: return res.clubContribute;
            case (int)EItemType.GoldPetScore: return res.goldPetScore;
        }
        return 0;
    }
}
