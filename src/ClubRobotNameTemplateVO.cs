/*
 * Serializable data record holding three name parts, a before, a middle and an after part, under
 * one ID.
 */
using System;//Serializable需要用到
using UnityEngine;

[Serializable]
public class ClubRobotNameTemplateVO{
	public	int	ID;
	public	string	beforeName1;
	public	string	middleName;
	public	string	afterName;
	
}
