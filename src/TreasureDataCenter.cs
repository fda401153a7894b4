/// <summary>
/// Hands every caller the same TreasureServerData, created once and never replaced.
/// </summary>
public static class TreasureDataCenter
{
    private static TreasureServerData serverData = new TreasureServerData();

    public static TreasureServerData GetTreasureServerData()
    {
        return serverData;
    }
}
