/*
 * Builds the recharge item list shown in a grid, with one entry per charge template the player's
 * VIP level allows. Opening registers UpdateVipInfo for player info and UpdateRecharge for
 * first-recharge-double and month-card data, then builds the list once straight away; closing
 * removes all three callbacks. Month-card templates carry the matching card record, other
 * templates carry whether a first-double record exists, and the list is sorted before display.
 */
using FengBao_StaticData;
using System.Collections.Generic;
using UnityEngine;

public class UIRechargePanel : UIPanelCtrlBase
{
	public VipScoreCtrl scoreCtrl;
	public GameObject prefabChargeItem;
	public UISuperGrid gridCharge;

	protected override void _OnOpen(params object[] obj)
	{
		base._OnOpen (new object[0]);
		RequestDataFromDataCenter (true);

		// When GM switch 9 is off, the VIP score control is hidden.
		if (FunctionOpenMgr.CheckFunctionOffByGM(9) == true)
		{
			scoreCtrl.gameObject.SetActive(false);
		}
	}
	
	protected override void _OnClose ()
	{
		base._OnClose ();
		RequestDataFromDataCenter (false);
	}

	private void RequestDataFromDataCenter(bool active)
	{
		if (active == true)
		{
			DynamicDataCenter.RequestData(EmDataType.PLAYERINFO, UpdateVipInfo);
			DynamicDataCenter.RequestData(EmDataType.FIRST_RECHARGE_DOUBLE_DATA, UpdateRecharge);
			DynamicDataCenter.RequestData(EmDataType.MONTH_CARD_DATA, UpdateRecharge);

			// Building the list here fills the grid before any callback arrives.
			UpdateRecharge();
		}
		else
		{
			DynamicDataCenter.RemoveCallBack(EmDataType.PLAYERINFO, UpdateVipInfo);
			DynamicDataCenter.RemoveCallBack(EmDataType.FIRST_RECHARGE_DOUBLE_DATA, UpdateRecharge);
			DynamicDataCenter.RemoveCallBack(EmDataType.MONTH_CARD_DATA, UpdateRecharge);
		}
	}

	public void UpdateVipInfo(params object[] paras)
	{
		scoreCtrl.SetData ();

		// A VIP level change can unlock more items, so the list is rebuilt as well.
		UpdateRecharge ();
	}

	public void UpdateRecharge(params object[] paras)
	{
		List<ChargeFirstDoubleInfo> chargeFirstDoubleInfoList = ChargeDataCenter.GetFirstRechargeDoubleInfo ();
		List<MonthCardInfo> monthCardInfoList = ChargeDataCenter.GetMonthCardInfo ();

		List<RechargeItemData> result = new List<RechargeItemData> ();
		int vipLevel = RoleDataCenter.roleInfoData.roleInfoBean.vipLv;
		List<ChargeTemplateVO> chargeStatusTempList = ChargeDataCenter.GetChargeStatusTempData();
		foreach (var chargeStatusTemp in chargeStatusTempList) 
		{
			RechargeItemData data = new RechargeItemData();
			data.chargeTempVO = chargeStatusTemp;
			if (chargeStatusTemp.isMonthCard > 0) 
			{
				if (monthCardInfoList != null) 
				{
					foreach (var monthCard in monthCardInfoList) 
					{
						if (monthCard.rechargeId == chargeStatusTemp.statusID) 
						{
							data.monthCardInfo = monthCard;
							break;
						}
					}
				}
			} 
			else 
			{
				// isGet becomes true only when a first-double record has a chargeId equal to this
				// template's statusID.
				data.isGet = false;
				if (chargeFirstDoubleInfoList != null)
				{
					foreach (var chargeFirstDoubleInfo in chargeFirstDoubleInfoList) 
					{
						if (chargeFirstDoubleInfo.chargeId == chargeStatusTemp.statusID) {
							data.isGet = true;
							break;
						}
					}
				}
			}

			// Items above the player's VIP level are dropped: with vipLv 3, a template with
			// vipLimit 5 is left out and one with vipLimit 3 stays.
			if(vipLevel >= data.chargeTempVO.vipLimit)
			{
				result.Add(data);
			}
		}

		Rank (ref result);

		gridCharge.SetInfoList<RechargeItemData> (result, prefabChargeItem, false, false);
	}

	private void Rank(ref List<RechargeItemData> dataList)
	{
		// A null or empty list is left as it is, which also keeps Count - 1 from being -1.
		if (dataList == null || dataList.Count == 0) {
			return;
		}
		MUtils.QuickSort (dataList, 0, dataList.Count - 1);
	}

	public void OnPreviewPrivillegeClick()
	{
		// Closes this panel before opening VipPanel.
		CloseClick ();
		UIPanelManagerMainCity.GetInstance ().OpenPanel ("VipPanel");
	}
}
