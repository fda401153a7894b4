/*
 * Serializable data record for a spoils table keyed by spoilsID, with a randType and ten item
 * slots.
 */
using System;//Serializable需要用到
using UnityEngine;

[Serializable]
public class BattleSpoilsTemplateVO{
	public	int	spoilsID;
	public	string	spoilsDesc;
	public	int	randType;
	/// <summary>
	/// Each of the ten slots repeats the same five fields, type, ID, description, count and weight,
	/// with the slot number in the name. A slot added or removed here must follow that same naming
	/// to match the others.
	/// </summary>
	public	int	item1Type;
	public	int	item1ID;
	public	string	item1Desc;
	public	int	item1Count;
	public	int	item1Weight;
	public	int	item2Type;
	public	int	item2ID;
	public	string	item2Desc;
	public	int	item2Count;
	public	int	item2Weight;
	public	int	item3Type;
	public	int	item3ID;
	public	string	item3Desc;
	public	int	item3Count;
	public	int	item3Weight;
	public	int	item4Type;
	public	int	item4ID;
	public	string	item4Desc;
	public	int	item4Count;
	public	int	item4Weight;
	public	int	item5Type;
	public	int	item5ID;
	public	string	item5Desc;
	public	int	item5Count;
	public	int	item5Weight;
	public	int	item6Type;
	public	int	item6ID;
	public	string	item6Desc;
	public	int	item6Count;
	public	int	item6Weight;
	public	int	item7Type;
	public	int	item7ID;
	public	string	item7Desc;
	public	int	item7Count;
	public	int	item7Weight;
	public	int	item8Type;
	public	int	item8ID;
	public	string	item8Desc;
	public	int	item8Count;
	public	int	item8Weight;
	public	int	item9Type;
	public	int	item9ID;
	public	string	item9Desc;
	public	int	item9Count;
	public	int	item9Weight;
	public	int	item10Type;
	public	int	item10ID;
	public	string	item10Desc;
	public	int	item10Count;
	public	int	item10Weight;
	
}
