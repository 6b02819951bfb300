/*
 * Extends the NGUI draggable camera so it can jump horizontally to a target and then pull back to
 * keep the view inside the bounds of the widgets under rootForBounds. Init must run first because
 * it caches the camera.
 */
using UnityEngine;

public class UIBLDraggableCamera : UIDraggableCamera {
    private Camera _Cam;
    private Bounds _Bounds;

    public void Init() {
        _Cam = GetComponent<Camera>();

        if (rootForBounds == null) {
            Debug.LogError(NGUITools.GetHierarchy(gameObject) + " needs the 'Root For Bounds' parameter to be set", this);
            enabled = false;
        }
    }

    public void FoucsTarget(GameObject target) {
        _Bounds = NGUIMath.CalculateAbsoluteWidgetBounds(rootForBounds);
        Vector3 pos = _Cam.WorldToViewportPoint(target.transform.position);
        pos = _Cam.ViewportToWorldPoint(pos);
        // Converted into the parent's space because the camera is moved through localPosition;
        // only x is taken, and y keeps its current value.
        pos = _Cam.transform.parent.InverseTransformPoint(pos);
        pos.z = 0;
        _Cam.transform.localPosition = new Vector3(pos.x, _Cam.transform.localPosition.y, 0f);
        Vector3 offset = CalculateConstrainOffset();
        if (offset.sqrMagnitude > 0f) transform.position -= offset;
    }

    Vector3 CalculateConstrainOffset() {
        if (rootForBounds == null || rootForBounds.childCount == 0) return Vector3.zero;

        // The camera's viewport corners in pixels are turned into world points and compared with
        // the widget bounds by ConstrainRect to get the shift needed.
        Vector3 vec1 = new Vector3(_Cam.rect.xMin * Screen.width, _Cam.rect.yMin * Screen.height, 0f);
        Vector3 vec2 = new Vector3(_Cam.rect.xMax * Screen.width, _Cam.rect.yMax * Screen.height, 0f);
        vec1 = _Cam.ScreenToWorldPoint(vec1);
        vec2 = _Cam.ScreenToWorldPoint(vec2);
        return (Vector3)NGUIMath.ConstrainRect(new Vector2(_Bounds.min.x, _Bounds.min.y), new Vector2(_Bounds.max.x, _Bounds.max.y), (Vector2)vec1, (Vector2)vec2);
    }
}
