/*
 * Steers a tracer Actor toward either a moving target Actor or a fixed position by following a
 * waypoint list from w2dp_PathCalculator. SetupPathFinder stores the tracer and target on every
 * call, but it only recomputes the list when CanRefreshPath allows it: after SetupMoveToNextWave
 * forces it, once the balance-table interval has passed, or once every waypoint has been passed.
 * Callers then poll GetNearestWaypoint. It moves _index forward when the tracer is within the
 * tolerance of the current waypoint, and it returns that waypoint, or the target's own position
 * once the list is used up. The neighbour queries read the waypoint graph around the last waypoint
 * reached.
 */
using System.Collections.Generic;
using UnityEngine;

public class PathFinder : MonoBehaviour
{
    /// <summary>
    /// Index into _paths of the waypoint being headed for. When it equals _paths.Count the route is
    /// finished, so CanUseWayPointPath turns false and the destination becomes the target itself.
    /// </summary>
    private int _index = 0;
    private w2dp_PathCalculator _calculator = new w2dp_PathCalculator();
    private List<w2dp_Waypoint> _paths = new List<w2dp_Waypoint>();
    /// <summary>
    /// Distance in world units under which the tracer counts as arrived. The comparison is strict,
    /// so a distance of exactly 1.0 is not an arrival.
    /// </summary>
    private float _distanceTolerance = 1.0f;
    private Actor _target; 
    private Actor _tracer;
    private Vector3 _targetPosition;
    
    /// <summary>
    /// DateTime ticks of the last path recomputation. Starting at 0 makes the first CanRefreshPath
    /// check pass, since the current tick count far exceeds any interval.
    /// </summary>
    private long _currentTime = 0;
    private bool _forceRefindPath = false;
    /// <summary>
    /// A negative value means the refresh interval has not been read yet. GetRefindPathTick loads
    /// it lazily on first use.
    /// </summary>
    private long _tableRefindPathTick = -1000;
	private const float _tracerMoveSpeedRate = 0.75f;

    /// <summary>
    /// Draws the computed path in red, as a sphere at each waypoint plus lines to its neighbours,
    /// and the current destination in yellow. It returns early without a waypoint manager, because
    /// the gizmo size comes from that manager.
    /// </summary>
    private void OnDrawGizmos()
    {
        if (!w2dp_WaypointManager.Instance)
        {
            return;
        }

        _paths.ForEach(obj =>
        {
            Gizmos.color = Color.red;
            Gizmos.DrawWireSphere(obj.transform.position, w2dp_WaypointManager.Instance.GizmosSize);

            for (int i = 0; i < obj.Neighbours.Count; ++i)
            {
                Gizmos.DrawLine(obj.Position, obj.Neighbours[i]._wayPoint.Position);
            }
        });

        Gizmos.color = Color.yellow;
        Gizmos.DrawWireSphere(GetCurrentTargetPosition(), w2dp_WaypointManager.Instance.GizmosSize);
    }

    public void SetupPathFinder(Actor tracer, Actor target)
    {
        var targetPosition = target._Position;
        SetupPathFinder(tracer, target, targetPosition);
    }

    /// <summary>
    /// Passes a null target, so GetTargetPosition falls back to the stored position. The Vector2
    /// converts to a Vector3 with z = 0.
    /// </summary>
    public void SetupPathFinder(Actor tracer, Vector2 targetPosition)
    {
        SetupPathFinder(tracer, null, targetPosition);
    }

    /// <summary>
    /// Tracer, target and position are overwritten even when no recomputation happens. A new target
    /// therefore affects GetTargetPosition at once, while the old waypoint list stays until a
    /// refresh is allowed.
    /// </summary>
    public void SetupPathFinder(Actor tracer, Actor target, Vector3 targetPosition)
    {
        _target = target;
        _tracer = tracer;
        _targetPosition = targetPosition;

        if (!CanRefreshPath())
        {
            return;
        }

        _paths = _calculator.GetPath(tracer._Position, targetPosition);
        _index = 0;

        // Restarts the refresh timer and clears the forced flag, so the next recomputation waits a
        // full interval again.
        _currentTime = System.DateTime.Now.Ticks;
        _forceRefindPath = false;
    }

    public bool CanRefreshPath()
    {
        if (_forceRefindPath)
        {
            return true;
        }

        // Example: a balance value of 2 seconds gives 20,000,000 ticks, so the path is recomputed
        // at most every two seconds unless _index has reached the end of the list.
        return System.DateTime.Now.Ticks > GetRefindPathTick() + _currentTime || _index >= _paths.Count;
    }

    public void SetupMoveToNextWave()
    {
        // Only raises a flag. The recomputation happens on the next SetupPathFinder call.
        _forceRefindPath = true;
    }

    private long GetRefindPathTick()
    {
        if (_tableRefindPathTick < 0)
        {
            var tickSeconds = GameData.GetBanlance<long>(DataForm.Balance.Path_Finding_Refresh_Time);
            // Converts the balance value from seconds to ticks (10,000,000 per second).
            _tableRefindPathTick = tickSeconds * System.TimeSpan.TicksPerSecond;
        }

        var tick = _tableRefindPathTick;
        return tick;
    }

