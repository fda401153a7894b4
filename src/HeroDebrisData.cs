/// <summary>
/// Fragments of a hero that a recruit gave instead of the hero the role already has.
/// </summary>
public class HeroDebrisData
{
    public HeroDebrisTemplateVO heroDebrisTmpl;

    public HeroDebrisData(MsgReader reader)
    {
        heroDebrisTmpl = HeroDebrisTemplateVODataCenter.GetTemplateVO(reader.readInt(), true);
    }
}
