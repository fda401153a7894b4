/// <summary>
/// Gives the BuffTemplateVO rows the generic template store's lookups, adding nothing.
/// </summary>
public class BuffTemplateVODataCenter : TemplateVODataCenter<BuffTemplateVO>
{
}
