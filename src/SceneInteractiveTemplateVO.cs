/*
 * A scene object's table row: its skill, trigger type (SceneInteractiveTriggerType) and model.
 */
using System;//Serializable需要用到
using UnityEngine;

[Serializable]
public class SceneInteractiveTemplateVO{
	public	int	id;
	public	int	skillId;
	public	int	triggerType;
	public	int	model;
	
}
