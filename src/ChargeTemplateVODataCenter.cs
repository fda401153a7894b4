/// <summary>
/// Holds the ChargeTemplateVO rows, which ChargeDataCenter filters by the build's AppId.
/// </summary>
public class ChargeTemplateVODataCenter : TemplateVODataCenter<ChargeTemplateVO>
{
}
