/// <summary>
/// One hero of the role: its key, template, level and power.
/// </summary>
public class HeroData
{
    public long key;
    public HeroTemplateVO heroTmpl;
    public int lv;
    public int power;

    /// <summary>
    /// The hero's template id.
    /// </summary>
    public int heroId
    {
        get { return heroTmpl != null ? heroTmpl.heroID : 0; }
    }

    public HeroData()
    {
    }

    public HeroData(MsgReader reader)
    {
        key = reader.readLong();
        heroTmpl = HeroTemplateVODataCenter.GetTemplateVO(reader.readInt(), true);
        lv = reader.readInt();
        power = reader.readInt();
    }
}
