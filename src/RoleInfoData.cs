/// <summary>
/// Holds the role's three beans, each refilled in place by RoleGCMessage when its update arrives.
/// </summary>
public class RoleInfoData
{
    public RoleInfoBean roleInfoBean = new RoleInfoBean();
    public RoleResBean roleResBean = new RoleResBean();
    public RoleWarBean roleWarBean = new RoleWarBean();
}
