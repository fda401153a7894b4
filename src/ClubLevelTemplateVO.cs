/*
 * Serializable data record for a club level: name, open level, a help cost, and four award groups
 * with three entries each.
 */
using System;//Serializable需要用到
using UnityEngine;

[Serializable]
public class ClubLevelTemplateVO{
	public	int	levelID;
	public	string	levelName;
	public	int	openLevel;
	/// <summary>
	/// Unlike most records here, each award entry orders its fields as ID, type, then count, and
	/// the same holds for awardWin, awardPass and firstPassAward. A new entry should keep that
	/// order and its trailing number from 1 to 3.
	/// </summary>
	public	int	awardPowerNo1ID1;
	public	int	awardPowerNo1Type1;
	public	int	awardPowerNo1Num1;
	public	int	awardPowerNo1ID2;
	public	int	awardPowerNo1Type2;
	public	int	awardPowerNo1Num2;
	public	int	awardPowerNo1ID3;
	public	int	awardPowerNo1Type3;
	public	int	awardPowerNo1Num3;
	public	int	awardWinID1;
	public	int	awardWinType1;
	public	int	awardWinNum1;
	public	int	awardWinID2;
	public	int	awardWinType2;
	public	int	awardWinNum2;
	public	int	awardWinID3;
	public	int	awardWinType3;
	public	int	awardWinNum3;
	public	int	awardPassID1;
	public	int	awardPassType1;
	public	int	awardPassNum1;
	public	int	awardPassID2;
	public	int	awardPassType2;
	public	int	awardPassNum2;
	public	int	awardPassID3;
	public	int	awardPassType3;
	public	int	awardPassNum3;
	public	int	helpCost;
	public	int	firstPassAwardID1;
	public	int	firstPassAwardType1;
	public	int	firstPassAwardNum1;
	public	int	firstPassAwardID2;
	public	int	firstPassAwardType2;
	public	int	firstPassAwardNum2;
	public	int	firstPassAwardID3;
	public	int	firstPassAwardType3;
	public	int	firstPassAwardNum3;
	
}
