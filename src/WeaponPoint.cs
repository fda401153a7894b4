using UnityEngine;

/// <summary>
/// Marks the weapon of an actor's model; a weapon not shown on birth appears after the birth animation.
/// </summary>
public class WeaponPoint : MonoBehaviour
{
    public bool showOnBorn = true;
}
