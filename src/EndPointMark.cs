using UnityEngine;

/// <summary>
/// An end point of the map that enemies walk to; its id is also the end point's model. Its y rotation is the
/// direction it guards.
/// </summary>
public class EndPointMark : MonoBehaviour
{
    public int id;
}
