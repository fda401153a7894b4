/*
 * Draws one cell of a recharge grid from a RechargeItemData and decides what a click on that cell
 * does. SetInfo casts the grid data, keeps it, and picks a layout: month-card templates follow the
 * card's status, while other templates show a buy button and switch their description on isGet.
 * OnBtnRechargeOrGetAwardClick runs the same status branching to either send a claim request or
 * start an SDK purchase through RechargeManager.
 */
using UnityEngine;

public class RechargeItemCtrl : UISuperGridItemCtrl {
    public UIImageCtrl imgIcon;
    public UILabel lblDes;
    public UILabel lblPrice;
    public UILabel lblRemainDays;
    public UILabel lblImmediatlyGet;

    public UIButton btnBuy;
    public UIButton btnGetReward;
    public UIButton btnAlreadyGetReward;
    public UIButton btnContinueCharge;

    public GameObject objRecommonedTips;
    public GameObject objFirstRechargeTips;

    /// <summary>
    /// Set by SetInfo; the click handler reads this field from the RechargeItemCtrl passed to it,
    /// not from the instance it runs on.
    /// </summary>
    public RechargeItemData rechargeItemData;

    public override void SetInfo(UISuperGridItemInfo data) {
        // Precondition: mDataBase must hold a RechargeItemData, otherwise this cast throws
        // InvalidCastException.
        rechargeItemData = (RechargeItemData)data.mDataBase;
        
        imgIcon.SetImage(rechargeItemData.chargeTempVO.iconID);

        // The recommended badge depends only on the template, so it is set before the branch and
        // applies to both kinds of item.
        objRecommonedTips.gameObject.SetActive(rechargeItemData.chargeTempVO.isRecommoned);
        // Month cards never show the first-recharge tip; the price text uses the template's name
        // key as a format string with chargeRmb filled into its placeholder.
        if (rechargeItemData.chargeTempVO.isMonthCard>0) {
            //月卡
            lblPrice.text = string.Format(StormLocalization.Get(rechargeItemData.chargeTempVO.nameLangId), rechargeItemData.chargeTempVO.chargeRmb);
            objFirstRechargeTips.gameObject.SetActive(false);
            lblDes.text = StormLocalization.Get(rechargeItemData.chargeTempVO.firstGiveID);

            // Cleared up front so that only NOT_GET and ALREADY_GET, which format the remaining
            // days, leave text here.
            lblRemainDays.text = string.Empty;
            // A null card info is drawn like NOT_BUY: buy button on, claim and continue buttons
            // off, award amount shown through Charge_CanGet{0}Diamond.
            if (rechargeItemData.monthCardInfo == null) {
                //未购买
                btnBuy.gameObject.SetActive(true);
                lblPrice.gameObject.SetActive(true);
                btnGetReward.gameObject.SetActive(false);
                btnAlreadyGetReward.gameObject.SetActive(false);
                btnContinueCharge.gameObject.SetActive(false);
                lblImmediatlyGet.text = string.Format(StormLocalization.Get("Charge_CanGet{0}Diamond"), rechargeItemData.chargeTempVO.awardNum);
            }
            else {
                // A status outside the three cases leaves the buttons and lblImmediatlyGet as an
                // earlier SetInfo call on this cell left them.
                switch (rechargeItemData.monthCardInfo.status) {
                    case (int)EmMonthCardStatus.NOT_BUY:
                        //未购买
                        btnBuy.gameObject.SetActive(true);
                        lblPrice.gameObject.SetActive(true);
                        btnGetReward.gameObject.SetActive(false);
                        btnAlreadyGetReward.gameObject.SetActive(false);
                        btnContinueCharge.gameObject.SetActive(false);
                        lblImmediatlyGet.text = string.Format(StormLocalization.Get("Charge_CanGet{0}Diamond"), rechargeItemData.chargeTempVO.awardNum);
                        break;
                    case (int)EmMonthCardStatus.NOT_GET:
                        //未领取
                        lblRemainDays.text = string.Format(StormLocalization.Get("Charge_Left{0}Days") , rechargeItemData.monthCardInfo.leftDays);
                        btnBuy.gameObject.SetActive(false);
                        lblPrice.gameObject.SetActive(true);
                        btnGetReward.gameObject.SetActive(true);
                        btnAlreadyGetReward.gameObject.SetActive(false);
                        btnContinueCharge.gameObject.SetActive(false);
                        lblImmediatlyGet.text = string.Empty;
                        break;
                    case (int)EmMonthCardStatus.ALREADY_GET:
                        //已领取（已购买）
                        lblRemainDays.text = string.Format(StormLocalization.Get("Charge_Left{0}Days"), rechargeItemData.monthCardInfo.leftDays);
                        lblPrice.gameObject.SetActive(true);
                        btnBuy.gameObject.SetActive(false);
                        btnGetReward.gameObject.SetActive(false);
                        // The 30-day threshold splits this state: leftDays 12 shows the continue
                        // button and the award text, while leftDays 30 or more shows the
                        // already-claimed button and empty text. The click handler uses the same
                        // threshold.
                        btnAlreadyGetReward.gameObject.SetActive(rechargeItemData.monthCardInfo.leftDays>=30);
                        btnContinueCharge.gameObject.SetActive(rechargeItemData.monthCardInfo.leftDays < 30);
                        if (rechargeItemData.monthCardInfo.leftDays < 30) {
                            lblImmediatlyGet.text = string.Format(StormLocalization.Get("Charge_CanGet{0}Diamond"), rechargeItemData.chargeTempVO.awardNum);
                        }
                        else {
                            lblImmediatlyGet.text = string.Empty;
                        }
                        break;
                }
            }
        } else {
            lblPrice.text = string.Format(StormLocalization.Get(rechargeItemData.chargeTempVO.nameLangId), rechargeItemData.chargeTempVO.chargeRmb);
            lblImmediatlyGet.text = string.Format(StormLocalization.Get("Charge_CanGet{0}Diamond"), rechargeItemData.chargeTempVO.awardNum);
            btnContinueCharge.gameObject.SetActive(false);
            // isGet false shows the firstGiveID text and the first-recharge tip; once isGet is
            // true the notFirstGiveID text is shown and the tip hidden.
            if (!rechargeItemData.isGet) {
                lblDes.text = StormLocalization.Get(rechargeItemData.chargeTempVO.firstGiveID);
                objFirstRechargeTips.gameObject.SetActive(true);
            }
            else {
                lblDes.text = StormLocalization.Get(rechargeItemData.chargeTempVO.notFirstGiveID);
                objFirstRechargeTips.gameObject.SetActive(false);
            }
            btnBuy.gameObject.SetActive(true);
            lblRemainDays.text = string.Empty;
            lblPrice.gameObject.SetActive(true);
            btnGetReward.gameObject.SetActive(false);
            btnAlreadyGetReward.gameObject.SetActive(false);
        }
        
    }

