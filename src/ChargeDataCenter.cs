using System.Collections.Generic;

/// <summary>
/// The role's charge data as the server sends it.
/// </summary>
public static class ChargeDataCenter
{
    private static List<MonthCardInfo> monthCardList = new List<MonthCardInfo>();

    /// <summary>
    /// The charge templates of this build's app.
    /// </summary>
    public static List<ChargeTemplateVO> GetChargeStatusTempData()
    {
        List<ChargeTemplateVO> list = new List<ChargeTemplateVO>();
        foreach (ChargeTemplateVO vo in ChargeTemplateVODataCenter.instance.array)
        {
            if (vo.platform == DownloadManager.AppId)
            {
                list.Add(vo);
            }
        }
        return list;
    }

    public static List<MonthCardInfo> GetMonthCardInfo()
    {
        return monthCardList;
    }
}
