/// <summary>
/// Gives access to SkillTemplateVO rows through its generic base, adding no members.
/// </summary>
public class SkillTemplateVODataCenter : TemplateVODataCenter<SkillTemplateVO>
{
}
