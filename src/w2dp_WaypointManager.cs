using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 웨이포인트 목록. Every waypoint adds itself when it wakes and leaves when destroyed.
/// </summary>
public class w2dp_WaypointManager : MonoBehaviour
{
	public static w2dp_WaypointManager Instance { get; private set; }

	public static List<w2dp_Waypoint> AllWaypoints = new List<w2dp_Waypoint>();

	public float GizmosSize = 0.2f;

	void Awake()
	{
		Instance = this;
	}
}
