using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A path of the map that enemies walk: its road points in order, their distances along the path, and an
/// optional portal between portalDistance and endDistance that is crossed unseen in transferTime seconds.
/// </summary>
public class PathMark : MonoBehaviour
{
    public int id;
    public Transform[] roadPoints = new Transform[0];
    public float portalDistance = -1;
    public float endDistance = -1;
    public float transferTime;
    public int portalEffect;
    public PolygonArea polygonArea = new PolygonArea();

    [HideInInspector]
    public Vector3[] pathPointList;
    [HideInInspector]
    public float[] pathLengthList;
    [HideInInspector]
    public float pathLength;

    /// <summary>
    /// Reads the road points: their positions and the distance along the path at each.
    /// </summary>
    public void InitPath()
    {
        pathPointList = new Vector3[roadPoints.Length];
        pathLengthList = new float[roadPoints.Length];
        pathLength = 0;
        for (int i = 0; i < roadPoints.Length; i++)
        {
            pathPointList[i] = roadPoints[i].position;
            if (i > 0)
            {
                pathLength += (pathPointList[i] - pathPointList[i - 1]).magnitude;
            }
            pathLengthList[i] = pathLength;
        }
    }

    /// <summary>
    /// The point at a distance along the path, held at its ends.
    /// </summary>
    public Vector3 InterpPathByDistance(float distance)
    {
        if (distance <= 0 || pathPointList.Length == 1)
        {
            return pathPointList[0];
        }
        for (int i = 1; i < pathPointList.Length; i++)
        {
            if (distance <= pathLengthList[i])
            {
                float segment = pathLengthList[i] - pathLengthList[i - 1];
                float t = segment > 0 ? (distance - pathLengthList[i - 1]) / segment : 1;
                return Vector3.Lerp(pathPointList[i - 1], pathPointList[i], t);
            }
        }
        return pathPointList[pathPointList.Length - 1];
    }

    /// <summary>
    /// The distance along the path for a unit put down at pos with the given progress, and the index of the
    /// next road point ahead of it.
    /// </summary>
    public float GetMyPathDistance(float distance, Vector3 pos, out int index)
    {
        distance = Mathf.Clamp(distance, 0, pathLength);
        index = pathLengthList.Length - 1;
        for (int i = 0; i < pathLengthList.Length; i++)
        {
            if (pathLengthList[i] > distance)
            {
                index = i;
                break;
            }
        }
        return distance;
    }

    /// <summary>
    /// The distance along the path of the path point closest to pos, never behind the given progress.
    /// </summary>
    public float GetClosestPathPoint(Vector3 pos, float distance)
    {
        float best = distance;
        float bestSqr = float.MaxValue;
        for (int i = 1; i < pathPointList.Length; i++)
        {
            Vector3 a = pathPointList[i - 1];
            Vector3 ab = pathPointList[i] - a;
            float len = ab.magnitude;
            float t = len > 0 ? Mathf.Clamp(Vector3.Dot(pos - a, ab) / len, 0, len) : 0;
            float sqr = (a + (len > 0 ? ab / len * t : Vector3.zero) - pos).sqrMagnitude;
            if (sqr < bestSqr)
            {
                bestSqr = sqr;
                best = pathLengthList[i - 1] + t;
            }
        }
        return Mathf.Max(best, distance);
    }

    public bool IsInPortal(float distance)
    {
        return portalDistance >= 0 && distance >= portalDistance && distance < endDistance;
    }

    /// <summary>
    /// The speed that crosses the portal in its transfer time.
    /// </summary>
    public float GetPortalSpeed()
    {
        return (endDistance - portalDistance) / transferTime;
    }

    public void ShowStartEffect()
    {
        EffectController.PlayEffectRelease(portalEffect, InterpPathByDistance(portalDistance));
    }

    public void ShowEndEffect()
    {
        EffectController.PlayEffectRelease(portalEffect, InterpPathByDistance(endDistance));
    }
}
