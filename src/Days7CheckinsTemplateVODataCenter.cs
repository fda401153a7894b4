/// <summary>
/// Gives the Days7CheckinsTemplateVO rows the generic template store's lookups, adding nothing.
/// </summary>
public class Days7CheckinsTemplateVODataCenter : TemplateVODataCenter<Days7CheckinsTemplateVO>
{
}
