/// <summary>
/// A hero's battle figures as the server sends them: whose it is (key) and which hero.
/// </summary>
public class HeroAttributeBean
{
    public long key;
    public long heroId;
}
