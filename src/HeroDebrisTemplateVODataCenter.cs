/// <summary>
/// Template store for HeroDebrisTemplateVO rows; adds nothing to its base.
/// </summary>
public class HeroDebrisTemplateVODataCenter : TemplateVODataCenter<HeroDebrisTemplateVO>
{
}
