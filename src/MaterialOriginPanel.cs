/// <summary>
/// The screen that tells where an item comes from.
/// </summary>
public class MaterialOriginPanel : UIPanelCtrlBase
{
    /// <summary>
    /// The role's count and the icon of a currency (itemType, a coin template id).
    /// </summary>
    public static CommonItemInfoBundle GetCommonItemInfo(int itemType, int itemId, bool isCoin)
    {
        CommonItemInfoBundle bundle = new CommonItemInfoBundle();
        bundle.ownCount = RoleDataCenter.GetCoinCount(itemType);
        coinTemplateVO vo = coinTemplateVODataCenter.GetTemplateVO(itemType, true);
        if (vo != null)
        {
            bundle.iconID = vo.iconID;
        }
        return bundle;
    }
}
