/*
 * Serializable data record linking a useStar value to an attribute type and an attribute amount.
 */
using System;//Serializable需要用到
using UnityEngine;

[Serializable]
public class AttributeBonusTemplateVO{
	public	int	ID;
	public	int	useStar;
	public	int	attributeType;
	public	int	attribute;
	
}
