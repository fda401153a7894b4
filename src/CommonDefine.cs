/// <summary>
/// Image ids shared by the screens; RankingNum and RankingNumIcon are indexed by rank 1 to 3.
/// </summary>
public static class CommonDefine
{
    public static readonly int[] RankingNum = { 0, 9004001, 9004002, 9004003 };
    public static readonly int[] RankingNumIcon = { 0, 9004011, 9004012, 9004013 };
}
