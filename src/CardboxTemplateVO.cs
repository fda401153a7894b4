/*
 * Serializable data record for a card box with a description, weight, daily limit and level limit.
 */
using System;//Serializable需要用到
using UnityEngine;

[Serializable]
public class CardboxTemplateVO{
	public	int	ID;
	public	string	des;
	public	int	weight;
	public	int	dailyLimit;
	public	int	levelLimit;
	
}
