using System.Collections.Generic;

/// <summary>
/// The player's arena formation, as the arena line-up last saved it.
/// </summary>
public static class ArenaDataCenter
{
    private static List<ArenaEmbattleInfo> myFormation = new List<ArenaEmbattleInfo>();

    public static List<ArenaEmbattleInfo> GetMyFormation()
    {
        return myFormation;
    }

    public static void SetMyFormation(List<ArenaEmbattleInfo> formation)
    {
        myFormation = formation;
    }
}
