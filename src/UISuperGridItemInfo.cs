/// <summary>
/// What a UISuperGrid hands to one of its items: the item's data and whether it is selected.
/// </summary>
public class UISuperGridItemInfo
{
    public object mDataBase;
    public bool bSelectedState;
}
