/*
 * Fills two month-card slots from the charge templates while the panel is open. Opening registers
 * UpdateMonthCard for month-card data and closing removes it, so updates reach only an open panel.
 * UpdateMonthCard walks the templates in order, gives the first two month-card templates to the
 * two controls, and pairs each with the player's card record whose rechargeId matches the
 * template's statusID.
 */
using FengBao_StaticData;
using System.Collections.Generic;

public class UIMonthCardPanel : UIPanelCtrlBase
{
	public MonthCardItemCtrl monthcardCtrl25;
	public MonthCardItemCtrl monthcardCtrl50;

	protected override void _OnOpen(params object[] obj)
	{
		base._OnOpen (new object[0]);
		RequestDataFromDataCenter (true);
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
			DynamicDataCenter.RequestData(EmDataType.MONTH_CARD_DATA,UpdateMonthCard);
		}
		else
		{
			DynamicDataCenter.RemoveCallBack(EmDataType.MONTH_CARD_DATA, UpdateMonthCard);
		}
	}

	public void UpdateMonthCard(params object[] paras)
	{
		List<MonthCardInfo> monthCardList = ChargeDataCenter.GetMonthCardInfo();
		bool firstSet = false;
		bool secondSet = false;
		List<ChargeTemplateVO> chargeStatusTempList = ChargeDataCenter.GetChargeStatusTempData();
		foreach (var chargeStatusTemp in chargeStatusTempList)
		{
			if (chargeStatusTemp.isMonthCard > 0)
			{
				// The first month-card template goes to monthcardCtrl25 and the second to
				// monthcardCtrl50; any later ones are skipped because both flags are then set.
				if (firstSet == false)
				{
					// The control is set with null first so that a card the player does not own
					// still shows; a matching record found below overwrites it.
					monthcardCtrl25.SetInfo(chargeStatusTemp,null);
					foreach (var monthCard in monthCardList)
					{
						if (monthCard.rechargeId == chargeStatusTemp.statusID)
						{
							monthcardCtrl25.SetInfo(chargeStatusTemp,monthCard);
							break;
						}
					}
					firstSet = true;
				}
				else if(secondSet == false)
				{
					monthcardCtrl50.SetInfo(chargeStatusTemp,null);
					foreach (var monthCard in monthCardList)
					{
						if (monthCard.rechargeId == chargeStatusTemp.statusID)
						{
							monthcardCtrl50.SetInfo(chargeStatusTemp,monthCard);
							break;
						}
					}
					secondSet = true;
				}
			}
		}
	}
}
