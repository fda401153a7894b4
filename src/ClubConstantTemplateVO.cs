/*
 * Serializable data record holding club constants under one clubConstID: creation requirements,
 * fee and shop timers, battle counts and costs, and count caps.
 */
using System;//Serializable需要用到
using UnityEngine;

[Serializable]
public class ClubConstantTemplateVO{
	public	int	clubConstID;
	public	int	createLv;
	public	int	createVip;
	public	int	createMoney;
	public	int	logNumMax;
	public	int	offLine;
	public	int	dismiss;
	public	int	costMoney;
	public	int	sendFeeLimit;
	public	int	getFeeLimit;
	public	int	clubFeeTime;
	/// <summary>
	/// The time fields here are raw ints with no unit attached, so any unit comes from the code
	/// that reads them.
	/// </summary>
	public	int	battleTime;
	public	int	closeTime;
	public	int	helpNum;
	public	int	accreditNum;
	public	int	clubShopRefreshTime;
	public	int	clubGrabShopRefreshTime;
	public	int	getContribution;
	public	int	clubBattleNum;
	public	int	clubBattleCost;
	public	int	feeDeleteTime;
	public	int	feeDeleteTime2;
	public	int	feeMsgNum;
	public	int	clubFbHelpTipNum;
	public	int	deputyHeadCount;
	public	int	noticeCount;
	public	int	declarationCount;
	
}
