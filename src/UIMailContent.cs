/*
 * Detail view for one mail. OnOpen shows the view, asks the server to mark an unread mail as read,
 * and fills the localized body with its parameters. It also shows the reward grid and the claim
 * and battle-report buttons when the mail has them. OnAnnexClick and OnViewPvpClick send their
 * requests using the mail stored by OnOpen.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIMailContent : MonoBehaviour
{
    private MailData mailData;
    public UILabel content;
    public GameObject itemPerfab;
    public AwardGridCtrl itemGrid;
    public GameObject useBtn;
    public GameObject unUseBtn;
    public GameObject viewPvp;

    public void OnOpen(MailData mailData)
    {
        gameObject.SetActive(true);
        this.mailData = mailData;
        // The read request goes out only for NOT_READ mails; the local status is not changed here.
        if(mailData.email.status== (int)EmMailStatus.NOT_READ)
        {
            EmailCGMessage.CG_Read_Email(mailData.email.key); 
        }
        
        // The localized body text is used as the format string, and contentParamList fills its
        // placeholders in order.
        content.text = string.Format(StormLocalization.Get(mailData.email.content), mailData.email.contentParamList.ToArray());

        if (mailData.email.rewardDataList.Count > 0)
        {
            // Mails whose attachments were already received show unUseBtn; all others show useBtn.
            if (mailData.email.status == (int)EmMailStatus.ANNEX_RECEIVED)
            {
                unUseBtn.SetActive(true);
                useBtn.SetActive(false);
            }
            else
            {
                unUseBtn.SetActive(false);
                useBtn.SetActive(true);
            }

            RefreshItemList(mailData.email.rewardDataList);
        }
        else
        {
            // Without rewards, only useBtn is hidden, and only if it exists; unUseBtn is left as
            // it was.
            if(useBtn!=null)
                useBtn.SetActive(false);
        }

        if(mailData.email.battleinfoid>0)
        {            
            viewPvp.SetActive(true);
        }
        else
        {
            viewPvp.SetActive(false);
        }
    }

    public void OnClose()
    {
        gameObject.SetActive(false);
    }

    private void RefreshItemList(List<RewardData> list)
    {
        itemGrid.ShowAwards(list);
    }

    public void OnAnnexClick()
    {
        // Returns quietly if OnOpen has never run.
        if (mailData == null)
        {
            return;
        }        

        EmailCGMessage.CG_Receive_Annex(mailData.email.key);
    }

    public void OnViewPvpClick()
    {
        if(mailData.email.battleinfoid>0)
        {
            //查看战报
            PvpCGMessage.CG_PVP_Battle_Report(mailData.email.battleinfoid);
        }
    }
}
