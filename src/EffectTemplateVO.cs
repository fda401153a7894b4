using System;//Serializable需要用到
using UnityEngine;

[Serializable]
public class EffectTemplateVO{
	public	int	effectID;
	public	int	totalLen;
	public	string	bindRelease;
	public	string	release;
	public	string	bindFlight;
	public	string	flight;
	public	string	placement;
	public	int	flyType;
	public	int	flySpeed;
	public	string	hitDamage;
	public	string	hitCure;
	public	int	canResize;
	
}
