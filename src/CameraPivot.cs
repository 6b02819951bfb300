/*
 * Each frame after other updates, moves this object's x to the camera's right view edge (camera x
 * plus half the view width) and keeps its y.
 */
using UnityEngine;

public class CameraPivot : MonoObject
{
	public Camera _camara;
	void LateUpdate()
	{	
		float height = 2f * _camara.orthographicSize;
		float width = height * _camara.aspect * 0.5f;
        _Position = new Vector2(_camara.transform.position.x + width, _Position.y);
    }
}
