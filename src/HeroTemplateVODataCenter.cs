/// <summary>
/// Data centre for HeroTemplateVO rows, built on the generic base.
/// </summary>
public class HeroTemplateVODataCenter : TemplateVODataCenter<HeroTemplateVO>
{
}
