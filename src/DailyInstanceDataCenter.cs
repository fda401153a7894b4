/// <summary>
/// The daily challenges: how many extra challenges the role has bought today.
/// </summary>
public static class DailyInstanceDataCenter
{
    public static int BuyTime;
}
