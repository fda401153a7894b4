/// <summary>
/// Another player as a match shows them: head picture, name and battle value.
/// </summary>
public class RoleInfo
{
    public int headpic;
    public string nickname = string.Empty;
    public long battlevalue;
}
