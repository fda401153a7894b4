/*
 * Fills one month-card row from a charge template and the player's card state, and turns its two
 * buttons into a reward claim request or a move to the recharge panel. SetInfo stores both inputs
 * in public fields before drawing, and the claim handler later reads the stored template, so a
 * claim click does nothing useful until SetInfo has run. The card's status picks one of three
 * layouts: buy, claim, or already claimed.
 */
using UnityEngine;

public class MonthCardItemCtrl : MonoBehaviour {
    public UILabel lblDes;          //特权说明
    public UILabel lblImmediatlyGet;//当前可领取说明
    public UILabel lblRemainDays;
    public GameObject objAlreadyGetRewardNotice;
    public UIButton btnContinueBuy;
    public UIButton btnBuy;
    public UIButton btnGetReward;
    public GameObject objAlreadyGetReward;
    public GameObject objRemainDays;
    //购买的提示
    public GameObject objchargeNotice;
    //IOS\Android的韩国平台标题
    public GameObject objKoreaAndroidTitle;
    public GameObject objKoreaIOSTitle;

    /// <summary>
    /// Kept from the last SetInfo call; OnBtnGetRewardClick reads its ID to build the claim
    /// request.
    /// </summary>
    public ChargeTemplateVO chargeTempVO;
    public MonthCardInfo monthCardInfo;

    public void SetInfo(ChargeTemplateVO chargeTemp, MonthCardInfo monCardInfo)
    {
        chargeTempVO = chargeTemp;
        monthCardInfo = monCardInfo;

        // Shows the template's daily amount as a plain number, with no localized wording around
        // it.
        lblDes.text = chargeTempVO.monthCardDailyGet.ToString();

        // The iOS title shows on an iPhone, the Android one elsewhere.
        objKoreaAndroidTitle.SetActive(Application.platform != RuntimePlatform.IPhonePlayer);
        objKoreaIOSTitle.SetActive(Application.platform == RuntimePlatform.IPhonePlayer);

        // A null card info draws the same buy layout as NOT_BUY: buy button and purchase notice
        // on, claim and day parts off, award amount formatted into MonthCard_Charge_Get_Coin.
        if (monthCardInfo == null)
        {
            objAlreadyGetRewardNotice.SetActive(false);
            btnBuy.gameObject.SetActive(true);
            btnGetReward.gameObject.SetActive(false);
            objAlreadyGetReward.SetActive(false);
            objRemainDays.SetActive(false);
            objchargeNotice.SetActive(true);
            lblImmediatlyGet.text = string.Format(StormLocalization.Get("MonthCard_Charge_Get_Coin"), chargeTempVO.awardNum);
            btnContinueBuy.gameObject.SetActive(false);
        }
        else
        {
            // Status is an int compared with the enum's int values; a value outside the three
            // cases leaves every toggle as the previous call set it, though the description and
            // titles still refresh.
            switch (monthCardInfo.status)
            {
                case (int)EmMonthCardStatus.NOT_BUY:
                    objAlreadyGetRewardNotice.SetActive(false);
                    btnBuy.gameObject.SetActive(true);
                    btnGetReward.gameObject.SetActive(false);
                    objAlreadyGetReward.SetActive(false);
                    objRemainDays.SetActive(false);
                    objchargeNotice.SetActive(true);
                    lblImmediatlyGet.text = string.Format(StormLocalization.Get("MonthCard_Charge_Get_Coin"), chargeTempVO.awardNum);
                    btnContinueBuy.gameObject.SetActive(false);
                    break;
                case (int)EmMonthCardStatus.NOT_GET:
                    objAlreadyGetRewardNotice.SetActive(false);
                    lblRemainDays.text = string.Format(StormLocalization.Get("MonthCard_remain{0}Days"), monthCardInfo.leftDays);
                    btnBuy.gameObject.SetActive(false);
                    btnGetReward.gameObject.SetActive(true);
                    objAlreadyGetReward.SetActive(false);
                    objRemainDays.SetActive(true);
                    objchargeNotice.SetActive(false);
                    btnContinueBuy.gameObject.SetActive(false);
                    break;
                case (int)EmMonthCardStatus.ALREADY_GET:
                    objAlreadyGetRewardNotice.SetActive(true);
                    lblRemainDays.text = string.Format(StormLocalization.Get("MonthCard_remain{0}Days"), monthCardInfo.leftDays);
                    btnBuy.gameObject.SetActive(false);
                    btnGetReward.gameObject.SetActive(false);
                    // The 30-day threshold splits this layout: leftDays 29 shows continue-buy and
                    // hides the claimed mark, leftDays 30 does the reverse.
                    objAlreadyGetReward.SetActive(monthCardInfo.leftDays >= 30);
                    objRemainDays.SetActive(true);
                    objchargeNotice.SetActive(false);
                    btnContinueBuy.gameObject.SetActive(monthCardInfo.leftDays < 30);
                    break;
            }
        }
        
    }

    public void OnBtnGetRewardClick() {
        // Sends the claim only when a template is stored and flagged as a month card (isMonthCard
        // above 0); otherwise the click does nothing.
        if (chargeTempVO!=null && chargeTempVO.isMonthCard>0) {
            MonthCardCGMessage.CG_Get_MonthCard(chargeTempVO.ID);            
        }
    }

    public void OnBtnRechargeClick() {
        // While function 7 is closed, the template for that same ID supplies a localized click
        // tip, shown instead of opening the panel.
        if(!RoleDataCenter.IsFunctionOpened(7)) {
            NewFunctionTemplateVO tempVO = NewFunctionTemplateVODataCenter.GetTemplateVO(7);
            MUtils.ShowNotice(StormLocalization.Get(tempVO.clickTips));
            return;
        }
        UIPanelManagerMainCity.GetInstance().OpenPanel("RechargePanel");
    }
}
