/*
 * Serializable data record pairing a clip ID and name with a total length and three key frame
 * values.
 */
using System;//Serializable需要用到
using UnityEngine;

[Serializable]
public class AnimationTemplateVO{
	public	int	clipID;
	public	string	clipName;
	public	int	totalLen;
	public	int	keyFrame1;
	public	int	keyFrame2;
	public	int	keyFrame3;
	
}
