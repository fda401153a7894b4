/*
 * Serializable data record holding a bonus type with two values and one item given as type, ID and
 * count.
 */
using System;//Serializable需要用到
using UnityEngine;

[Serializable]
public class BonusTemplateVO{
	public	int	ID;
	public	int	bonusType;
	public	int	bonusValues1;
	public	int	bonusValues2;
	public	int	itemType;
	public	int	itemID;
	public	int	itemNum;
	
}
