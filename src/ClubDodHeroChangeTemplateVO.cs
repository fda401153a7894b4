/*
 * Serializable data record pairing a num with a cost.
 */
using System;//Serializable需要用到
using UnityEngine;

[Serializable]
public class ClubDodHeroChangeTemplateVO{
	public	int	num;
	public	int	cost;
	
}
