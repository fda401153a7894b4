/// <summary>
/// Template store for GMTemplateVO rows; adds nothing to its base.
/// </summary>
public class GMTemplateVODataCenter : TemplateVODataCenter<GMTemplateVO>
{
}
