/// <summary>
/// The growth fund: IsActive is 1 once the role has bought it.
/// </summary>
public static class GrowthFundDataCenter
{
    public static int IsActive = 0;
}
