/// <summary>
/// The club the player belongs to.
/// </summary>
public static class ClubDataCenter
{
    public static ClubInfo clubInfo = new ClubInfo();
}
