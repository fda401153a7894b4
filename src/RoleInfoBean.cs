/// <summary>
/// The role's identity and level.
/// </summary>
public class RoleInfoBean
{
    public long roleKey;
    public string name = string.Empty;
    public int lv;
    public int vipLv;
    public long clubId;
}
