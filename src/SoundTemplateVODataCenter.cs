/// <summary>
/// Gives access to SoundTemplateVO rows through its generic base, adding no members.
/// </summary>
public class SoundTemplateVODataCenter : TemplateVODataCenter<SoundTemplateVO>
{
}
