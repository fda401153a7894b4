/*
 * Serializable data record placing a tower ID in a level, with an open type and its argument.
 */
using System;//Serializable需要用到
using UnityEngine;

[Serializable]
public class BattleTowerTemplateVO{
	public	int	ID;
	public	int	levelID;
	public	int	towerID;
	public	int	openType;
	public	int	openArgument;
	
}
