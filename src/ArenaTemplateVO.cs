/*
 * Serializable data record holding an ID with win and lose values.
 */
using System;//Serializable需要用到
using UnityEngine;

[Serializable]
public class ArenaTemplateVO{
	public	int	ID;
	public	int	win;
	public	int	lose;
	
}
