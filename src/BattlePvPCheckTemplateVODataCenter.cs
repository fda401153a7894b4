/// <summary>
/// The TemplateVODataCenter for BattlePvPCheckTemplateVO rows; its body adds no members of its own.
/// </summary>
public class BattlePvPCheckTemplateVODataCenter : TemplateVODataCenter<BattlePvPCheckTemplateVO>
{
}
