using UnityEngine;

/// <summary>
/// A bullet in flight; it runs until it hits.
/// </summary>
public class AttackAIBase : MonoBehaviour
{
    public bool isRunning;
}
