/// <summary>
/// The leaderboards; each value is the rankID of its RankTemplateVO row and the rank type the server knows.
/// </summary>
public enum ERankingType
{
    None = 0,
    PvpRanking = 1,
    PowerRanking = 2,
    FubenRanking = 3,
    HeroRanking = 4,
    EquipmentRanking = 5,
    OrnamentRanking = 6,
    ClubRanking = 7,
    TowerStarRanking = 8,
}
