/*
 * Serializable data record for one arena rank band, bounded by rankedCap and rankedBottom, with an
 * rmb value.
 */
using System;//Serializable需要用到
using UnityEngine;

[Serializable]
public class ArenaHistoryTemplateVO{
	public	int	ID;
	public	int	rankedCap;
	public	int	rankedBottom;
	public	int	rmb;
	
}
