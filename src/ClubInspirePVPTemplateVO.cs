/*
 * Serializable data record pairing an inspire id with a cost and an attribute value.
 */
using System;//Serializable需要用到
using UnityEngine;

[Serializable]
public class ClubInspirePVPTemplateVO{
	public	int	id;
	public	int	cost;
	public	int	attribute;
	
}
