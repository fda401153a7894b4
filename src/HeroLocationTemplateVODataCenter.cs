/// <summary>
/// Template store for HeroLocationTemplateVO rows; adds nothing to its base.
/// </summary>
public class HeroLocationTemplateVODataCenter : TemplateVODataCenter<HeroLocationTemplateVO>
{
}
