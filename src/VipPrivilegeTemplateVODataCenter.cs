/// <summary>
/// Holds the VipPrivilegeTemplateVO rows, which VipPrivilegeTipCtrl looks up through GetTemplateVO.
/// </summary>
public class VipPrivilegeTemplateVODataCenter : TemplateVODataCenter<VipPrivilegeTemplateVO>
{
}