    /// <summary>
    /// Mirrors SetInfo's branching for the given cell: a claim request for an unclaimed month card,
    /// an SDK purchase where buying is allowed, and nothing for a claimed card with 30 or more days
    /// left, an unknown status, or null data or template.
    /// </summary>
    public void OnBtnRechargeOrGetAwardClick(RechargeItemCtrl item) {
        if (item.rechargeItemData!=null && item.rechargeItemData.chargeTempVO!=null) {
            // Stays false for the claim case and the claimed-with-many-days case, so those skip
            // the purchase call at the end.
            bool isRecharge = false;
            if (item.rechargeItemData.chargeTempVO.isMonthCard > 0) {
                //月卡
                if (item.rechargeItemData.monthCardInfo == null) {
                    //未购买
                    isRecharge = true;
                }
                else {
                    switch (item.rechargeItemData.monthCardInfo.status) {
                        case (int)EmMonthCardStatus.NOT_BUY:
                            //未购买
                            isRecharge = true;

                            break;
                        // The claim request goes out directly here; isRecharge stays false so no
                        // purchase follows.
                        case (int)EmMonthCardStatus.NOT_GET:
                            //未领取
                            MonthCardCGMessage.CG_Get_MonthCard(item.rechargeItemData.chargeTempVO.ID);
                            break;
                        // A claimed card can be bought again only with fewer than 30 days left:
                        // leftDays 29 starts a purchase, 30 does nothing.
                        case (int)EmMonthCardStatus.ALREADY_GET:
                            //已领取（已购买）
                            if (item.rechargeItemData.monthCardInfo.leftDays < 30) {
                                isRecharge = true;
                            }
                            break;
                    }
                }
            }
            else {
                isRecharge = true;
            }
            
            if (isRecharge) {
                // At most one purchase call per click, made after all branching with the whole
                // template.
                RechargeManager.GetInstance().SDKRecharge(item.rechargeItemData.chargeTempVO);
            }
        }
    }
    
}
