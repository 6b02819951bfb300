/*
 * Keeps this UI object over a world-space target. Each frame the target is projected through the
 * game camera and mapped back through the UI camera at z = 0, and clearing the target stops the
 * tracking.
 */
using UnityEngine;

public class FollowTarget : MonoBehaviour {
    public Transform _target;
    public Camera _gameCamera = null;
    public Camera _uiCameara = null;
    public Vector3 _offset = Vector3.zero;
    Transform _trans = null;

    // Use this for initialization
    void Start() {
        _trans = transform;
    }

    // Update is called once per frame
    void LateUpdate() {
        if (_target == null) {
            return;
        }

        // _offset is added in screen space, so x and y are pixels and z changes the depth that
        // ScreenToWorldPoint uses.
        Vector3 targetPos = _uiCameara.ScreenToWorldPoint((_gameCamera.WorldToScreenPoint(_target.position) + _offset));

        _trans.position = new Vector3(targetPos.x, targetPos.y, 0);
    }

    public void RemoveTarget()
    {
        _target = null;
    }
}
