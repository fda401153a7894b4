/// <summary>
/// Data centre for ItemTemplateVO rows, built on the generic base.
/// </summary>
public class ItemTemplateVODataCenter : TemplateVODataCenter<ItemTemplateVO>
{
}
