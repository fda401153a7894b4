using UnityEngine;

/// <summary>
/// A scene object with a skill (SceneInteractiveTemplateVO id); its InteractiveAI is a child.
/// </summary>
public class InteractiveMark : MonoBehaviour
{
    public int id;
}
