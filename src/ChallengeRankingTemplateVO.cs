/*
 * Serializable data record for a ranking band bounded by rankedCap and rankedBottom, with three
 * items of type, ID and count and a description with its ID.
 */
using System;//Serializable需要用到
using UnityEngine;

[Serializable]
public class ChallengeRankingTemplateVO{
	public	int	ID;
	public	int	rankedCap;
	public	int	rankedBottom;
	public	int	itemType1;
	public	int	itemID1;
	public	int	itemNum1;
	public	int	itemType2;
	public	int	itemID2;
	public	int	itemNum2;
	public	int	itemType3;
	public	int	itemID3;
	public	int	itemNum3;
	public	string	depictID;
	public	string	depict;
	
}
