using System;//Serializable需要用到
using UnityEngine;

[Serializable]
public class Days7CheckinsTemplateVO{
	public	int	ID;
	public	int	itemType1;
	public	int	itemId1;
	public	int	item1;
	public	int	itemType2;
	public	int	itemId2;
	public	int	item2;
	public	int	itemType3;
	public	int	itemId3;
	public	int	item3;
	
}
