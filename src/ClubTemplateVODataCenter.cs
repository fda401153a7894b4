/// <summary>
/// Gives the ClubTemplateVO rows the generic template store's lookups, adding nothing.
/// </summary>
public class ClubTemplateVODataCenter : TemplateVODataCenter<ClubTemplateVO>
{
}
