/*
 * One row in the mail list. SetInfo clears the selection highlight, then fills the localized
 * title, the age text, the read or unread icon and the attachment marker from the MailData behind
 * the cell. Clicks either open the receive panel with this mail or send a read request.
 */
using System;
using UnityEngine;

public class UIMailItem : UISuperGridItemCtrl
{
    public MailData mailData;

    public UISprite select;
    public UIImageCtrl icom;

    public UILabel time;
    public UILabel title;

    public GameObject fujian;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        // The row always starts unselected; the grid's selected flag is not read here.
        SetSelectedState(false);
        mailData = data.mDataBase as MailData;
        //设置邮件标题
        if(mailData!=null&&mailData.email!=null)
            title.text = String.Format(StormLocalization.Get(mailData.email.title), mailData.email.titleParamList.ToArray());

        //设置时间
        ShowTime();
        //设置邮件图标
        ShowIcon();
        //设置附件标识
        if (mailData.email.status == (int)EmMailStatus.ANNEX_RECEIVED)
        {
            // The attachment marker shows only when the mail has rewards that have not yet been
            // received.
            fujian.SetActive(false);
        }
        else
        {
            if (mailData.email.rewardDataList.Count > 0)
                fujian.SetActive(true);
            else
                fujian.SetActive(false);
        }
    }

    //设置时间显示
    private void ShowTime()
    {
        // Because a minute is 1000 * 60, both times are taken as milliseconds. An elapsed time of
        // 90,000,000 is 25 hours, so the day branch shows 1 after integer division.
        long elapsed = SystemDataCenter.GetServerTime() - mailData.email.createtime;
        long minute = 1000 * 60;//分
        long hour = 60 * minute;//小时
        long day = 24 * hour;//天

        if (elapsed >= day)
        {
            time.text = string.Format(StormLocalization.Get("MAIL_TIME_DAY"), elapsed / day);
        }
        else if (elapsed < day && elapsed >= hour)
        {
            time.text = string.Format(StormLocalization.Get("MAIL_TIME_HOUR"), elapsed / hour);
        }
        else if (elapsed < hour && elapsed >= minute)
        {
            time.text = string.Format(StormLocalization.Get("MAIL_TIME_MINUTE"), elapsed / minute);
        }
        else
        {
            // Anything under one minute, including a negative elapsed time, shows fixed text with
            // no number.
            time.text = StormLocalization.Get("MAIL_TIME_SECOND");
        }
    }

    //设置图标显示
    private void ShowIcon()
    {
        // Statuses other than NOT_READ, READ and ANNEX_RECEIVED leave the icon unchanged.
        if (mailData.email.status == (int)EmMailStatus.NOT_READ)
        {
            icom.SetImage(9003001);
        }
        else if (mailData.email.status == (int)EmMailStatus.READ || mailData.email.status == (int)EmMailStatus.ANNEX_RECEIVED)
        {
            icom.SetImage(9003002);
        }
    }

    public override void SetSelectedState(bool tf)
    {
        select.gameObject.SetActive(tf);
        base.SetSelectedState(tf);
    }

    public void OnAnnexClick()
    {
        UIPanelManagerMainCity.GetInstance().OpenPanel("MailReceivePanel", mailData);
    }

    public void OnCheckClick()
    {
        EmailCGMessage.CG_Read_Email(mailData.email.key);
    }
}
