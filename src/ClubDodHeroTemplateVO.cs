/*
 * Serializable data record holding a numid, a hero icon number, seven change values and three
 * rewards, each as a type, an ID and a count.
 */
using System;//Serializable需要用到
using UnityEngine;

[Serializable]
public class ClubDodHeroTemplateVO{
	public	int	numid;
	public	int	heroIconNum;
	public	int	change1;
	public	int	change2;
	public	int	change3;
	public	int	change4;
	public	int	change5;
	public	int	change6;
	public	int	change7;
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
