using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Walks its object along the waypoint route from one point to another at Speed units a second.
/// </summary>
public class w2dp_Agent : MonoBehaviour
{
	public float Speed = 1f;

	w2dp_PathCalculator _calculator = new w2dp_PathCalculator();
	List<w2dp_Waypoint> _path = new List<w2dp_Waypoint>();

	public void Move(Vector3 fromPosition, Vector3 targetPosition)
	{
		_path = _calculator.GetPath(fromPosition, targetPosition);
	}

	void Update()
	{
		if (_path.Count == 0)
			return;

		transform.position = Vector3.MoveTowards(transform.position, _path[0].Position, Speed * Time.deltaTime);
		if (transform.position == _path[0].Position)
			_path.RemoveAt(0);
	}
}
