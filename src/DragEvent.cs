/*
 * Forwards the press, release, click and drag messages this object receives to optional callbacks
 * that other code assigns, and skips any callback left unset.
 */
using UnityEngine;
using System;

public class DragEvent : MonoBehaviour {
    public Action<Vector3> _onDrag;
    public Action _onRelease;
    public Action _onPressed;
    public Action _onClick;

    void OnPress(bool pressed) {
        if (pressed) {
            if (_onPressed != null) {
                _onPressed();
            }
        }
        else {
            if (_onRelease != null) {
                _onRelease();
            }
        }
    }

    void OnClick() {
        if (_onClick != null) {
            _onClick();
        }
    }

    /// <summary>
    /// The 2D drag delta is widened to the Vector3 callback with z set to 0.
    /// </summary>
    void OnDrag(Vector2 delta) {
        if (_onDrag != null) {
            _onDrag(delta);
        }
    }
}
