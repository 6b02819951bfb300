/*
 * Spawns and tracks the projectiles of one owning actor. SpawnProjectile takes a pooled object by
 * resource name and runs its Setup. If the data asks for several shots without an animation
 * trigger, it also queues a ProjectileContinueShot, which OnCoUpdate counts down and fires from
 * until its count reaches zero. A resource index cycles through numbered variants across
 * successive shots. For networked play, a dictionary maps network indices to live projectiles;
 * ProjectileManager's sync action fills it and death messages drain it.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Events;
using System;

/// <summary>
/// Projectile spawner / controller.
/// Owned by Unit entity.
/// </summary>
public class Projectilor : CoUpdater
{
    public Actor _owner;
    /// <summary>
    /// Read by CreateProjectile only for trace shots and never cleared there, so it also applies to
    /// later trace spawns until it is replaced.
    /// </summary>
    Actor _traceTarget;

    public Projectile _lastShot;
    /// <summary>
    /// Variant index for the next direct spawn, shared across all projectile data this unit fires.
    /// </summary>
    int _cshotResIndex = 0;
    List<ProjectileContinueShot> _listCShot = new List<ProjectileContinueShot>();

    /// <summary>
    /// Keyed by the network unique index assigned in ProjectileManager's sync handler.
    /// </summary>
    Dictionary<long, Projectile> _netSyncDic = new Dictionary<long, Projectile>();

    public Projectilor()
    {

    }

    public void Init(Actor owner)
    {
        _owner = owner;
        ResetContinueShot();
        InitNetSync();
    }

    // set temprorarily on next spawn
    public void ReserveTraceTarget(Actor target)
    {
        _traceTarget = target;
    }

    Vector3[] GetCurveVector()
    {
        return GetDefaultCurveVector();
    }

    Vector3[] GetDefaultCurveVector()
    {
        // Default trace control points, 1, 2 and 3 units straight up from the start point; a new
        // array is built on every call.
        return new Vector3[]
        {
            new Vector3( 0f, 1, 0 ),
            new Vector3( 0, 2, 0 ),
            new Vector3( 0, 3, 0)
        };
    }

    protected override void OnCoUpdate(float delta)
    {
        UpdateContinueShot(delta);
    }

    void UpdateContinueShot(float dt)
    {
        // Iterates backward so RemoveAt on a finished entry does not skip the entry after it.
        for (int i = _listCShot.Count - 1; i >= 0; i--)
        {
            ProjectileContinueShot cshot = _listCShot[i];
            if (cshot._cShotCount <= 0)
            {
                _listCShot.RemoveAt(i);
                continue;
            }

            cshot._cShotDelay -= dt;
            // Each entry fires at most one shot per frame, after which SpawnProjectileContinue
            // resets the delay from Projectile_Delay.
            if (cshot._cShotDelay < 0)
            {
                SpawnProjectileContinue(cshot, cshot.GetData());
            }
        }
    }

    public GameObject SpawnProjectile(DataForm.Projectile pData, AttackOperation attackOP, System.Action<Actor> callBack )
    {
        Projectile projectile = CreateProjectile(_cshotResIndex, pData, attackOP, callBack);
		_cshotResIndex++;
		// The index advances even when the spawn fails, and resets to 0 once it passes
		// Projectile_Resource_Count.
		if (_cshotResIndex > pData.Projectile_Resource_Count)
		{
			_cshotResIndex = 0;
		}
		// A failed spawn returns before any continue shot is queued or the network sync action
		// runs.
		if (projectile == null)
		{
			return null;
		}

		ContinueShotCheck(projectile, pData, attackOP, callBack);

        ProjectileManager.Instance._NetSyncCreateAction(_owner, pData, projectile);

        return projectile.gameObject;
    }

    string CheckResourceName(DataForm.Projectile pData, int index)
    {
        // A count of zero or less uses the plain name; otherwise index 0 maps to suffix 01 and
        // index 1 to 02, matching the pool names built by ProjectileManager.
        return (0 >= pData.Projectile_Resource_Count) ? pData.Projectile_Resource :
                             string.Format("{0}{1:d2}",
                             pData.Projectile_Resource, (index+1));
    }

    void ContinueShotCheck(Projectile shot, DataForm.Projectile pData, AttackOperation continueShotDamage, Action<Actor> callback)
    {
        // Only shots not driven by animation triggers are repeated here, and a max count of 1
        // queues nothing.
        if (pData.Projectile_Use_Animation_Trigger == 0)
        {
            if (pData.Projectile_Max_Cnt > 1)
            {
                // Queued shots start from variant index 1, or from 0 when the data has no numbered
                // variants.
                int resIndex = (pData.Projectile_Resource_Count <= 0) ? 0 : 1;
                ProjectileContinueShot cshot = new ProjectileContinueShot(shot, continueShotDamage, callback, pData.Projectile_Delay, pData.Projectile_Max_Cnt, resIndex);
                // Records where this shot left from, so later shots can be placed relative to it.
                cshot._lastShotPos = shot._Transform.position;
                _listCShot.Add(cshot);
            }
        }
    }

    Projectile CreateProjectile(int index, DataForm.Projectile pData, AttackOperation attackOP, System.Action<Actor> callBack)
    {
		// An index of 0 marks data with no projectile, so nothing is taken from the pool.
		if (pData.Projectile_Idx == 0) return null;

        string resName = CheckResourceName(pData, index);
        return CreateProjectile(resName, pData, attackOP, callBack);
    }

    Projectile CreateProjectile(string resName, DataForm.Projectile pData, AttackOperation attackOP, System.Action<Actor> callBack)
    {
        GameObject go = ProjectileManager.Instance.GetProjectile(resName);
        if (null == go)
        {
            return null;
        }

        Projectile proj = go.GetComponent<Projectile>();
        // Setup runs before trace handling, so the curve is attached to an already initialized
        // projectile.
        proj.Setup(go, _owner, pData, attackOP, callBack);

        eTrajectoryType trajectory = pData.Trajectory_Type_Idx;
        switch (trajectory)
        {
            case eTrajectoryType.trace:
                {
                    proj.SetTraceTargetCurve(proj, _traceTarget, GetCurveVector());
                }
                break;
        }

        // Updated on every successful spawn, direct or continued.
        _lastShot = proj;
        return proj;
    }

    void SpawnProjectileContinue(ProjectileContinueShot cshot, DataForm.Projectile pData)
    {
        Projectile projectile = CreateProjectile(cshot._resourceIndex, pData, cshot._attackOP, cshot._cshotCallback );
		cshot._resourceIndex++;
		if (cshot._resourceIndex > pData.Projectile_Resource_Count)
		{
			cshot._resourceIndex = 0;
		}
		// A failed continued spawn still uses up a shot and restarts the delay, so the queue entry
		// drains either way.
		if (projectile == null)
		{
			cshot._cShotCount -= 1;
			cshot._cShotDelay = cshot.GetData().Projectile_Delay;
			return;
		}

		projectile.SetupCStop(cshot._unionColliedUnits);

        ContinueshotPositionAdjust(projectile, cshot);
        cshot._lastShot = projectile;
        cshot._cShotCount -= 1;
        cshot._cShotDelay = cshot.GetData().Projectile_Delay;
    }

    public void ResetContinueShot()
    {
        _listCShot.Clear();
        _cshotResIndex = 0;
    }

    void ContinueshotPositionAdjust(Projectile projectile, ProjectileContinueShot cshot)
    {
        DataForm.Projectile pData = projectile.GetData();

        // Random-range projectiles keep their own placement. All others take the first shot's
        // position, the previous shot's rotation and the queued velocity.
        if (!projectile.IsRandomRangeProjectile())
        {
            projectile.SetupCShotPos(cshot._lastShotPos, cshot._lastShot._Transform.localEulerAngles, cshot._velocity);
        }

        // landing_pos shots are then snapped onto the ground near the first shot's position.
        if (pData.Trajectory_Type_Idx == eTrajectoryType.landing_pos)
        {
            float px = cshot._lastShotPos.x;
            float py = cshot._lastShotPos.y;

            float range = pData.Projectile_Range_Val;
            float offset = 0.5f;

            var origin = new Vector2(px, py + offset);

            // First probe: a ray from 0.5 above the start point, pointing upward and toward the
            // facing side (mirrored when range is negative), up to |range| long. A hit leaves the
            // shot at the start point.
            var dir = new Vector2(cshot._direction * Mathf.Sign(range), 1f);
            var size = Mathf.Abs(range);

            int mask = StaticFunction.GameUtils.GetGroundLayerMask();
            var hit2D = Physics2D.Raycast(origin, dir, size, mask);
            if (hit2D.collider == null)
            {
                // With no hit, a second ray drops from range ahead and |range| up; start (10, 2),
                // range 3 and direction 1 cast downward from (13, 5) over 1280 units.
                origin = new Vector2(px + range * cshot._direction, py + Mathf.Abs(range));
                dir = Vector2.down;
                size = 128f * 10f;

                hit2D = Physics2D.Raycast(origin, dir, size, mask);

                if (hit2D.collider == null)
                {
                    // If neither ray finds ground, y becomes 0 and x stays at the start x.
                    py = 0;
                }
                else
                {
                    px = hit2D.point.x;
                    py = hit2D.point.y;
                }
            }

            if (projectile.GetDirection() != cshot._direction)
            {
                projectile.FlipCShot();
            }

            projectile.transform.position = new Vector3(px, py);
        }
    }

    void InitNetSync()
    {
        _netSyncDic.Clear();
    }

    public void AddNetSync(Projectile projectile)
    {
        long key = projectile._NetUniqueIndex;
        // Dictionary.Add throws on a duplicate index; inside ProjectileManager's sync handler that
        // exception is caught.
        _netSyncDic.Add(key, projectile);
    }

    public void SetNetSyncDead(long index, bool nextAni)
    {
        Projectile projectile = null;
        _netSyncDic.TryGetValue(index, out projectile);

        if (projectile != null)
        {
            projectile.NetDeadSync(nextAni);
            _netSyncDic.Remove(index);
        }
        else
        {
            PVP.NetworkPlayer networkPlayer = _owner.GetComponent<PVP.NetworkPlayer>();
            networkPlayer.SetUniqueProjectTileIdx(index);
        }
    }

    public void SetNetSyncProjecTileCreate(long index)
    {

    }
}
