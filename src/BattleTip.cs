using UnityEngine;

/// <summary>
/// A tip shown over the battle field; a BattleTipBehaviorBase drives what one kind of tip does.
/// </summary>
public class BattleTip : MonoBehaviour
{
}
