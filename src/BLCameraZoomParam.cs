/*
 * Inspector zoom template: total duration, target orthographic size, and ease-in and ease-out
 * times.
 */
using UnityEngine;

public class BLCameraZoomParam : MonoBehaviour {

	public float _duration;

	public float _focusSize;
	public float _inDuration;
	public float _outDuration;
}
