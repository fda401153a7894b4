/*
 * Serializable data record for a castle in a club battle: PVE and PVP level settings, plus three
 * award groups, each given as an ID, a type and a count.
 */
using System;
using UnityEngine;

/// <summary>
/// 公会战竞技场VO
/// </summary>
[Serializable]
public class ClubBattle
{
	public int castleID;
	public string name;
	public string nameID;
	public int PVELevelID;
	public int PVELevelCount;
	public int PVPBossID;
	public int PVPLevelCount;
	public int PVPBossRatio;
	public int awardPowerNo1ID;
	public int awardPowerNo1Type;
	public int awardPowerNo1Num;
	public int awardWinID;
	public int awardWinType;
	public int awardWinNum;
	public int awardPassID;
	public int awardPassType;
	public int awardPassNum;
}
