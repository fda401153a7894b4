/*
 * Schedules and cancels the device's local notifications, one per notification template, by
 * calling static methods of an Android Java class. Each public method picks templates from
 * notificationTemplateVODataCenter, often cancels their earlier schedule first, and passes a delay
 * in milliseconds through Notify to CallMethod. EnableNotification gates every path: when it is
 * false, CallMethod itself returns early, so cancellations are skipped along with new schedules.
 * GetInstance creates the single instance lazily.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class NotificationManager
{
    /// <summary>
    /// 体力系统
    /// </summary>
    public const int NotificationTypeStrength = 1;

    /// <summary>
    /// 每天重复
    /// </summary>
    public const int NotificationTypeEveryDay = 2;

    /// <summary>
    /// 签到定时任务ID
    /// </summary>
    public const int NotificationTypeSignIn = 4;

    private static NotificationManager _notificationManager;

    private bool enableNotification = true;
    public bool EnableNotification
    {
        get
        {
            return enableNotification;
        }
        set
        {
            enableNotification = value;
        }
    }

    /// <summary>
    /// One day in milliseconds, 86,400,000, the same unit as every delay passed to Notify.
    /// </summary>
    private long OneDayTime = 24 * 60 * 60 * 1000;

    /// <summary>
    /// The instance is created on the first call and returned on every later one.
    /// </summary>
    public static NotificationManager GetInstance()
    {
        if (_notificationManager == null)
        {
            _notificationManager = new NotificationManager();
        }

        return _notificationManager;
    }

    //修正时间，确保通知不会在深夜打扰用户
    private long AvoidNightTime(long time)
    {
        DateTime now = DateTime.Now;
        DateTime notifyTime = now.AddMilliseconds(time);
        // Both bounds are hours read from constant template 1. A time at or after the begin hour
        // moves to the next day and is passed to MUtils.ChangeTime with the end hour; a time
        // before the end hour is passed with the end hour on the same day. For example, at 21:30 a
        // delay of 3,600,000 gives 22:30, which moves to the next day when the begin hour is 22.
        if (notifyTime.Hour >= constantTemplateVODataCenter.GetTemplateVO(1, true).notificationavoidbegintime)
        {
            notifyTime = notifyTime.AddDays(1);
			notifyTime = MUtils.ChangeTime(notifyTime, constantTemplateVODataCenter.GetTemplateVO(1, true).notificationavoidendtime, 0, 0, 0);
        }
		else if(notifyTime.Hour < constantTemplateVODataCenter.GetTemplateVO(1, true).notificationavoidendtime)
        {
			notifyTime = MUtils.ChangeTime(notifyTime, constantTemplateVODataCenter.GetTemplateVO(1, true).notificationavoidendtime, 0, 0, 0);
		}

		// The adjusted moment is turned back into a delay from now, in milliseconds.
		return (notifyTime.Ticks - now.Ticks) / TimeSpan.TicksPerMillisecond;
    }

	public void SetAutoNotify()
	{
		if(!EnableNotification)
		{
			return;
		}
		// Every template is scheduled at its own parameter except strength-type templates and
		// those with a check-in number. Check-in numbers 1 to 1000 are used by NotifySignIn, and
		// those above 1000 by NotifyMonthCardAndGrowthFund.
		foreach (var notification in notificationTemplateVODataCenter.instance.array)
		{
			if (notification.type == NotificationTypeStrength || notification.checkinnum > 0) 
			{
				continue;
            }

            Notify(notification);
		}
    }

    public void NotifyStrength(long time)
    {
        if (!EnableNotification)
        {
            return;
        }
        // Template 1 is scheduled with the caller's delay; Notify moves it out of the night when
        // its type is NotificationTypeStrength.
        notificationTemplateVO notice = notificationTemplateVODataCenter.GetTemplateVO(1, true);
        if (notice == null) return;
        Notify(notice, time);
    }

    public void NotifyFreeRecruit(long time)
    {
        // The earlier schedule is cancelled first, so a delay of zero or less leaves no reminder
        // at all.
        CancelNotify(17);
        notificationTemplateVO notice = notificationTemplateVODataCenter.GetTemplateVO(17, true);
        if (notice == null) return;
        if (time > 0)
        {
            Notify(notice, time);
        }
    }

    public void NotifyFreeTreasure()
    {
        CancelNotify(18);
        List<LotteryInfo> lotteryList = TreasureDataCenter.GetTreasureServerData().lotteryList;
        long minCdTime = 0;
        // Takes the smallest positive cooldown. For cooldowns 0, 5000 and 3000, the 0 is replaced
        // by 5000, and 5000 then by 3000.
        foreach (var lottery in lotteryList)
        {
            if (minCdTime <= 0)
            {
                minCdTime = lottery.freeCdTime;
                continue;
            }
            if (minCdTime > lottery.freeCdTime)
            {
                minCdTime = lottery.freeCdTime;
            }
        }

        notificationTemplateVO notice = notificationTemplateVODataCenter.GetTemplateVO(18, true);
        if (notice == null) return;
        if (minCdTime > 0)
        {
            Notify(notice, minCdTime);
        }
    }

    public void NotifyBack()
    {    
        // Nothing is scheduled once maxWave reaches 301. Otherwise templates 6 and 7 are set at
        // their own parameters; CancelNotifyBack removes the same two.
        if (RoleDataCenter.roleInfoData.roleWarBean.maxWave >= 301)
        {
            return;
        }

        if (notificationTemplateVODataCenter.instance == null)
        {
            return;
        }

        notificationTemplateVO notice6 = notificationTemplateVODataCenter.GetTemplateVO(6, true);
        notificationTemplateVO notice7 = notificationTemplateVODataCenter.GetTemplateVO(7, true);

		if (notice6 != null)
		{
            Notify(notice6, notice6.parameter);
		}
		if (notice7 != null)
		{
            Notify(notice7, notice7.parameter);
        }
    }

    public void NotifySignIn()
    {
        List<SignInInfo> signInfoList = SignInLogic.signInDataList;
        if(signInfoList == null)
        {
            Debug.LogError("signIn list is null");
            return;
        }

        List<notificationTemplateVO> tmplList;

        List<notificationTemplateVO> checkInNoticeTmplList = new List<notificationTemplateVO>();
        // Templates with a check-in number from 1 to 1000 are the sign-in ones, and each is
        // cancelled before anything is scheduled again.
        foreach (var notificationVO in notificationTemplateVODataCenter.instance.array)
        {
            if (notificationVO.checkinnum > 0 && notificationVO.checkinnum <= 1000)
            {
                checkInNoticeTmplList.Add(notificationVO);
                CancelNotify(notificationVO.Id);
            }
        }

        //签到信息2次刷新，判断是否是新的签到，然后设置新的定时任务
        foreach (var signIn in signInfoList)
        {
            // The loop stops at the first entry whose type is not 1, so only the leading type-1
            // entries count.
            if (signIn.type != 1)
            {
                break;
            }
            // Status 0 sets the reminders for the current progress, and status 1 those for the
            // next progress. The first entry that yields any template ends the method.
            if (signIn.status == 0)
            {
                tmplList = GetNotificationTmplByCheckIn(signIn.progress, checkInNoticeTmplList);
                foreach (var tmpl in tmplList)
                {
                    if (tmpl != null)
                    {
                        Notify(tmpl, tmpl.parameter);
                    }
                }
                if (tmplList.Count > 0) return;
            }
            else if (signIn.status == 1)
            {
                tmplList = GetNotificationTmplByCheckIn(signIn.progress + 1, checkInNoticeTmplList);
                foreach (var tmpl in tmplList)
                {
                    if (tmpl != null)
                    {
						// parameter is the time of day in ms: with today signed, a reminder whose
						// hour is still ahead today moves on a day.
						if (SystemDataCenter.GetServerDateTime().Hour < tmpl.parameter / 3600000)
						{
                            // For example, a parameter of 72,000,000 gives hour 20; at server hour
                            // 15 the delay becomes 72,000,000 + 86,400,000.
                            Notify(tmpl, tmpl.parameter + OneDayTime);
						}
						else
						{
							Notify(tmpl, tmpl.parameter);
						}
					}
                }
                if (tmplList.Count > 0) return;
            }
        }

        List<MonthCardInfo> cardList = ChargeDataCenter.GetMonthCardInfo();
        MonthCardInfo longestCard = null;
        // Among cards whose status is not NOT_BUY, the one with the most leftDays is chosen; on a
        // tie the earlier card stays.
        foreach (var card in cardList)
        {            
            if (card.status != (int)EmMonthCardStatus.NOT_BUY)
            {
                if (longestCard == null)
                {
                    longestCard = card;
                    continue;
                }
                if (card.leftDays > longestCard.leftDays)
                {
                    longestCard = card;
                }
            }
        }

        if (longestCard != null)
        {
            tmplList = GetNotificationTmplByCheckIn(100, checkInNoticeTmplList);
            foreach (var tmpl in tmplList)
            {                
                if (tmpl != null)
                {
                    // Covers at most two further days: with leftDays 5 the count is 2. ALREADY_GET
                    // sets days 1 and 2 and returns after the first template, while NOT_GET sets
                    // days 0, 1 and 2 for every template.
                    int count = longestCard.leftDays > 2 ? 2 : longestCard.leftDays;
                    if (longestCard.status == (int)EmMonthCardStatus.ALREADY_GET)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            Notify(tmpl, tmpl.parameter + OneDayTime * (i + 1));
                        }
                        return;
                    }
                    else if (longestCard.status == (int)EmMonthCardStatus.NOT_GET)
                    {
                        for (int i = 0; i < count + 1; i++)
                        {
                            Notify(tmpl, tmpl.parameter + OneDayTime * i);
                        }
                    }                                       
                }
            }
            if (tmplList.Count > 0) return;
        }

        // Templates with check-in number 1000 are used only when nothing above has returned.
        tmplList = GetNotificationTmplByCheckIn(1000, checkInNoticeTmplList);
        foreach (var tmpl in tmplList)
        {
            if (tmpl != null)
            {
                Notify(tmpl, tmpl.parameter);
            }
        }
    }

    public void NotifyMonthCardAndGrowthFund()
    {
        List<MonthCardInfo> cardList = ChargeDataCenter.GetMonthCardInfo();
        if (cardList == null)
        {
            Debug.LogError("monthCardList is null");
            return;
        }

        //筛选配置表里，用于月卡和成长基金的定时任务配置，生成由这些配置组成的集合
        List<notificationTemplateVO> checkInNoticeTmplList = new List<notificationTemplateVO>();
        foreach (var notificationVO in notificationTemplateVODataCenter.instance.array)
        {
            // Check-in numbers above 1000 belong to this method, and each such template is
            // cancelled first.
            if (notificationVO.checkinnum > 1000)
            {
                checkInNoticeTmplList.Add(notificationVO);
                CancelNotify(notificationVO.Id);
            }
        }
        
        //取玩家拥有的月卡信息集合
        List<notificationTemplateVO> tmplList;
        foreach (var card in cardList)
        {
            if (card.status == (int)EmMonthCardStatus.NOT_BUY)
            {
                // Any unbought card with recharge id 1 or 15 schedules the 1001 templates, and
                // ends the method when there is at least one.
                if (card.rechargeId == 1 
                    || card.rechargeId == 15)
                {
                    //从通知说明表中，找到月卡相关的定时任务信息
                    tmplList = GetNotificationTmplByCheckIn(1001, checkInNoticeTmplList);
                    foreach (var tmpl in tmplList)
                    {
                        Notify(tmpl, tmpl.parameter);
                    }
                    if (tmplList.Count > 0) return;
                }
            }
        }

        // Otherwise, while IsActive is below 1, the 1002 templates are used; when neither branch
        // returns, the 1003 templates are used.
        if (GrowthFundDataCenter.IsActive < 1)
        {
            //从通知说明表中，找到成长基金相关的定时任务信息
            tmplList = GetNotificationTmplByCheckIn(1002, checkInNoticeTmplList);
            foreach (var tmpl in tmplList)
            {
                Notify(tmpl, tmpl.parameter);
            }
            if (tmplList.Count > 0) return;
        }

        tmplList = GetNotificationTmplByCheckIn(1003, checkInNoticeTmplList);
        foreach (var tmpl in tmplList)
        {
            Notify(tmpl, tmpl.parameter);
        }
    }

    /// <summary>
    /// Matches checkinnum exactly and returns a new list, which is empty when nothing matches, so
    /// callers can test Count.
    /// </summary>
    private List<notificationTemplateVO> GetNotificationTmplByCheckIn(int checkInId, List<notificationTemplateVO> tmplList)
    {
        List<notificationTemplateVO> resultTmplList = new List<notificationTemplateVO>();
        foreach (var tmpl in tmplList)
        {
            if (checkInId == tmpl.checkinnum)
            {
                resultTmplList.Add(tmpl);
            }
        }
        return resultTmplList;
    }

    public void CancelNotifyBack()
    {
        CancelNotify(6);
        CancelNotify(7);
    }
    //设指定时间点通知 time:毫秒数
    private void Notify(notificationTemplateVO notifyTmpl, long time)
    {
        if (!EnableNotification)
        {
            return;
        }
        //体力系统修正时间
        if (notifyTmpl.type == NotificationTypeStrength)
        {
            // Only strength-type templates get the night adjustment; other delays are sent as
            // given.
            time = AvoidNightTime(time);
        }
		// The title and content ids are localized here. The native side receives the id, title,
		// text, type, round and the delay in milliseconds.
		CallMethod("SetNotification", notifyTmpl.Id, StormLocalization.Get(notifyTmpl.titleid), StormLocalization.Get(notifyTmpl.contentid), notifyTmpl.type, notifyTmpl.round, time);
    }

    /// <summary>
    /// Uses the template's own parameter as the delay and never applies the night adjustment,
    /// whatever the type.
    /// </summary>
    private void Notify(notificationTemplateVO notifyTmpl)
    {
        if (!EnableNotification)
        {
            return;
        }
        CallMethod("SetNotification", notifyTmpl.Id, StormLocalization.Get(notifyTmpl.titleid), StormLocalization.Get(notifyTmpl.contentid), notifyTmpl.type, notifyTmpl.round, notifyTmpl.parameter);
    }

    public void CancelNotify(int id)
    {
        notificationTemplateVO notifyTmpl = notificationTemplateVODataCenter.GetTemplateVO(id, true);
        if (notifyTmpl == null) return;     
        // Cancelling passes the template's raw title and content fields, not localized text.
        CallMethod("CancelNotifycation", notifyTmpl.Id, notifyTmpl.title, notifyTmpl.content, notifyTmpl.type);
    }

    public void CancelAllNotify()
    {
        if (notificationTemplateVODataCenter.instance == null)
        {
            return;
        }

        foreach (var notifyTmpl in notificationTemplateVODataCenter.instance.array)
        {
            CallMethod("CancelNotifycation", notifyTmpl.Id, notifyTmpl.title, notifyTmpl.content, notifyTmpl.type);
        }
    }

    private void CallMethod(string funcname, params object[] args)
    {
        if (!EnableNotification)
        {
            return;
        }
        // A new Java class handle is created on each call, and the arguments are passed by
        // position to the named static method.
        AndroidJavaClass utilcls = new AndroidJavaClass("com.dratavo.fblx.NotificationUtil");
        utilcls.CallStatic(funcname, args);
    }
}
