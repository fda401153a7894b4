using System;//Serializable需要用到
using UnityEngine;

[Serializable]
public class BattleResetTemplateVO{
	public	int	ID;
	public	int	battleType;
	public	int	frequency;
	public	int	useUp;
	
}
