/*
 * Serializable data record describing one battle level: name and description, a background ID,
 * three gift sets each paired with a starGift string, the nextLevel link, two sound IDs and a
 * battleNumber string.
 */
using System;//Serializable需要用到
using UnityEngine;

[Serializable]
public class BattleLevelInfoVO{
	public	int	levelID;
	public	string	levelInfoName;
	public	string	levelInfoDesc;
	public	int	bgID;
	public	int	levelGiftSet1;
	public	string	starGift1;
	public	int	levelGiftSet2;
	public	string	starGift2;
	public	int	levelGiftSet3;
	public	string	starGift3;
	public	int	nextLevel;
	public	int	soundID1;
	public	int	soundID2;
	public	string	battleNumber;
	
}
