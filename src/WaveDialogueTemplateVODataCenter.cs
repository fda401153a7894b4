/// <summary>
/// Holds the WaveDialogueTemplateVO rows through the shared TemplateVODataCenter base.
/// </summary>
public class WaveDialogueTemplateVODataCenter : TemplateVODataCenter<WaveDialogueTemplateVO>
{
}
