/// <summary>
/// Gives access to RecruityPreviewTemplateVO rows through its generic base, adding no members.
/// </summary>
public class RecruityPreviewTemplateVODataCenter : TemplateVODataCenter<RecruityPreviewTemplateVO>
{
}
