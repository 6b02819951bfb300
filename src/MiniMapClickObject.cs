/*
 * Places a minimap marker at a given x/y with z forced to 0, gives its collider a 40 by 40 box,
 * and routes the drag event's click to a callback that receives the marker's position.
 */
using UnityEngine;
using System;

public class MiniMapClickObject : MonoBehaviour
{
    public BoxCollider _boxCollider;

    public DragEvent _dragEvent;

    Action<Vector3> _onClick;

    Vector3 _boxSize = new Vector3(40f, 40f, 0f);

    public void Setup(int idx, Vector3 attachPos, Action<Vector3> onClick)
    {
        _onClick = onClick;

        transform.position = new Vector3(attachPos.x, attachPos.y, 0);

        _boxCollider.size = _boxSize;

        // The handler runs on each click and reports the marker's current position, not the one
        // passed to Setup.
        _dragEvent._onClick = OnClickTarget;
    }

    public void OnClickTarget()
    {
        if (_onClick != null)
        {
            _onClick(transform.position);
        }
    }
}
