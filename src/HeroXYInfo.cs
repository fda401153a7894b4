/// <summary>
/// A hero placed in a line-up: its key and its position (1-based).
/// </summary>
public class HeroXYInfo
{
    public long key;
    public int coordId;
}
