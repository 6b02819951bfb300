using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A* 경로 탐색 계산기
/// </summary>
public class w2dp_PathCalculator
{
	/// <summary>
	/// 시작 웨이포인트
	/// </summary>
	public w2dp_Waypoint _StartWaypoint { get; private set; }

	/// <summary>
	/// 종료 웨이포인트
	/// </summary>
	public w2dp_Waypoint _EndWaypoint { get; private set; }

	/// <summary>
	/// 현재 웨이포인트
	/// </summary>
	public w2dp_Waypoint _CurrentWaypoint { get; private set; }

	/// <summary>
	/// 이동 가능한 목록
	/// </summary>
	List<w2dp_Waypoint> _opens = new List<w2dp_Waypoint>();

	/// <summary>
	/// 이동 불가능한 목록
	/// </summary>
	List<w2dp_Waypoint> _closes = new List<w2dp_Waypoint>();

	/// <summary>
	/// 완성된 경로 목록
	/// </summary>
	List<w2dp_Waypoint> _finalPaths = new List<w2dp_Waypoint>();

	/// <summary>
	/// 목표 월드 좌표에 가장 가까운 웨이 포인트를 구함
	/// </summary>
	/// <param name="targetPosition">목표 월드 좌표</param>
	/// <returns></returns>
	static w2dp_Waypoint GetNearestWaypoint(Vector3 targetPosition)
	{
		w2dp_Waypoint waypoint = null;
		// Returns null when the list is empty or every entry is null.
		float min = float.PositiveInfinity;
		for (int i = 0; i < w2dp_WaypointManager.AllWaypoints.Count; i++)
		{
			if (w2dp_WaypointManager.AllWaypoints[i] != null)
			{
				float distance = Vector3.Distance(w2dp_WaypointManager.AllWaypoints[i].Position, targetPosition);

				// Strict comparison keeps the earliest waypoint when distances tie.
				if (distance < min)
				{
					waypoint = w2dp_WaypointManager.AllWaypoints[i];
					min = distance;
				}
			}
		}
		return waypoint;
	}

	/// <summary>
	/// 시작 웨이포인트 부터 목표에 해당 하는 웨이 포인트 까지의 경로를 구함 (A* Alrugithm 적용)
	/// </summary>
	/// <param name="fromWaypoint">웨이 포인트</param>
	/// <param name="targetWaypoint">목표 웨이 포인트</param>
	/// <returns>완성된 경로 (실패시 null)</returns>
	public List<w2dp_Waypoint> GetPath(w2dp_Waypoint fromWaypoint, w2dp_Waypoint targetWaypoint)
	{
		if (w2dp_WaypointManager.AllWaypoints == null || w2dp_WaypointManager.AllWaypoints.Count < 1)
			return null;

		_opens = new List<w2dp_Waypoint>();
		_closes = new List<w2dp_Waypoint>();
		_finalPaths = new List<w2dp_Waypoint>();
		_StartWaypoint = fromWaypoint;
		_EndWaypoint = targetWaypoint;

		_CurrentWaypoint = _StartWaypoint;

		// Same start and goal gives a one-element path holding only that waypoint.
		if (_StartWaypoint == _EndWaypoint)
		{
			_finalPaths.Add(_EndWaypoint);
			return _finalPaths;
		}


		_StartWaypoint.ProcessWaypoint(null, _EndWaypoint);

		while (true)
		{
			_opens.Remove(_CurrentWaypoint);
			_closes.Add(_CurrentWaypoint);

			bool wayFound = false;
			for (int i = 0; i < _CurrentWaypoint.Neighbours.Count; i++)
			{
				var neighber = _CurrentWaypoint.Neighbours[i];

				w2dp_Waypoint checkWaypoint = neighber._wayPoint;

				// Links marked cantmove are skipped even when the waypoint itself could be reached
				// another way.
				if (_closes.Contains(checkWaypoint) == false && CanMoveAbleWayPoint(neighber))
				{
					checkWaypoint.ProcessWaypoint(_CurrentWaypoint, _EndWaypoint);
					_opens.Add(checkWaypoint);
					wayFound = true;
				}
			}

			//막힌 맵에서 연산 종료
			if (_opens.Count < 1)
				return null;


			//선택된 웨이포인트가 아니라면 다음 웨이 포인트 목록에서 찾음
			SetNearestWaypointFromOpens();

			// The goal ends the search only once it is the cheapest open waypoint.
			if (_CurrentWaypoint == _EndWaypoint)
			{
				for (int i = 0; i < _opens.Count; i++)
				{
					//다음 타겟을 찾음
					if (_opens[i] == _EndWaypoint)
					{
						//시작지점 부터 목표지점 까지 Path 구성
						_CurrentWaypoint = _EndWaypoint;
						// The walk back stops at the first waypoint with no FromWaypoint, and that
						// waypoint is left out of the path.
						for (w2dp_Waypoint pathWaypoint = _CurrentWaypoint; pathWaypoint.FromWaypoint != null; pathWaypoint = pathWaypoint.FromWaypoint)
						{
							// Inserting at the front reverses the backward walk, so the list runs
							// from start to goal.
							_finalPaths.Insert(0, pathWaypoint);
						}
						return _finalPaths;
					}
				}
			}

		}
	}

	/// <summary>
	/// 가능한 웨이 포인트 목록의 값중 A* 계산값이 가장 짧은 웨이 포인트를 찾음
	/// </summary>
	void SetNearestWaypointFromOpens()
	{
		// The open list cannot be empty here, since the empty case returned above. On equal F the
		// earliest entry wins.
		_CurrentWaypoint = _opens[0];
		for (int i = 1; i < _opens.Count; i++)
			if (_opens[i].F < _CurrentWaypoint.F)
				_CurrentWaypoint = _opens[i];
	}

	/// <summary>
	/// 현재 웨이 포인트의 이동 가능성 여부를 판단
	/// </summary>
	/// <param name="from">현재 웨이 포인트</param>
	/// <returns>이동 가능 여부</returns>
	bool CanMoveAbleWayPoint(w2dp_Waypoint.WayControllor from)
	{
		return from._action != eWayAction.cantmove;
	}

	/// <summary>
	/// 에이전트의 월드 위치로 경로를 찾음
	/// </summary>
	/// <param name="currentAgentPosition">시작 지점</param>
	/// <param name="targetAgentPosition">목표 지점</param>
	/// <returns>경로</returns>
	public List<w2dp_Waypoint> GetPath(Vector3 currentAgentPosition, Vector3 targetAgentPosition)
	{
		List<w2dp_Waypoint> wayPoints = GetPath(GetNearestWaypoint(currentAgentPosition), GetNearestWaypoint(targetAgentPosition));

		// A failed search gives an empty list rather than null.
		return wayPoints ?? new List<w2dp_Waypoint>();
	}
}
