/*
 * Maps each trajectory type to a per-frame movement routine. Every routine shares the
 * UpdateFunction signature: the projectile, its configured speed and a progress fraction.
 * GetUpdateFunction creates each delegate lazily and caches it in a static field, so repeated
 * lookups return the same instance without allocating. Most routines only set or keep a velocity
 * and leave the movement itself to Projectile. The trace routine instead writes position and
 * rotation directly from a Bezier curve, and the ground-follow routine probes the floor before
 * choosing a velocity.
 */
using UnityEngine;

public static class ProjectileUpdater
{
    public delegate void UpdateFunction(Projectile projectile, Vector2 speed, float percent);

    #region update_functions
    //? bezier_curve
    public static Vector3 GetCurveWorldPoint(Vector3 startPoint, Vector3 point)
    {
        // Curve points are stored relative to the shot's start, so adding the start point gives
        // the world position.
        return startPoint + point;
    }

    public static Vector3 GetCurveVelocity(Vector3 startPoint, Vector3 point)
    {
        return point - startPoint;
    }

    static UpdateFunction _Line = null;
    static UpdateFunction _HoldPositionLine = null;
    static UpdateFunction _LongLine = null;
    static UpdateFunction _Boomerang = null;
    static UpdateFunction _GroundFollow = null;
    static UpdateFunction _Curve = null;
    static UpdateFunction _Arc = null;
    static UpdateFunction _None = null;

    public static UpdateFunction GetUpdateFunction(eTrajectoryType trajectory, bool showLog = false)
    {
        if (null == _Line) _Line = new UpdateFunction(UpdateLine);
        UpdateFunction function = _Line;

        switch (trajectory)
        {
            case eTrajectoryType.landing_pos:
                if (null == _HoldPositionLine) _HoldPositionLine = new UpdateFunction(UpdateHoldPosition);
                function = _HoldPositionLine;
                break;

            // These four types use UpdateLine, the same routine as _Line, through their own cached
            // delegate.
            case eTrajectoryType.line:
            case eTrajectoryType.angle:
            case eTrajectoryType.landing_near_target:
            case eTrajectoryType.target:
                if (null == _LongLine) _LongLine = new UpdateFunction(UpdateLine);
                function = _LongLine;
                break;

            case eTrajectoryType.boomerang:
                if (null == _Boomerang) _Boomerang = new UpdateFunction(UpdateBoomerang);
                function = _Boomerang;
                break;

            case eTrajectoryType.ground_follow:
                if (null == _GroundFollow) _GroundFollow = new UpdateFunction(UpdateGroundFollow);
                function = _GroundFollow;
                break;

            case eTrajectoryType.trace:
                if (null == _Curve) _Curve = new UpdateFunction(UpdateCurve);
                function = _Curve;
                break;

            case eTrajectoryType.arc:
                if (null == _Arc) _Arc = new UpdateFunction(UpdateArc);
                function = _Arc;
                break;

            // Any value without its own case falls here, so an unmapped trajectory holds the
            // projectile still instead of moving it.
            case eTrajectoryType.non:
            default:
                if (null == _None) _None = new UpdateFunction(UpdateNone);
                function = _None;
                break;

        }

        return function;
    }

    public static void UpdateArc(Projectile projectile, Vector2 speed, float percent)
    {
        // Velocity is left as it is; only the facing is turned to match it.
        projectile.LookAtWithVelocity();
    }

    public static void UpdateNone(Projectile projectile, Vector2 speed, float percent)
    {
        projectile.SetVelocity(Vector2.zero);
    }

    /// <summary>
    /// landing_pos projectiles stay where they were placed; Projectilor snaps continued shots of
    /// this type onto the ground beforehand.
    /// </summary>
    public static void UpdateHoldPosition(Projectile projectile, Vector2 speed, float percent)
    {
        projectile.SetVelocity(Vector2.zero);
    }

    public static void UpdateLine(Projectile projectile, Vector2 speed, float percent)
    {
        projectile.SetVelocity(speed);
    }

    public static void UpdateBoomerang(Projectile projectile, Vector2 speed, float percent)
    {

    }

    public static void UpdateCurve(Projectile projectile, Vector2 speed, float percent)
    {
        BezierCurve curve = projectile.GetCurve();

        // Without a curve, which SetTraceTargetCurve attaches for trace shots, the projectile is
        // left untouched this frame.
        if (curve == null)
            return;

        Vector3 point = GetCurveWorldPoint(projectile.GetStartPoint(), curve.GetPoint(percent));

        Vector3 direction = curve.GetDirection(percent);

        // A zero tangent keeps the previous rotation instead of snapping to 0 degrees; a direction
        // of (0, 1) gives 90 degrees about the Z axis.
        if (direction.x != 0 || direction.y != 0)
        {
            float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;

            projectile._Rotation = Quaternion.AngleAxis(angle, Vector3.forward);
        }

        projectile._Position = point;
    }

    public static void UpdateGroundFollow(Projectile projectile, Vector2 speed, float percent)
    {
        Collider2D collider = projectile._Collider2D;
        // The probe runs from the bottom centre of the collider to 0.0625 units below it. Despite
        // its name, direction holds the Linecast end point, not a direction.
        Vector2 origin = new Vector2(collider.bounds.center.x, (collider.bounds.center.y - (collider.bounds.size.y * 0.5f)));
        Vector2 direction = new Vector2(collider.bounds.center.x, origin.y - 0.0625f);

        int mask = StaticFunction.GameUtils.GetGroundLayerMask();
        RaycastHit2D hit2D = Physics2D.Linecast(origin, direction, mask);

        // When nothing is underfoot, slow horizontal speeds (|x| ≤ 1.5) are doubled and 5 is
        // subtracted from y. Speed (1, 0) in the air becomes (2, -5) and stays (1, 0) on ground;
        // speed (3, 0) in the air becomes (3, -5).
        float xSpeed = speed.x * ((Mathf.Abs(speed.x) <= 1.5f) && (hit2D.collider == null) ? 2f : 1f);
        float ySpeed = speed.y + ((hit2D.collider == null) ? -5f : 0f);

        projectile.SetVelocity(new Vector2(xSpeed, ySpeed));
    }

    #endregion

}
