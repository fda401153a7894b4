/*
 * Serializable data record pairing a charge status ID with a description string.
 */
using System;//Serializable需要用到
using UnityEngine;

[Serializable]
public class ChargeStatusTemplateVO{
	public	int	ID;
	public	string	desc;
	
}
