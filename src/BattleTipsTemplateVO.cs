/*
 * Serializable data record linking a tip ID string to a picture ID.
 */
using System;//Serializable需要用到
using UnityEngine;

[Serializable]
public class BattleTipsTemplateVO{
	public	int	ID;
	public	int	pictureID;
	public	string	tipsID;
	
}
