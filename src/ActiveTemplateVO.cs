/*
 * Serializable data record holding an id, two activeNum values and three reward slots, each given
 * as a type, an ID and an amount.
 */
using System;//Serializable需要用到
using UnityEngine;

[Serializable]
public class ActiveTemplateVO{
	public	int	id;
	public	int	activeNum1;
	public	int	activeNum2;
	public	int	itemRewardType1;
	public	int	itemRewardID1;
	public	int	itemRewardAmount1;
	public	int	itemRewardType2;
	public	int	itemRewardID2;
	public	int	itemRewardAmount2;
	public	int	itemRewardType3;
	public	int	itemRewardID3;
	public	int	itemRewardAmount3;
	
}
