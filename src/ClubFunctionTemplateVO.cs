/*
 * Serializable data record for a club function: a name ID, open level and click tips.
 */
using System;//Serializable需要用到
using UnityEngine;

[Serializable]
public class ClubFunctionTemplateVO{
	public	int	functionID;
	public	string	nameID;
	public	int	openLv;
	public	string	clickTips;
	
}
