/*
 * When a collider carrying a Unit enters this trigger, the object is moved back onto the land at
 * its current x, half a unit above it.
 */
using StaticFunction;
using UnityEngine;

public class FallGuard : MonoBehaviour {
    private void OnTriggerEnter2D(Collider2D other)
    {
        Unit player = other.gameObject.GetComponent<Unit>();
        if (player == null) return;
        Vector3 mapPos = GameUtils.GetLandPos(other.gameObject.transform.position.x);
        other.gameObject.transform.position = mapPos + Vector3.up * 0.5f;
    }
}
