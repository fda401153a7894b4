/// <summary>
/// Gives access to SkillEffectTemplateVO rows through its generic base, adding no members.
/// </summary>
public class SkillEffectTemplateVODataCenter : TemplateVODataCenter<SkillEffectTemplateVO>
{
}
