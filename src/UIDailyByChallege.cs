/*
 * Dialog for buying more daily-instance challenges. It shows the diamond cost, the VIP level and
 * the remaining buys. On confirm it sends okFunName to the calling object if the diamond check
 * passes, then closes.
 */
using UnityEngine;

public class UIDailyByChallege : UIPanelCtrlBase
{
    public UILabel noticeLeft;
    public UILabel noticeRight;
	public UIVIPCtrl vipCtrl;
	public UILabel vipTimesLabel;
	public VipPrivilegeTipCtrl vipPrivilegeTipCtrl;
    private GameObject handleObj;
    private string okFunName;
    private int costNum;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        // The arguments are read in order: cost, handler object, method name.
        ShowNotice((int)obj[0], (GameObject)obj[1], (string)obj[2]);
    }

    public void ShowNotice(int moneyNum,GameObject handleObj,string okFunName)
    {
        costNum = moneyNum;
        this.noticeLeft.text = string.Format(StormLocalization.Get("DialyBuyChallegeNoticeLeft"), moneyNum);
        this.noticeRight.text = StormLocalization.Get("DialyBuyChallegeNoticeRight");
		
		int currBuyTime = DailyInstanceDataCenter.BuyTime;
		int currVipLV = RoleDataCenter.roleInfoData.roleInfoBean.vipLv;
		// The maximum comes from the VIP template one level above the current one. With a maximum
		// of 5 and 2 already bought, the label gets 3 and 5.
		int maxBuyTime = VipPrivilegeTemplateVODataCenter.GetTemplateVO(currVipLV + 1).buyDailyInstance;
		vipCtrl.SetVIP(currVipLV);
		vipTimesLabel.text = string.Format(StormLocalization.Get("daily_buy_challege_times"), maxBuyTime-currBuyTime, maxBuyTime);
		vipPrivilegeTipCtrl.SetCtrl();
		
        this.handleObj = handleObj;
        this.okFunName = okFunName;
    }

    public void OnOkClick()
    {
        // The message is sent only when the diamond check passes and a handler exists. The dialog
        // closes in every case.
        if (MUtils.CheckUserDiamondAndShowNotice(costNum)&&null!=handleObj)
        {
            handleObj.SendMessage(okFunName);
        }
		CloseClick();
    }
}
