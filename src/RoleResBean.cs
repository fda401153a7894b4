/// <summary>
/// The role's currencies.
/// </summary>
public class RoleResBean
{
    public long gold;
    public long diamond;
}
