/*
 * Serializable data record for one club level row: exp, member and apply caps, counts for jobs 2
 * to 4, four score IDs, three fee IDs and a mail ID.
 */
using System;//Serializable需要用到
using UnityEngine;

[Serializable]
public class ClubTemplateVO{
	public	int	clubLevel;
	public	int	clubExp;
	public	int	clubNum;
	public	int	applyNum;
	public	int	job2Num;
	public	int	job3Num;
	public	int	job4Num;
	/// <summary>
	/// scoreID1 to scoreID4 and clubFee1 to clubFee3 are plain ints here; nothing in this class
	/// checks them against other records.
	/// </summary>
	public	int	scoreID1;
	public	int	scoreID2;
	public	int	scoreID3;
	public	int	scoreID4;
	public	int	clubFee1;
	public	int	clubFee2;
	public	int	clubFee3;
	public	int	mailID;
	
}
