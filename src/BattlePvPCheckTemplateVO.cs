using System;//Serializable需要用到
using UnityEngine;

[Serializable]
public class BattlePvPCheckTemplateVO{
	public	int	ID;
	public	int	robotID;
	public	string	descPvPCheck;
	
}
