/// <summary>
/// Gives access to RecruitycleTemplateVO rows through its generic base, adding no members.
/// </summary>
public class RecruitycleTemplateVODataCenter : TemplateVODataCenter<RecruitycleTemplateVO>
{
}
