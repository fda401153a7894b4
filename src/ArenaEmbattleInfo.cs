/// <summary>
/// A hero of the arena formation: its position (1-based) and key.
/// </summary>
public class ArenaEmbattleInfo
{
    public int index;
    public long heroKey;
}
