/*
 * Serializable data record for an entrance entry: function and picture IDs, name, function
 * description with their IDs, and a reward string.
 */
using System;//Serializable需要用到
using UnityEngine;

[Serializable]
public class CompetiveEntranceTemplateVO{
	public	int	ID;
	public	int	functionId;
	public	int	pictureId;
	public	string	name;
	public	string	nameId;
	public	string	functionDes;
	public	string	functionDesID;
	public	string	reward;
	
}
