/*
 * Serializable data record giving each rank three rewards, each as a type, an ID and a count.
 */
using System;//Serializable需要用到
using UnityEngine;

[Serializable]
public class ClubDodHeroRankTemplateVO{
	public	int	rank;
	public	int	rewardType1;
	public	int	rewardID1;
	public	int	rewardNum1;
	public	int	rewardType2;
	public	int	rewardID2;
	public	int	rewardNum2;
	public	int	rewardType3;
	public	int	rewardID3;
	public	int	rewardNum3;
	
}
