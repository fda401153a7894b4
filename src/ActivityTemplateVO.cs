/*
 * Serializable data record for one activity entry: ids, display and name strings, a jump string,
 * red point string and two type codes.
 */
using System;//Serializable需要用到
using UnityEngine;

[Serializable]
public class ActivityTemplateVO{
	public	int	ID;
	public	int	functionId;
	public	int	pictureId;
	public	string	name;
	public	string	jumpStr;
	public	string	nameId;
	public	string	redPoint;
	public	int	functionType;
	public	int	activityType;
}
