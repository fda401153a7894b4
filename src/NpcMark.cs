using UnityEngine;

/// <summary>
/// Where the NPC to defend stands; id is its hero template (the wave's defenseModeNPC takes its place).
/// </summary>
public class NpcMark : MonoBehaviour
{
    public int id;
}
