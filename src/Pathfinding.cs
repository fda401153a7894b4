/*
 * Tracks a walker's progress along a PathMark as a distance travelled, plus a look-ahead point
 * (nextDistance, nextPosition) to steer toward. SetPath has to run before the other methods, since
 * they all read myPathMark. Each frame, MoveOnPath then advances the distance and pushes the
 * look-ahead further along the path.
 */
using UnityEngine;
using System.Collections.Generic;

public class Pathfinding {
	
	public PathMark myPathMark;

	public int pathFindingId = -1;
	/// <summary>
	/// Cached 1 / pathLength, set only when the path changes.
	/// </summary>
	public float reciprocalPathLength;

	public float pathLength;
    public float myDistance;
    public Vector3 myPosition;

    public float nextDistance;
    public Vector3 nextPosition;
    public float myPosToNextPosDistance;

    /// <summary>
    /// 设置路线
    /// </summary>
    public void SetPath(int pathId, float pathDist, Vector3 curPos)
    {
        // The PathMark is looked up only when the id changes. An unknown id logs an error and
        // falls back to the first mark, whose own id is then stored.
        if (pathFindingId != pathId)
        {
            myPathMark = PathfindingCenter.GetEnemyPathData(pathId);

            if (myPathMark == null)
            {
                Debug.LogError(string.Format("Path Id = {0} is not exited", pathId));
                    myPathMark = PathfindingCenter.pathMarks[0];
            }

            pathLength = myPathMark.pathLength;
            reciprocalPathLength = 1.0f / pathLength;
            pathFindingId = myPathMark.id;
        }

        // A distance of 0 starts at the first road point, with the look-ahead 1 unit along the
        // path; any other distance is matched against curPos.
        if (pathDist == 0)
        {
            this.myPosition = myPathMark.roadPoints[0].transform.position;
            this.myDistance = pathDist;
            this.nextDistance = 1;
            this.nextPosition = myPathMark.InterpPathByDistance(nextDistance);
        }
        else
        {
            GetMyPath(pathDist, curPos);
        }
    }

    /// <summary>
    /// 查找接近当前位置的跟定路线上的点
    /// </summary>
    /// <param name="pathDist">路程</param>
    public void GetMyPath(float pathDist, Vector3 curPos)
    {
        int index;
        this.myDistance = myPathMark.GetMyPathDistance(pathDist, curPos, out index);
        this.myPosition = curPos;
        nextPosition = myPathMark.pathPointList[index];
        this.nextDistance = myPathMark.pathLengthList[index];
    }

    /// <summary>
    /// 回归路线上
    /// </summary>
    public void BackToPath(Vector3 curPos, float curDistance)
    {
        nextDistance = myPathMark.GetClosestPathPoint(curPos, curDistance);
        nextPosition = myPathMark.InterpPathByDistance(nextDistance);
        // The distance is set back by the straight gap to the rejoin point, so reaching that point
        // brings myDistance up to nextDistance.
        this.myDistance = nextDistance - (curPos - nextPosition).magnitude;
        this.myPosition = curPos; 
    }

    /// <summary>
    /// 在路径上移动
    /// </summary>
    public void MoveOnPath(float speed)
    {
        float move = speed * Time.deltaTime;
        this.myDistance += move;
        this.myPosition = Vector3.MoveTowards(myPosition, nextPosition, move);
        // When less than one step remains, the look-ahead jumps to two steps past the new
        // distance. For example, with a move of 0.06 and myDistance 10, nextDistance becomes
        // 10.12.
        if(nextDistance - myDistance < move)
        {
            nextDistance = myDistance + move + move;
            nextPosition = PointOnPath(nextDistance);
        }
    }

	/// <summary>
	/// 移到结尾传送门
	/// </summary>
	public void MoveToEndPortal()
    {
        myPathMark.ShowEndEffect();
        this.myDistance = myPathMark.endDistance;
        this.myPosition = myPathMark.InterpPathByDistance(myDistance);
        // The walker is placed at the mark's end distance, with the look-ahead 1 unit beyond it.
        this.nextDistance = myDistance + 1;
        this.nextPosition = myPathMark.InterpPathByDistance(nextDistance);
    }

    /// <summary>
    /// 得到寻路点
    /// </summary>
    public Vector3 PointOnPath(float passedDistance)
    {
        return myPathMark.InterpPathByDistance(passedDistance);
    }

    /// <summary>
    /// 寻路接口
    /// </summary>
    public EmPathfindingError FindPathToTargetPosition(Vector3 startPos,Vector3 targetPos, List<Vector3> outPath)
    {
        return PathfindingCenter.CalculatePath(startPos, targetPos, outPath);
    }

    /// <summary>
    /// 是否在限制区域
    /// </summary>
    public bool IsPointInPathArea(Vector3 point)
    {
        return myPathMark.polygonArea.IsPointInside(point);
    }

    /// <summary>
    /// 是否接触到传送门
    /// </summary>
    public bool IsInPortal()
    {
        return myPathMark.IsInPortal( myDistance);
    }
    
    public void GetPathPointByIndex(int index, ref Vector3 posVec3, ref float posDist) {
        // Only inner points are returned: for a list of 10 points, that means indices 1 to 8. For
        // any other index posDist is -1 and posVec3 is left unchanged.
        if (index < 1 || index > myPathMark.pathPointList.Length - 2)
        {
            posDist = -1;
            return;
        }
        posVec3 = myPathMark.pathPointList[index];
        posDist = myPathMark.pathLengthList[index];
    }
}
