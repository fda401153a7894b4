/// <summary>
/// What the role owns of one item or currency, and its icon.
/// </summary>
public class CommonItemInfoBundle
{
    public long ownCount;
    public int iconID;
}
