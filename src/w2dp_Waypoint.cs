using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 웨이포인트 (경로 그래프의 한 점). Links to its neighbours carry an eWayAction; w2dp_PathCalculator
/// reads F and FromWaypoint after ProcessWaypoint.
/// </summary>
public class w2dp_Waypoint : MonoBehaviour
{
	[Serializable]
	public class WayControllor
	{
		public eWayAction _action;
		public w2dp_Waypoint _wayPoint;
	}

	public List<WayControllor> Neighbours = new List<WayControllor>();

	public w2dp_Waypoint FromWaypoint { get; private set; }

	public float G { get; private set; }

	public float H { get; private set; }

	public float F { get { return G + H; } }

	public Vector3 Position { get { return transform.position; } }

	void Awake()
	{
		w2dp_WaypointManager.AllWaypoints.Add(this);
	}

	void OnDestroy()
	{
		w2dp_WaypointManager.AllWaypoints.Remove(this);
	}

	/// <summary>
	/// A* 값 계산: G is the cost from the start through fromWaypoint, H the straight distance to the target.
	/// </summary>
	public void ProcessWaypoint(w2dp_Waypoint fromWaypoint, w2dp_Waypoint targetWaypoint)
	{
		FromWaypoint = fromWaypoint;
		G = fromWaypoint == null ? 0f : fromWaypoint.G + Vector3.Distance(fromWaypoint.Position, Position);
		H = Vector3.Distance(Position, targetWaypoint.Position);
	}
}
