/// <summary>
/// One recruit offer: 1 a single item draw, 4 ten item draws, 2 a single diamond draw, 3 ten diamond draws.
/// freeCount is the free draws left, cost what a paid draw takes (items or diamonds) and itemNum the role's
/// items of the kind an item draw takes.
/// </summary>
public class RecruitInfo
{
    public int recruitId;
    public int freeCount;
    public int cost;
    public int itemNum;

    public RecruitInfo(MsgReader reader)
    {
        recruitId = reader.readInt();
        freeCount = reader.readInt();
        cost = reader.readInt();
        itemNum = reader.readInt();
    }
}
