/// <summary>
/// The competition the screens show. The game server sends nothing for it, so the data is kept here: a new
/// competition is open for sign-up, with the eight places of its bracket still empty.
/// </summary>
public static class CompetitionDataCenter
{
    public static CompetitionData competitionData;

    public static void OnPanelOpened()
    {
        if (competitionData == null)
        {
            competitionData = new CompetitionData();
        }
        while (competitionData.top8Players.Count < CompetitionData.TOP_COUNT)
        {
            competitionData.top8Players.Add(new RoleInfo());
        }
    }
}
