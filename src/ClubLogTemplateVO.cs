/*
 * Serializable data record for a club log entry: a condition, content with its ID and a marker
 * string.
 */
using System;//Serializable需要用到
using UnityEngine;

[Serializable]
public class ClubLogTemplateVO{
	public	int	logID;
	public	int	condition;
	public	string	content;
	public	string	contentID;
	public	string	marker;
	
}
