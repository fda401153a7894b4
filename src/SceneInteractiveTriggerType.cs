/// <summary>
/// How a scene object's skill is set off.
/// </summary>
public enum SceneInteractiveTriggerType
{
    Click = 1,
    Passive = 2,
}
