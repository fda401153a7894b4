/// <summary>
/// The two sides of the PvP battle being shown.
/// </summary>
public static class PvpDataCenter
{
    public static RoleInfo leftInfo = new RoleInfo();
    public static RoleInfo rightInfo = new RoleInfo();
}
