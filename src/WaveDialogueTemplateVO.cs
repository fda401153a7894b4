/*
 * One serializable row of the wave dialogue table, for one waveID.
 */
using System;//Serializable需要用到
using UnityEngine;

[Serializable]
public class WaveDialogueTemplateVO{
	public	int	waveID;
	public	int	enterWar;
	public	int	warBegan;
	public	int	warEnd;
	public	string	waring;
	
}
