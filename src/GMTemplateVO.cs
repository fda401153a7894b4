/*
 * A template row of five int fields, marked Serializable for Unity.
 */
using System;//Serializable需要用到
using UnityEngine;

[Serializable]
public class GMTemplateVO{
	public	int	id;
	public	int	wave;
	public	int	heroAutoEnterBattleType;
	public	int	itemID;
	public	int	param;
	
}
