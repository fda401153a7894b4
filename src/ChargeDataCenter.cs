using System.Collections.Generic;

/// <summary>
/// The role's charge data as the server sends it.
/// </summary>
public static class ChargeDataCenter
{
    private static List<MonthCardInfo> monthCardList = new List<MonthCardInfo>();
    private static List<ChargeFirstDoubleInfo> firstDoubleList;
    private static GC_Charge_First_Msg firstRechargeInfo;

    /// <summary>
    /// Set when the first-recharge gift has just been claimed, until the gift panel has played it into the bag.
    /// </summary>
    public static bool canPlayFirstRechargeReward;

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

    public static List<ChargeFirstDoubleInfo> GetFirstRechargeDoubleInfo()
    {
        return firstDoubleList;
    }

    public static GC_Charge_First_Msg GetFirstRechargeInfo()
    {
        return firstRechargeInfo;
    }

    public static void OnMonthCardInfo(GC_Show_MonthCard_Info_Msg msg)
    {
        monthCardList = msg.monthCardList;
        DynamicDataCenter.Notify(EmDataType.MONTH_CARD_DATA, msg);
    }

    public static void OnFirstRechargeDoubleInfo(GC_Charge_First_Double_Msg msg)
    {
        firstDoubleList = msg.doubleList;
        DynamicDataCenter.Notify(EmDataType.FIRST_RECHARGE_DOUBLE_DATA, msg);
    }

    /// <summary>
    /// A gift that was due and is now claimed has just been drawn: its items are to fly into the bag.
    /// </summary>
    public static void OnFirstRechargeInfo(GC_Charge_First_Msg msg)
    {
        if (firstRechargeInfo != null && firstRechargeInfo.chargeFirst == (int)EmMonthCardStatus.NOT_GET
            && msg.chargeFirst == (int)EmMonthCardStatus.ALREADY_GET)
        {
            canPlayFirstRechargeReward = true;
        }
        firstRechargeInfo = msg;
        DynamicDataCenter.Notify(EmDataType.FIRST_RECHARGE_DATA, msg);
    }
}
