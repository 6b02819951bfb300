/*
 * Follows a target horizontally and clamps the camera so that its half-width plus a one-unit wall
 * margin stays within the minimum and maximum x; the vertical bounds are set to plus or minus
 * 30000.
 */
using UnityEngine;

public class MainCamera : BLCamera
{
    const float wallSize = 1.0f;
    
    public override void SetCameraMinPoint(Vector3 point, Vector3 wallGap)
    {
        this.minCameraPoint = new Vector3(point.x, -30000f);
    }
    public override void SetCameraMaxPoint(Vector3 point, Vector3 wallGap)
    {
        this.maxCameraPoint = new Vector3(point.x, 30000f);
    }
	protected override Vector3 GetCameraPoint() {
		Vector3 sourcePoint = Vector3.zero;
		if (_follow != null)
            sourcePoint = _follow.position;

		Vector3 ret = new Vector3 (sourcePoint.x + _StartGap, sourcePoint.y + GapY ) + offset;

		// e.g. orthographic size 5 and aspect 16:9 give a half-width of about 8.89, so a minimum x
		// of 0 clamps at 9.89.
		ret.x = Mathf.Clamp(ret.x, this.minCameraPoint.x + this.GetCameraWidth() + wallSize, this.maxCameraPoint.x - this.GetCameraWidth() - wallSize);
        ret.y = Mathf.Clamp(ret.y, this.minCameraPoint.y, this.maxCameraPoint.y + GapY);

		// The start gap applies to one call only.
		_StartGap = 0f;
		return ret;
	}

    float GetCameraWidth() {
        float screen_width = 2.0f * _camera.orthographicSize;
        float screen2orhto = screen_width * _camera.aspect;

        float width = screen2orhto * 0.5f;
        return width;
    }
}
