/// <summary>
/// Holds the coinTemplateVO currency rows through the shared TemplateVODataCenter base.
/// </summary>
public class coinTemplateVODataCenter : TemplateVODataCenter<coinTemplateVO>
{
}
