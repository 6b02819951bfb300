/*
 * Attaches a small trigger box as a child of a given object and calls a callback when that child
 * touches a wall. Create places the child at the parent's origin on the parent's layer, adds the
 * 0.1 by 0.1 trigger, then stores the callback.
 */
using UnityEngine;
using System;

public class CheckWallCol : MonoBehaviour
{
    public static void Create( GameObject parent, Action onTriggerCallback )
    {
        GameObject col = new GameObject("checkwall");
        col.transform.parent = parent.transform;
        col.transform.localPosition = Vector3.zero;
        col.layer = parent.layer;

        CheckWallCol checkWallCol = col.AddComponent<CheckWallCol>();
        checkWallCol.Init();

        checkWallCol._wallColTrigger = onTriggerCallback;
    }

    private Action _wallColTrigger;

    private void Init()
    {
        var collider = gameObject.AddComponent<BoxCollider2D>();
        var size = new Vector2(0.1f, 0.1f);
        collider.size = size;
        collider.isTrigger = true;
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        // Both the wall layer and the wall tag must match; any other entering collider is ignored,
        // as is a missing callback.
        bool isWallCollidion = other.gameObject.layer == (int)eLayer.wall && other.gameObject.CompareTag(ConstValues.Tags._wall);
        if (isWallCollidion == false)
            return;

        if (_wallColTrigger != null)
            _wallColTrigger();
    }
}
