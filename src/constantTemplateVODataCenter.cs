/// <summary>
/// Holds the constantTemplateVO rows through the shared TemplateVODataCenter base.
/// </summary>
public class constantTemplateVODataCenter : TemplateVODataCenter<constantTemplateVO>
{
}
