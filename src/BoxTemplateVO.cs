/*
 * Serializable data record linking a box ID to a hero ID with odds.
 */
using System;//Serializable需要用到
using UnityEngine;

[Serializable]
public class BoxTemplateVO{
	public	int	ID;
	public	int	boxID;
	public	int	heroID;
	public	int	odds;
	
}
