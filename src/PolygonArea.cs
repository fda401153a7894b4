using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// An area of the ground given by its corners (x and z); an empty area holds every point.
/// </summary>
[System.Serializable]
public class PolygonArea
{
    public List<Vector3> corners = new List<Vector3>();

    public bool IsPointInside(Vector3 point)
    {
        if (corners.Count < 3)
        {
            return true;
        }
        bool inside = false;
        for (int i = 0, j = corners.Count - 1; i < corners.Count; j = i++)
        {
            Vector3 a = corners[i], b = corners[j];
            if ((a.z > point.z) != (b.z > point.z) && point.x < (b.x - a.x) * (point.z - a.z) / (b.z - a.z) + a.x)
            {
                inside = !inside;
            }
        }
        return inside;
    }
}
