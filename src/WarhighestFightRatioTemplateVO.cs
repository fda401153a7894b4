/*
 * One serializable row of this table: a waveIndex paired with its fightRatio.
 */
using System;//Serializable需要用到
using UnityEngine;

[Serializable]
public class WarhighestFightRatioTemplateVO{
	public	int	waveIndex;
	public	int	fightRatio;
	
}
