/*
 * Runs the first-recharge gift panel: opening it subscribes to first-recharge data and draws at
 * once, closing it unsubscribes. Each draw shows the gift behind the const table's first-recharge
 * item, plays the fly-into-bag animation once when ChargeDataCenter flags it, and shows the
 * recharge or the claim button from the first-recharge status message. The buttons either close
 * the panel and open recharge, or send the claim request.
 */
using UnityEngine;

public class UIFirstRechargePanel : UIPanelCtrlBase {
    #region 成员变量

    public AwardGridCtrl awardGrid;
    public UIButton btnRecharge;
    public UIButton btnGetGiftBag;

    #endregion
    protected override void _OnOpen(params object[] obj) {
        // Drawn directly here as well as from the subscribed callback.
        RequestDataFromDataCenter(true);
        UpdateFirstRechargeInfo();
    }

    protected override void _OnClose()
    {
        // Removes the same callback registered on open, so updates stop reaching this panel after
        // it closes.
        RequestDataFromDataCenter(false);
    }

    #region 初始化和数据请求
    private void RequestDataFromDataCenter(bool active) {
        if (active) {
            DynamicDataCenter.RequestData(EmDataType.FIRST_RECHARGE_DATA, UpdateFirstRechargeInfo);
        } else {
            DynamicDataCenter.RemoveCallBack(EmDataType.FIRST_RECHARGE_DATA, UpdateFirstRechargeInfo);
        }
    }
    public void UpdateFirstRechargeInfo(params object[] paras) {
        // The flag is cleared right after playing, so later redraws from the same callback do not
        // replay the animation.
        if (ChargeDataCenter.canPlayFirstRechargeReward) {
            awardGrid.PlayItemIntoBagAnimation();
            ChargeDataCenter.canPlayFirstRechargeReward = false;
        }
        int firstReceivableID = StaticDataCenter.GetConstVO().firstRecharge;
        ItemTemplateVO itemTempVO=StaticDataCenter.GetItemTemplateVO(firstReceivableID);
        // With no template for the configured item, the gift grid keeps its previous content.
        if (itemTempVO!=null) {
            giftTemplateVO giftTempVO = giftTemplateVODataCenter.GetTemplateVO(itemTempVO.useID);
            awardGrid.ShowGiftItem(giftTempVO);
        }
        GC_Charge_First_Msg msg = ChargeDataCenter.GetFirstRechargeInfo();
        if (msg != null) {
            // chargeFirst uses the month-card status values; ALREADY_GET shows the recharge button
            // again like NOT_BUY, and an unknown value or a null message leaves both buttons
            // unchanged.
            switch (msg.chargeFirst) {
                case (int)EmMonthCardStatus.NOT_BUY:
                    btnRecharge.gameObject.SetActive(true);
                    btnGetGiftBag.gameObject.SetActive(false);
                    break;
                case (int)EmMonthCardStatus.NOT_GET:
                    btnRecharge.gameObject.SetActive(false);
                    btnGetGiftBag.gameObject.SetActive(true);
                    break;
                case (int)EmMonthCardStatus.ALREADY_GET:
                    btnRecharge.gameObject.SetActive(true);
                    btnGetGiftBag.gameObject.SetActive(false);
                    break;
            }
        }
    }
    #endregion
    #region 按钮点击事件
    public void OnGotoRechargePanelClick() {
        // The panel closes before the function check, so with the function closed a click still
        // closes it and then only shows the tip.
        CloseClick();
        if (!RoleDataCenter.IsFunctionOpened(7)) {
            NewFunctionTemplateVO tempVO = NewFunctionTemplateVODataCenter.GetTemplateVO(7);
            MUtils.ShowNotice(StormLocalization.Get(tempVO.clickTips));
            return;
        }
        UIPanelManagerMainCity.GetInstance().OpenPanel("RechargePanel");
    }
    //领取礼包
    public void OnGetGiftBagClick() {
        ChargeCGMessage.CG_Charge_First_Draw();
    }
    
    #endregion
}
