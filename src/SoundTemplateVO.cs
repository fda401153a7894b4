/*
 * One table row that pairs a sound ID with its sound's name.
 */
using System;//Serializable需要用到
using UnityEngine;

[Serializable]
public class SoundTemplateVO{
	public	int	soundID;
	public	string	soundName;
	
}
