using UnityEngine;

/// <summary>
/// A point the beginners' guide points at; it follows the object it is bound to.
/// </summary>
public class GuideMountPointCtrl : MonoBehaviour
{
    [HideInInspector]
    public GameObject bindOjbect;
}
