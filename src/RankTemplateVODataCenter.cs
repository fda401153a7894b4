/// <summary>
/// Template store for RankTemplateVO rows; every member comes from the TemplateVODataCenter base.
/// </summary>
public class RankTemplateVODataCenter : TemplateVODataCenter<RankTemplateVO>
{
}
