/// <summary>
/// The role as the game server last sent it.
/// </summary>
public static class RoleDataCenter
{
    public static RoleInfoData roleInfoData = new RoleInfoData();
    public static float requestLouderTime;
}