    /// <summary>
    /// Advances by at most one waypoint per call, so passing several close waypoints takes several
    /// calls.
    /// </summary>
    public Vector3 GetNearestWaypoint()
    {
        CheckNextWayPoint();
        return GetCurrentTargetPosition();
    }

    private void CheckNextWayPoint()
    {
        if (!IsArrivedToCurrentTargetPostion())
        {
            return;
        }

        ++_index;
    }

    public bool IsArrivedToCurrentTargetPostion()
    {
        var distanceTolerance = GetDistanceTolerance();
        return IsArrivedToCurrentTargetPostion(distanceTolerance);
    }

    private float GetDistanceTolerance()
    {
        var tolerance = _distanceTolerance;
        return tolerance;
    }

    public bool IsArrivedToCurrentTargetPostion(float distanceTolerance)
    {
        // With no tracer this reports arrival, so each CheckNextWayPoint call then advances
        // _index.
        if (_tracer == null)
        {
            return true;
        }
        
        return IsArrived(_tracer._Position, GetCurrentTargetPosition(), distanceTolerance);
    }

    private bool IsArrived(Vector3 starPos, Vector3 targetPos, float distanceTolerance)
    {
        return Vector3.Distance(starPos, targetPos) < distanceTolerance;
    }

    public Vector3 GetCurrentTargetPosition()
    {
        // If the path is empty or _index is past its end, the destination is the live target
        // position rather than a waypoint.
        return CanUseWayPointPath() ? _paths[_index].Position : GetTargetPosition();
    }

    private Vector3 GetTargetPosition()
    {
        var position = _target != null
                     ? _target._Position
                     : _targetPosition;

        return position;
    }

    private w2dp_Waypoint GetCurrentPath()
    {
        // Uses the waypoint before _index, which is the last one reached, clamped to 0 at the
        // start of the route. Callers need a non-empty path, because indexing an empty list
        // throws.
        var index = Mathf.Max(0, _index - 1);
        var path = _paths[index];
        return path;
    }

    private Vector3 GetCurrentPosition()
    {
        return GetPosition(GetCurrentPath());
    }

    private List<w2dp_Waypoint.WayControllor> GetCurrentNeighbours()
    {
        return GetNeighbours(GetCurrentPath());
    }

    private List<w2dp_Waypoint.WayControllor> GetNeighbours(w2dp_Waypoint path)
    {
        var neighbors = path.Neighbours;
        return neighbors;
    }

    private Vector3 GetPosition(w2dp_Waypoint path)
    {
        var position = path.Position;
        return position;
    }

    /// <summary>
    /// Returns whichever of the last-reached waypoint and its neighbours has the smallest x. On
    /// equal x the earlier one is kept. Example: current x 4 with neighbours at 1 and 6 gives the
    /// neighbour at 1.
    /// </summary>
    public Vector3 GetNeighbourLeftPos()
    {
        var minPos = GetCurrentPosition();
        var neighbors = GetCurrentNeighbours();
        foreach (var neighbor in neighbors)
        {
            if(minPos.x > neighbor._wayPoint.Position.x)
            {
                minPos = neighbor._wayPoint.Position;
            }
        }

        return minPos;
    }

    /// <summary>
    /// Mirror of GetNeighbourLeftPos: keeps the largest x. With current x 4 and neighbours at 1 and
    /// 6 it returns the neighbour at 6.
    /// </summary>
    public Vector3 GetNeighbourRightPos()
    {
        var maxPos = GetCurrentPosition();
        var neighbors = GetCurrentNeighbours();
        foreach (var neighbor in neighbors)
        {
            if(maxPos.x < neighbor._wayPoint.Position.x)
            {
                maxPos = neighbor._wayPoint.Position;
            }
        }

        return maxPos;
    }

    public bool CanUseWayPointPath()
    {
        return _paths.Count > 0 && _index < _paths.Count;
    }

    /// <summary>
    /// Starts from the given actor's position and scans the neighbours of every waypoint on the
    /// current path. isRight keeps the smallest x found, otherwise the largest. If no neighbour
    /// lies further that way, the actor's own position is returned. Example: actor x 5 with
    /// neighbours at 2 and 8 gives 2 when isRight, else 8.
    /// </summary>
    public Vector3 CalcRunAwayPosition(Actor target, bool isRight)
    {
        var breakPos = target._Position;
        var resultPos = breakPos;

        foreach (var path in _paths)
        {
            var neighbors = GetNeighbours(path);
            foreach (var neighbor in neighbors)
            {
                var neighborPos = neighbor._wayPoint.Position;
                if (isRight)
                {
                    if (neighborPos.x < resultPos.x)
                    {
                        resultPos = neighborPos;
                    }
                }
                else
                {
                    if (neighborPos.x > resultPos.x)
                    {
                        resultPos = neighborPos;
                    }
                }
            }
        }

        return resultPos;
    }
}
