/*
 * Mail list panel. On open it hides both detail views, sets up a GridAdapter that compares mails
 * by key, subscribes to four data-center events and asks the mail data center to check the list;
 * _OnClose removes the same four callbacks. List events rebuild the grid and select the first
 * mail, and a click opens one of two detail views depending on whether the mail has rewards. Read
 * and attachment events only refresh the visible rows and the unread counter.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIMailPanel : UIPanelCtrlBase
{
    public UISuperGrid mailItemGrid;
    public GameObject mailItemPerfab;
    private GridAdapter mailGridAdapter; 
    public UIMailContent contentview;
    public UIMailContent contentViewNoReword;

    public UILabel mailNum;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        contentview.OnClose();
        contentViewNoReword.OnClose();

        // The adapter is added once and reused across openings, but Init runs on every open.
        if(mailGridAdapter == null)
        {
            mailGridAdapter = gameObject.AddComponent<GridAdapter>();
        }

        mailGridAdapter.Init(mailItemGrid, IsMailItemEquel);
        DynamicDataCenter.RequestData(EmDataType.GET_MAIL_LIST, GetMailList);
        DynamicDataCenter.RequestData(EmDataType.UPDATE_MAIL_LIST, UpDateMailList);
        DynamicDataCenter.RequestData(EmDataType.CHECK_MAIL, CheckMail);
        DynamicDataCenter.RequestData(EmDataType.CHECK_ANNEX, CheckAnnex);

        MailDataCenter.CheckMailList();
    }

    protected override void _OnClose()
    {
        base._OnClose();
        DynamicDataCenter.RemoveCallBack(EmDataType.GET_MAIL_LIST, GetMailList);
        DynamicDataCenter.RemoveCallBack(EmDataType.UPDATE_MAIL_LIST, UpDateMailList);
        DynamicDataCenter.RemoveCallBack(EmDataType.CHECK_MAIL,CheckMail);
        DynamicDataCenter.RemoveCallBack(EmDataType.CHECK_ANNEX,CheckAnnex);
        contentview.OnClose();
        contentViewNoReword.OnClose();
    }

    private bool IsMailItemEquel(object leftObj, object rightObj)
    {
        MailData _leftData = leftObj as MailData;
        MailData _rigthData = rightObj as MailData;
        // Objects that are not MailData never compare equal, not even to themselves.
        if (_leftData == null || _rigthData == null)
        { 
            return false;
        }
        if (_leftData.email.key == _rigthData.email.key)
        {
            return true;
        }

        return false;
    }

    private void GetMailList(params object[] paras)
    {
        // Events without a payload are ignored.
        if (paras.Length <= 0)
            return;

        List<MailData> _list = (List<MailData>)paras[0];
        RefreshGrid(_list);
        UpdateMailNum();
    }

    private void UpDateMailList(params object[] paras)
    {
        if (paras.Length <= 0)
            return;

        List<MailData> _list = (List<MailData>)paras[0];
        RefreshGrid(_list);
        UpdateMailNum();
    }

    private void CheckMail(params object[] paras)
    {
        if (paras.Length <= 0)
            return;
        mailGridAdapter.RefreshShowingItem();

        UpdateMailNum();
    }

    private void CheckAnnex(params object[] paras)
    {
        if (paras.Length <= 0)
            return;

        // The payload is read as GC_Receive_Annex_Msg, and its reward list is shown in the global
        // reward panel before the rows refresh.
        GC_Receive_Annex_Msg _msg = paras[0] as GC_Receive_Annex_Msg;
        UIPanelManagerGlobal.GetInstance().OpenPanel("CommonRewardPanel", _msg.rewardDataList);

        mailGridAdapter.RefreshShowingItem();
        UpdateMailNum();
    }

    private void RefreshGrid(List<MailData> mailList)
    {
        // Old rows are always cleared. A null or empty list also closes both detail views and
        // returns without selecting anything.
        mailGridAdapter.ClearObjList();
        if (mailList == null || mailList.Count == 0)
        {
            contentview.OnClose();
            contentViewNoReword.OnClose();
            return;
        }

        // "OnMailItemClick" is the method name the rows send to this panel's gameObject.
        mailGridAdapter.SetInfoList<MailData>(mailList, mailItemPerfab, gameObject, "OnMailItemClick");
        mailGridAdapter.SelectIndex(0);
    }

    private void OnMailItemClick(UIMailItem mailItem)
    {
        //清除内容显示
        contentview.OnClose();
        // Both views are closed first, so at most one of them shows afterwards.
        contentViewNoReword.OnClose();

        if (mailItem == null)
        {
            return;
        }

        if (mailItem.mailData.email.rewardDataList.Count > 0)
        {
            //更新内容显示
            contentview.OnOpen(mailItem.mailData);
        }
        else
        {
            contentViewNoReword.OnOpen(mailItem.mailData);
        }
    }

    private void UpdateMailNum()
    {
        List<MailData> list = MailDataCenter.mailList;
        // The count covers unread mails in MailDataCenter.mailList, not the list given to the
        // grid; 3 unread out of 10 shows "3/10".
        int i = 0;
        foreach(MailData data in list)
        {
            if(data.email.status == (int)EmMailStatus.NOT_READ)
            {
                i++;
            }
        }
        mailNum.text = string.Format("{0}/{1}", i, list.Count);
    }

    public void OnDeleteAllClick()
    {
        // The delete-all request is sent only from the notice's confirm callback.
        MUtils.ShowNotice(StormLocalization.Get("mail_delete_all_prompt"), () =>
        {
            EmailCGMessage.CG_Delete_Email();
        });
    }
}
