using UnityEngine;

/// <summary>
/// Marks a point of an actor's model that effects attach to.
/// </summary>
public class PointTou : MonoBehaviour
{
}
