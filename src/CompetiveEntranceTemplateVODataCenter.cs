/// <summary>
/// Gives the CompetiveEntranceTemplateVO rows the generic template store's lookups, adding nothing.
/// </summary>
public class CompetiveEntranceTemplateVODataCenter : TemplateVODataCenter<CompetiveEntranceTemplateVO>
{
}
