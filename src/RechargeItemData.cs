/*
 * Holds one recharge grid entry, made up of its charge template, optional month-card info and an
 * isGet flag, and defines their sort order.
 */
using UnityEngine;
using System;

public class RechargeItemData : IComparable {
    public bool isGet = false;
    public ChargeTemplateVO chargeTempVO = null;
    public MonthCardInfo monthCardInfo = null;

    public int CompareTo(object obj) {
        RechargeItemData rechargeItemData = (RechargeItemData)obj;

        // Higher isMonthCard sorts first, so 1 comes before 0; ties fall to ascending ID, so 3
        // comes before 5.
        if(this.chargeTempVO.isMonthCard != rechargeItemData.chargeTempVO.isMonthCard) {
            return -1 * this.chargeTempVO.isMonthCard.CompareTo(rechargeItemData.chargeTempVO.isMonthCard);
        }
        if(this.chargeTempVO.ID != rechargeItemData.chargeTempVO.ID) {
            return this.chargeTempVO.ID.CompareTo(rechargeItemData.chargeTempVO.ID);
        }
        return 0;
    }
}
