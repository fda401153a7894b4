/// <summary>
/// Holds the WarhighestFightRatioTemplateVO rows through the shared TemplateVODataCenter base.
/// </summary>
public class WarhighestFightRatioTemplateVODataCenter : TemplateVODataCenter<WarhighestFightRatioTemplateVO>
{
}
