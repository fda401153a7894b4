/// <summary>
/// Holds the notificationTemplateVO rows through the shared TemplateVODataCenter base.
/// </summary>
public class notificationTemplateVODataCenter : TemplateVODataCenter<notificationTemplateVO>
{
}
