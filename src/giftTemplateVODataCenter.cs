/// <summary>
/// Holds the giftTemplateVO rows through the shared TemplateVODataCenter base class.
/// </summary>
public class giftTemplateVODataCenter : TemplateVODataCenter<giftTemplateVO>
{
}
