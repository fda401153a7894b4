/*
 * Serializable data record for one card entry: an item given as type, ID and count, with a weight,
 * a daily limit and its owning box.
 */
using System;//Serializable需要用到
using UnityEngine;

[Serializable]
public class CardTemplateVO{
	public	int	ID;
	public	int	itmeType;
	public	int	itmeID;
	public	int	itmeNum;
	public	int	weight;
	public	int	dailyLimit;
	public	int	belongbox;
	
}
