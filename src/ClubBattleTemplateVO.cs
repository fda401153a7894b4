/*
 * Serializable data record for one castle at a given level: PVE level ID, count and fight ratio,
 * PVP boss ID, level count, ratio and description.
 */
using System;//Serializable需要用到
using UnityEngine;

[Serializable]
public class ClubBattleTemplateVO{
	public	int	castleID;
	public	int	level;
	public	string	name;
	public	string	nameID;
	public	int	PVELevelID;
	public	int	PVELevelCount;
	public	int	PVEFightRatio;
	public	int	PVPBossID;
	public	int	PVPLevelCount;
	public	int	PVPBossRatio;
	public	string	PVPLevelDes;
	
}
