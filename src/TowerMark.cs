using UnityEngine;

/// <summary>
/// A tower of the map, where a hero can stand. A negative id marks a tower whose hero is taken off on restart.
/// </summary>
public class TowerMark : MonoBehaviour
{
    public int id = -1;
}
