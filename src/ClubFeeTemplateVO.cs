/*
 * Serializable data record for one club fee option: name, type, level, open and VIP levels, cost,
 * club exp, two rewards, and a fee reward given as a count, type, ID and number.
 */
using System;//Serializable需要用到
using UnityEngine;

[Serializable]
public class ClubFeeTemplateVO{
	public	int	feeID;
	public	string	feeName;
	public	int	feeType;
	public	int	feeLevel;
	public	int	openLevel;
	public	int	vipLevel;
	public	int	costNum;
	public	int	clubexp;
	public	int	rewardType1;
	public	int	rewardID1;
	public	int	rewardNum1;
	public	int	rewardType2;
	public	int	rewardID2;
	public	int	rewardNum2;
	public	int	feeNum;
	public	int	feeRewardType;
	public	int	feeRewardID;
	public	int	feeRewardNum;
	/// <summary>
	/// maxRatio and minRatio are stored as a pair of ints; no rule in this class ties them to each
	/// other.
	/// </summary>
	public	int	maxRatio;
	public	int	minRatio;
	public	int	packetPic;
	
}
