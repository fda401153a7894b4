/// <summary>
/// The TemplateVODataCenter for BoxTemplateVO rows; its body adds no members of its own.
/// </summary>
public class BoxTemplateVODataCenter : TemplateVODataCenter<BoxTemplateVO>
{
}
