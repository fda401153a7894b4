/// <summary>
/// Gives the Days30CheckinsTemplateVO rows the generic template store's lookups, adding nothing.
/// </summary>
public class Days30CheckinsTemplateVODataCenter : TemplateVODataCenter<Days30CheckinsTemplateVO>
{
}
