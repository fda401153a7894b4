using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The paths of the level (the PathMarks under the level root, by id) and the ways across the ground: actors go
/// straight to their goal, and those who fight an actor share the places round it.
/// </summary>
public class PathfindingCenter : MonoBehaviour
{
    public static PathMark[] pathMarks = new PathMark[0];

    void Awake()
    {
        pathMarks = GetComponentsInChildren<PathMark>();
        System.Array.Sort(pathMarks, (a, b) => a.id.CompareTo(b.id));
        foreach (PathMark mark in pathMarks)
        {
            mark.InitPath();
        }
    }

    public static PathMark GetEnemyPathData(int id)
    {
        foreach (PathMark mark in pathMarks)
        {
            if (mark.id == id)
            {
                return mark;
            }
        }
        return null;
    }

    /// <summary>
    /// The way from one point to another, as points to walk to; the ground has no obstacles.
    /// </summary>
    public static EmPathfindingError CalculatePath(Vector3 from, Vector3 to, List<Vector3> outPath)
    {
        outPath.Clear();
        outPath.Add(to);
        return EmPathfindingError.Succeed;
    }

    /// <summary>
    /// Whether the line between two points crosses the edge of a road; the ground has none.
    /// </summary>
    public static bool IsCrossRoadEdge(Vector3 from, Vector3 to)
    {
        return false;
    }

    /// <summary>
    /// A free place at dist from the target for an attacker of the given radius, on the side it comes from;
    /// null when every place round the target is taken.
    /// </summary>
    public static PositioningData EnemyPositioning(PositioningDataList list, Vector3 targetPos, Vector3 myPos, int myRadius, int dist)
    {
        Vector3 dir = myPos - targetPos;
        dir.y = 0;
        float baseAngle = dir.sqrMagnitude > 0 ? Mathf.Atan2(dir.x, dir.z) * Mathf.Rad2Deg : 0;
        float range = dist > myRadius ? 2 * Mathf.Asin((float)myRadius / dist) * Mathf.Rad2Deg : 180;
        int steps = Mathf.FloorToInt(360 / range);
        for (int i = 0; i < steps; i++)
        {
            float angle = baseAngle + (i + 1) / 2 * range * (i % 2 == 0 ? 1 : -1);
            if (!list.IsFree(angle - range / 2, angle + range / 2) || !list.IsFree(angle - range / 2 - 360, angle + range / 2 - 360)
                || !list.IsFree(angle - range / 2 + 360, angle + range / 2 + 360))
            {
                continue;
            }
            PositioningData data = new PositioningData();
            data.pos = targetPos + Quaternion.AngleAxis(angle, Vector3.up) * Vector3.forward * dist;
            data.size = myRadius;
            data.dist = dist;
            data.range = range;
            data.halfRange = range / 2;
            data.polarPos = angle;
            data.left = angle - data.halfRange;
            data.right = angle + data.halfRange;
            list.dataList.Add(data);
            return data;
        }
        return null;
    }

    /// <summary>
    /// The path lines show while heroes are being posted.
    /// </summary>
    public static void UpdateShowPathLine(bool show)
    {
    }

    public static void DrawPosingList(PositioningDataList list, Vector3 center)
    {
        foreach (PositioningData data in list.dataList)
        {
            Gizmos.DrawLine(center, data.pos);
        }
    }
}
