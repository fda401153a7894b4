/*
 * Serializable data record for a bubble line shown in a wave: an open event and time, a speaker, a
 * show position and a text ID.
 */
using System;//Serializable需要用到
using UnityEngine;

[Serializable]
public class BubbleDialogueTemplateVO{
	public	int	id;
	public	int	wave;
	public	int	openEvent;
	public	int	openTime;
	public	string	speaker;
	public	string	showPos;
	public	string	textID;
	
}
