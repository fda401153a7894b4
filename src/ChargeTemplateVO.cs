/*
 * Serializable data record for one charge option: display name and icon, store type and platform
 * strings, a price, gift amounts for first and later purchases, month card fields, a VIP limit and
 * a status ID.
 */
using System;//Serializable需要用到
using UnityEngine;

[Serializable]
public class ChargeTemplateVO{
	public	int	ID;
	public	int	isMonthCard;
	public	int	iconID;
	public	string	nameLangId;
	public	string	name;
	public	string	appstoreType;
	/// <summary>
	/// chargeRmb is the only float field and isRecommoned the only bool field; every other field is
	/// an int or a string.
	/// </summary>
	public	float	chargeRmb;
	public	int	awardNum;
	public	string	rewardContent;
	public	int	firstGive;
	public	int	notFirstGive;
	public	int	monthCardDailyGet;
	public	bool	isRecommoned;
	public	string firstGiveID;
	public	string notFirstGiveID;
	public	string platform;
	public	int	vipLimit;
	public	int	statusID;
	
}
