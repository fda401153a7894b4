/// <summary>
/// A hero of the mass PvP battle: the server's figures and the hero's template.
/// </summary>
public class MassPVPHeroData
{
    public HeroAttributeBean heroServerData;
    public HeroTemplateVO heroTmpl;

    public MassPVPHeroData(HeroAttributeBean bean)
    {
        heroServerData = bean;
        heroTmpl = StaticDataCenter.GetHeroTemplate((int)bean.heroId);
    }
}
