using System;

/// <summary>
/// One leaderboard: its id (an ERankingType value) and the text key of its tab.
/// </summary>
[Serializable]
public class RankTemplateVO
{
    public int rankID;
    public string rankName;
}
