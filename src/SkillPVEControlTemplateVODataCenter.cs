/// <summary>
/// Gives access to SkillPVEControlTemplateVO rows through its generic base, adding no members.
/// </summary>
public class SkillPVEControlTemplateVODataCenter : TemplateVODataCenter<SkillPVEControlTemplateVO>
{
}
