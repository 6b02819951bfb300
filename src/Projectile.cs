/*
 * A pooled projectile. Init parks it inactive under a repository transform, Setup launches it from
 * a DataForm.Projectile row, and Stop returns it to the repository. Each tick, OnCoUpdate advances
 * elapsed time toward a duration derived from range and speed, or from arc flight time. It turns
 * the eased displacement into a velocity and hands that to an update function chosen by trajectory
 * type. Child TriggerSource components report hits to ProjectileCollideEvent, which applies the
 * penetration rules for ground, units and guardian walls; when the projectile is blocked it may
 * notify the network and stops it a frame later. Stop can first play an explode animation whose
 * length becomes a new duration, and the camera can follow the controllable player's projectile
 * until it stops.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DataForm;
using StaticFunction;
using ExtensionMethods;

[RequireComponent(typeof(UnityEngine.Rigidbody2D))]
public class Projectile : CoUpdater
{
    public Actor _owner;
    public UnityEngine.Rigidbody2D _rigidbody;
    public Collider2D _Collider2D { get; private set; }
    public AttackOperation _attackOP;
    #region private
    /// <summary>
    /// A value of -1 or lower disables camera shake on unit hits.
    /// </summary>
    public int _camShakeIndex = -1;
    private Transform _repository;
    protected TriggerSource[] _triggerSources;
    private BLUtils.EasingFunction _easingFunction;
    private ProjectileUpdater.UpdateFunction _updateFunction;
    private DataForm.Projectile _data;
    private System.Action<Actor> _unitHitCallback;

    private Transform _colTransform;
    /// <summary>
    /// Local offset under the repository, captured in Init. It is added to the owner's weapon
    /// position to get the launch point.
    /// </summary>
    private Vector3 _resourcePos;
    /// <summary>
    /// Scale reapplied when returning to the repository. SetupScale sets it to the owner's scale
    /// for each launch.
    /// </summary>
    private Vector3 _originalScale = Vector3.one;
    private Vector3 _startPoint;
    private Vector2 _startVelocity;
    /// <summary>
    /// Eased displacement from the start at the previous tick. Differencing against it yields
    /// velocity, and SetupProperty resets it to zero per launch.
    /// </summary>
    private Vector2 _lastPos;

    private Animator _anim;
    private BezierCurve _curve;

    /// <summary>
    /// Owner's horizontal spawn direction. It signs the x speed, the rotation angle and the x
    /// scale.
    /// </summary>
    private float _direction = 0;
    private float _elapsedTime;
    /// <summary>
    /// Flight time in seconds. While it is zero or less UpdateProjectile does nothing, so Stop
    /// zeroing it freezes the projectile until a new launch or the explode animation sets it again.
    /// </summary>
    private float _duration = 0;
    private float _angle = 0;
	
    /// <summary>
    /// While true, collision reports are ignored. It is true before the first Setup and again after
    /// the first blocking hit, so a launch is blocked at most once.
    /// </summary>
    private bool _isColliedProjectile = true;
    /// <summary>
    /// Makes the explode animation play at most once per launch, so the Stop that follows it
    /// deactivates the object.
    /// </summary>
    private bool _nextAniPlayed = false;
    /// <summary>
    /// Static, so it is shared by every projectile. It holds the camera lerp speed saved before
    /// following and restored by RestoreCameraTarget.
    /// </summary>
    private static float _cameraLerpSpeedBackup;
    
    /// <summary>
    /// Identifier sent with the network dead message so other clients can match this projectile.
    /// </summary>
    public long _NetUniqueIndex = 0;
    public Vector3 _ResourcePos { get { return _resourcePos; } }
    #endregion

    public float GetDirection()
    {
        return _direction;
    }

    public Vector2 GetVelocity()
    {
        return _rigidbody.velocity;
    }

    public void SetVelocity(Vector2 vel)
    {
        _rigidbody.velocity = vel;
    }

    private float GetProjectileAngle(float directionX)
    {
        return _angle * directionX;
    }

    private float GetProjectileSpeedWithDirection(float directionX)
    {
        return _data.Projectile_Speed * directionX;
    }

    public Vector2 GetStartPoint()
    {
        return _startPoint;
    }

    public BezierCurve GetCurve() 
    {
        return _curve;
    }

    public DataForm.Projectile GetData()
    {
        return _data;
    }

    /// <summary>
    /// Must run before Setup. It caches components, makes the body kinematic with frozen rotation,
    /// gathers trigger sources including inactive children, and parks the object deactivated under
    /// the repository.
    /// </summary>
    public void Init(Actor owner, Transform repository)
    {
        _anim = GetComponent<Animator>();
        _rigidbody = GetComponent<Rigidbody2D>();
        _rigidbody.isKinematic = true;
        _rigidbody.constraints = RigidbodyConstraints2D.FreezeRotation;
        _rigidbody.velocity = Vector2.zero;

        _triggerSources = transform.GetComponentsInChildren<TriggerSource>(true);

        _Transform.parent = repository;
		// Captured after reparenting, so the offset is relative to the repository.
		_resourcePos = _Transform.localPosition;
        _repository = repository;
        gameObject.SetActive(false);
    }

    protected override void OnCoUpdate(float delta)
    {
        UpdateProjectile(delta);
    }

    private void UpdateProjectile(float dt)
    {
        if (!gameObject.activeInHierarchy)
        {
            return;
        }

        // A zero duration means the projectile is not flying: never launched, stopped, or
        // SetupDuration found neither a range nor an arc.
        if (_duration <= 0)
        {
            return;
        }

        _elapsedTime += dt;
        if (_elapsedTime > _duration)
        {
            // Natural expiry: stops without the crash flag but with the owner's next-skill check.
            Stop(false);
        }
        else
        {
            var percent = _elapsedTime / _duration;
            var velocity = LastTweenVelocity(dt, percent);
            // When dt is zero and the eased displacement has not changed, the division gives 0/0 =
            // NaN. Such frames are skipped rather than handed to the updater.
            if (!(float.IsNaN(velocity.x) || float.IsNaN(velocity.y)))
            {
                _updateFunction.Invoke(this, velocity, percent);
            }
        }
    }

    /// <summary>
    /// Total travel is start velocity times duration. The easing function maps percent to the
    /// displacement so far, and the velocity is that change since the last tick divided by dt.
    /// Example: start velocity (10, 0) and duration 2 give 20 units. With linear easing at percent
    /// 0.5 the displacement is 10, so from a previous 9.5 with dt 0.05 the velocity is (10, 0).
    /// </summary>
    private Vector2 LastTweenVelocity(float dt, float percent)
    {
        var distanceX = _startVelocity.x * _duration;
        var distanceY = _startVelocity.y * _duration;
        var distPosX = _easingFunction(0f, distanceX, percent);
        var distPosY = _easingFunction(0f, distanceY, percent);

        var velocityX = (distPosX - _lastPos.x) / dt;
        var velocityY = (distPosY - _lastPos.y) / dt;
        _lastPos = new Vector2(distPosX, distPosY);
        return new Vector2(velocityX, velocityY);
    }

    public void ProjectileCollideEvent(TriggerSource source, Collider2D collider, Actor actor)
    {
        if (_isColliedProjectile)
        {
            return;
        }

        var penentType = _data.Penetration_Type_Idx;

        var isPassedGround = CanPassGround(collider, penentType);
        // Besides deciding penetration, CanPassUnit records the hit, shakes the camera and runs
        // the hit callback for each enemy, even when the projectile goes on through.
        var isPassedUnit = CanPassUnit(actor, collider, penentType, eProjectileCollideType.Enemy);
        var isGuardianWall = CanPassGuardianWall(collider);

        if (!isPassedGround || !isPassedUnit || !isGuardianWall)
        {
            // Set at once so that any further trigger reports before the deferred stop are
            // ignored.
            _isColliedProjectile = true;
            if (IsNetSync(_data))
            {
                SendNetSyncObjectDead(true);
            }
            // The stop is deferred one frame through a coroutine rather than done inside the
            // trigger callback.
            StartCoroutine(OnDeadNextFrame(true));
        }
    }

    bool IsNetSync(DataForm.Projectile data)
    {
        return data.IsSync;
    }
    
    IEnumerator OnDeadNextFrame(bool bCrash)
    {
        yield return null;
        Stop(true, bCrash);
    }
    
    /// <summary>
    /// Clears timing and velocity. If an explode animation applies, the object stays active while
    /// the animation plays. When that animation's duration runs out, UpdateProjectile calls
    /// Stop(false), and since _nextAniPlayed is then true the object is deactivated without a
    /// next-skill check.
    /// </summary>
    public void Stop(bool bCheckNextSkill, bool bCrash = false)
    {
        _elapsedTime = 0;
        _duration = 0;
        _rigidbody.velocity = Vector2.zero;

        if (IsNextAnimation((eProjectilNextAniType)_data.Projectile_Next_Ani, bCrash))
        {
            StartCoroutine(PlayNextProjectileAnimation());
        }
        else
        {
            gameObject.SetActive(false);
            _Transform.parent = _repository;
            RestoreScale();
            if (bCheckNextSkill)
            {
                _owner.CheckReserveNextSkill(eNextCondition.attack, _attackOP._SkillData._ASkill_Idx);
            }
            RestoreCameraTarget();
        }
    }
    
    /// <summary>
    /// Type none never plays the animation, and NextAniByCrash plays it only when the stop came
    /// from a crash. Any other type plays it on any stop, but only once per launch.
    /// </summary>
    private bool IsNextAnimation(eProjectilNextAniType type, bool bCrash)
    {
        var isPlay = !_nextAniPlayed && type != eProjectilNextAniType.none;
        if (type == eProjectilNextAniType.NextAniByCrash && !bCrash)
        {
            return false;
        }
        return isPlay;
    }

    private IEnumerator PlayNextProjectileAnimation()
    {
        _Transform.eulerAngles = Vector3.zero;
        _rigidbody.velocity = Vector2.zero;
        _anim.Play(eAnimatorState.Explode.ToString());
        _nextAniPlayed = true;

        // Waits a frame before reading the state length, so the Animator has entered the Explode
        // state requested by Play.
        yield return null;

        _elapsedTime = 0;
        _duration = _anim.GetCurrentAnimatorStateInfo(0).length;
        // From here on the update function for trajectory type non drives the projectile until the
        // animation length runs out.
        _updateFunction = ProjectileUpdater.GetUpdateFunction(eTrajectoryType.non, false);

        yield return null;
    }

    private void RestoreScale()
    {
        _Transform.localScale = _originalScale;
    }

    /// <summary>
    /// Walls on the owner's team always let the projectile through. Enemy walls decide through
    /// IsPassEnemyProejctile.
    /// </summary>
    private bool CanPassGuardianWall(Collider2D collider)
    {
        if (!GameUtils.IsGuadianWallObject(collider.gameObject))
        {
            return true;
        }

        var wall = collider.gameObject.GetComponent<GuardianWall>();
        if (wall.IsSameTeam(_owner))
        {
            return true;
        }

        return wall.IsPassEnemyProejctile();
    }

    /// <summary>
    /// Ground blocks only when penetration is neither ground nor all and the trajectory is not
    /// ground_follow, which always passes ground.
    /// </summary>
    private bool CanPassGround(Collider2D collider, ePenetrationType penentType)
    {
        if (!GameUtils.IsGroundObject(collider.gameObject))
        {
            return true;
        }

        if (penentType == ePenetrationType.ground
            || penentType == ePenetrationType.all)
        {
            return true;
        }
        return _data.Trajectory_Type_Idx == eTrajectoryType.ground_follow;
    }
    
    private bool CanPassUnit(Actor actor, Collider2D collider,
                             ePenetrationType penetType, eProjectileCollideType collType)
    {
        if (!IsCollideAB(collType, _owner, actor))
        {
            return true;
        }

        CShotAddUnionActor(actor);
        PlayCameraShake();

        if (_unitHitCallback != null)
        {
            _unitHitCallback(actor);
        }

        return penetType == ePenetrationType.unit
            || ePenetrationType.all == penetType;
    }

    public bool IsRandomRangeProjectile()
    {
        return _data == null ? false : _data.Projectile_Area_X != 0 || _data.Projectile_Area_Y != 0;
    }

    private void PlayCameraShake()
    {
        if (_camShakeIndex <= -1)
        {
            return;
        }

        _owner.OnCameraShake(_camShakeIndex);
    }

    /// <summary>
    /// A null actor or a Ghost never counts as hit. Otherwise layers decide: Allie hits the same
    /// layer as the owner, Enemy a different layer, and Both either.
    /// </summary>
    private bool IsCollideAB(eProjectileCollideType collType, Actor me, Actor other)
    {
        if (null == other)
        {
            return false;
        }

        if (other.IsCondition(eUnitCondition.Ghost))
        {
            return false; //고스트는 투사체 맞지 않음.
        }

        var checkLayers = (collType == eProjectileCollideType.Allie &&
                           me.gameObject.layer == other.gameObject.layer) ||
                          (collType == eProjectileCollideType.Enemy &&
                           me.gameObject.layer != other.gameObject.layer) ||
                          (collType == eProjectileCollideType.Both);

        return checkLayers;
    }

    /// <summary>
    /// Gives the union list to each trigger source's attack operation. Sources without one are
    /// skipped.
    /// </summary>
    public void SetupCStop(List<Actor> unions)
    {
        foreach (var src in _triggerSources)
        {
            var attackOP = src.GetAttackOperation();
            if (attackOP == null)
            {
                continue;
            }
            attackOP.SetUnionList(unions);
        }
    }

    public void SetActiveAttackCollider(bool enable)
    {
        foreach (var src in _triggerSources)
        {
            src.SetActiveAttackCollider(enable);
        }
    }

    /// <summary>
    /// Also overwrites _startVelocity, so the eased motion of this shot follows the given velocity
    /// rather than one from data.
    /// </summary>
    public void SetupCShotPos(Vector3 adjustPosition, Vector3 angle, Vector2 velocity)
    {
        _Transform.position = adjustPosition;
        _Transform.localEulerAngles = angle;
        _rigidbody.velocity = velocity;
        _startVelocity = velocity;

    }
    /// <summary>
    /// Mirrors the projectile horizontally by negating only the x scale.
    /// </summary>
    public void FlipCShot()
    {
        _Transform.localScale = new Vector3(_Transform.localScale.x * -1, _Transform.localScale.y, _Transform.localScale.z);
    }


    public void CShotAddUnionActor(Actor actor)
    {
        _attackOP.AddUnitToUnion(actor);
    }

    /// <summary>
    /// The curve runs from the given projectile's owner position to the target's body socket. With
    /// a null target the previous curve is kept.
    /// </summary>
    public void SetTraceTargetCurve(Projectile projectile, Actor target, Vector3[] curvePoint)
    {
        if (null == target)
        {
            return;
        }

        _curve = new BezierCurve(curvePoint, projectile._owner._Position, target.GetSocketTransBody());
    }
    
    /// <summary>
    /// Acts only when data enables camera follow and the owner is the controllable player. The
    /// camera lerp speed becomes |start x velocity|, and the previous speed is kept in the static
    /// backup.
    /// </summary>
    public void SetupCameraTarget(GameObject go)
    {
        if (!IsCameraFollow())
        {
            return;
        }

        if (_owner.AmIControllablePlayer())
        {
            _cameraLerpSpeedBackup = SingletonScene<CameraDirecter>.Instance._LerpSpeed;
            SingletonScene<CameraDirecter>.Instance.SetCameraTarget(
                go, Mathf.Abs(_startVelocity.x), eSpecialCamType.Non);
        }
    }

    /// <summary>
    /// Returns the camera to the controllable player with the saved lerp speed, then clears the
    /// saved value.
    /// </summary>
    public void RestoreCameraTarget()
    {
        if (!IsCameraFollow())
        {
            return;
        }

        if (_owner == null || !_owner.AmIControllablePlayer())
        {
            return;
        }

        var player = SingletonScene<UnitManager>.Instance.GetControllablePlayer();
        if (player == null)
        {
            return;
        }

        SingletonScene<CameraDirecter>.Instance.SetCameraTarget(player.gameObject,
                _cameraLerpSpeedBackup, eSpecialCamType.Non);
        _cameraLerpSpeedBackup = 0;
    }

    private bool IsCameraFollow()
    {
        return (GetData() != null && GetData().Camera_Follow == 1);
    }

    /// <summary>
    /// Entry point for a stop reported over the network. It skips the next-skill check and sends no
    /// dead message of its own.
    /// </summary>
    public void NetDeadSync(bool bCrash)
    {
        Stop(false, bCrash);
    }

    void SendNetSyncObjectDead(bool bCrash)
    {
        SingletonScene<ProjectileManager>.Instance._NetDeadAction(_owner, _NetUniqueIndex, bCrash);
    }

    private void LogForDebug(BezierCurve curve)
    {
        var startPoint = ProjectileUpdater.GetCurveWorldPoint(_startPoint, curve.GetPoint(0f));
        var middlePoint = ProjectileUpdater.GetCurveWorldPoint(_startPoint, curve.GetPoint(0.5f));
        var endPoint = ProjectileUpdater.GetCurveWorldPoint(_startPoint, curve.GetPoint(1f));
        var startVelocity = ProjectileUpdater.GetCurveVelocity(_startPoint, curve.GetVelocity(0f));
        var middleVelocity = ProjectileUpdater.GetCurveVelocity(_startPoint, curve.GetVelocity(0.5f));
        var endVelocity = ProjectileUpdater.GetCurveVelocity(_startPoint, curve.GetVelocity(1f));
    }
    
    #region Setup
    /// <summary>
    /// Order matters. SetupProperty must run first because the later steps read _data and _owner.
    /// SetupColliderSources sets _colTransform, which SetupResource uses to aim target
    /// trajectories. SetupCameraTarget needs the start velocity computed in SetupResource.
    /// </summary>
    public void Setup(GameObject go, Actor owner, DataForm.Projectile data, 
                      AttackOperation attackOP, System.Action<Actor> callBack)
    {
        gameObject.SetActive(true);

        SetupProperty(owner, data, attackOP, callBack);
        SetupAttackLayer(owner, _data.Trajectory_Type_Idx);
        SetupColliderSources(owner);
        SetupAttackOperation();
        SetupRigidbody(_data.Trajectory_Type_Idx);
        SetupResource();

        _Collider2D = GetComponent<Collider2D>();
        SetupCameraTarget(go);
    }

    private void SetupProperty(Actor owner, DataForm.Projectile data, AttackOperation attackOP,
                               System.Action<Actor> callBack)
    {
        _owner = owner;
        _data = data;
        _attackOP = attackOP;
        _unitHitCallback = callBack;
        // Re-enables collision handling for this launch.
        _isColliedProjectile = false;
        _angle = data.Angle_Val;
        _lastPos = Vector2.zero;
        _elapsedTime = 0;
        _nextAniPlayed = false;
        _duration = 0;
        _updateFunction = ProjectileUpdater.GetUpdateFunction(_data.Trajectory_Type_Idx, true);
        // Easing curve used by LastTweenVelocity to shape displacement over the flight.
        _easingFunction = BLUtils.GetEasingFunction(_data.Accelerando_Type);
    }

    /// <summary>
    /// Moves the whole hierarchy to the owner's attack layer. For ground_follow, the platform-check
    /// child is then set to layer 10.
    /// </summary>
    private void SetupAttackLayer(Actor owner, eTrajectoryType type)
    {
        var layerChange = owner.GetLayerAttack();
        gameObject.ChangeLayersRecursively(layerChange);

        if (type == eTrajectoryType.ground_follow)
        {
            var platformTrans = gameObject.FindChildRecursively(ConstValues.ObjectName._namePlatformCheckCollider);
            if (platformTrans != null)
            {
                platformTrans.gameObject.layer = 10;
            }
        }
    }

    private void SetupColliderSources(Actor owner)
    {
        if (_triggerSources == null || _triggerSources.Length == 0)
        {
            return;
        }

        for (int i = 0; i < _triggerSources.Length; ++i)
        {
            _triggerSources[i].Init(owner,
                                    new TriggerSource.CollideEventDelegate(ProjectileCollideEvent));
        }

        // The first trigger source's transform is the aiming origin used by SetupTargetTypeAngle.
        _colTransform = _triggerSources[0].transform;
    }
    
    /// <summary>
    /// Collisions with objects on layer 11 or 15 are turned off for that collider pair through
    /// Physics2D.IgnoreCollision, so later contacts between them are skipped.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D other) 
    {
        var isCollideLayer =
        other.collider.gameObject.layer == 11 ||
        other.collider.gameObject.layer == 15;
        
        if(isCollideLayer)
            Physics2D.IgnoreCollision(_Collider2D, other.collider);
    }

    private void SetupAttackOperation()
    {
        if (_attackOP == null)
        {
            return;
        }

        _attackOP._ProjectileAttackFlag = true;
        // Copies the owner's last-attack state before the trigger sources are bound to this attack
        // operation.
        _attackOP._IgnoreLastAttack = _owner.IsLastAttack();
        _attackOP.SetupTriggerSource(ref _triggerSources, false, false);
    }

    private void SetupResource()
    {

        var directionX = _owner._SpawnDirectionX;
        SetupStartPosition(_data.Trajectory_Type_Idx, directionX);
        SetupDirectionAndRotation(directionX);
        SetupParticleRotation(directionX);
        SetupScale();
        SetupAnimator();
        SetupFlip(GetDirection());
        SetupProjectileLayer();
    }

    /// <summary>
    /// Start = weapon position + resource offset + data start offset with x signed by direction +
    /// optional random spread. Landing types drop y to the owner's bottom socket, and
    /// landing_near_target also snaps x to the nearest enemy in range. Example: direction -1 with
    /// Start_Point_X 2 and no spread puts the shot 2 units left of the offset weapon position.
    /// </summary>
    private void SetupStartPosition (eTrajectoryType trojectoryType, float directionX)
    {
        var randomX = 0f;
        var randomY = 0f;

        if (IsRandomRangeProjectile())
        {
            randomX = _owner.CalcRandomPosition(_data.Projectile_Area_X, false) * directionX;
            randomY = _owner.CalcRandomPosition(_data.Projectile_Area_Y, false);
        }

        float itemX = _data.Projectile_Start_Point_X;
        float itemY = _data.Projectile_Start_Point_Y;

        Vector3 horizontalPos = _owner.GetWeaponPos() + _resourcePos;
        if (trojectoryType == eTrajectoryType.landing_pos)
        {
            horizontalPos = CalcBasePos(horizontalPos);
        }
        else if (trojectoryType == eTrajectoryType.landing_near_target)
        {
            horizontalPos = CalcBasePos(horizontalPos);
            
            Unit target = SearchNearTarget(_owner as Unit, _owner.GetReverseTeamType(), _data.Projectile_Range_Val, _data.Projectile_Range_Val_Y);
            if (null != target)
            {
                horizontalPos = new Vector3(target._Position.x, horizontalPos.y, horizontalPos.z);
                itemX = 0; //땅에착탄시 위치 보정 없음.
            }

        }

        _Position = horizontalPos + new Vector3(itemX * directionX + randomX, itemY + randomY);
        _startPoint = _Position;
    }

    private Unit SearchNearTarget(Unit owner, eTeamType team, float rangeX, float rangeY, bool front=true)
    {
        return GameUtils.SearchTargetNear(owner, team, rangeX, rangeY, front);
    }

    /// <summary>
    /// The z rotation mirrors the data angle by direction. For target trajectories,
    /// SetupTargetTypeAngle may replace _angle before the velocity is built. x speed is signed by
    /// direction, y is not. Example: angle 30, speed 10, direction -1 gives roughly (-8.66, 5).
    /// </summary>
    private void SetupDirectionAndRotation(float directionX)
    {
        _direction = directionX;
        _Transform.eulerAngles = new Vector3(0f, 0f, GetProjectileAngle(directionX));

        SetupTargetTypeAngle(_data.Trajectory_Type_Idx);

        var velocity = Quaternion.AngleAxis(_angle, Vector3.forward) *
                                            Vector3.right;
        _startVelocity = new Vector2(velocity.x * GetProjectileSpeedWithDirection(directionX),
                                     velocity.y * _data.Projectile_Speed);
        _rigidbody.velocity = _startVelocity;
        _Rotation = Quaternion.AngleAxis(_angle * directionX, Vector3.forward);
        SetupDuration();
    }

    /// <summary>
    /// Range over speed when both are usable. Otherwise, for an arc, the time to rise and fall back
    /// is 2·vy/(g·gravityScale). Example: vy 5, gravity -9.81, scale 1 gives about -1.02, stored as
    /// 1.02 seconds. Any other case yields 0, so the projectile neither moves through
    /// UpdateProjectile nor expires by time.
    /// </summary>
    private void SetupDuration()
    {
        var duration = 0f;
        if (_data.Projectile_Range_Val != 0 && _data.Projectile_Speed > 0)
        {
            duration = _data.Projectile_Range_Val / _data.Projectile_Speed;
        }
        else if (_data.Trajectory_Type_Idx == eTrajectoryType.arc)
        {
            var actualVelY = _startVelocity.y;
            duration = actualVelY / (Physics2D.gravity.y * _rigidbody.gravityScale) * 2f;
        }

        _duration = Mathf.Abs(duration);
    }

    /// <summary>
    /// Uses |vx| so the angle stays within -90 to 90 degrees, then mirrors it by _direction,
    /// matching the launch rotation.
    /// </summary>
    public void LookAtWithVelocity()
    {
        var velocity = _rigidbody.velocity.normalized;
        var angle = Mathf.Atan2(velocity.y, Mathf.Abs(velocity.x)) * Mathf.Rad2Deg;
        _angle = angle;
        _Rotation = Quaternion.AngleAxis(_angle * _direction, Vector3.forward);
    }

    /// <summary>
    /// Aims at the nearest enemy's body socket, clamped to ±Angle_Limit. Example: an enemy 4 right
    /// and 4 up gives 45 degrees, cut to 30 with a limit of 30. With no enemy found, Angle_Val is
    /// kept.
    /// </summary>
    private void SetupTargetTypeAngle(eTrajectoryType type)
    {
        if (type != eTrajectoryType.target)
        {
            return;
        }

        var angle = _data.Angle_Val;

        Unit enemy = SearchNearTarget(_owner as Unit, _owner.GetReverseTeamType(), _data.Projectile_Range_Val, _data.Projectile_Range_Val_Y);
        if (enemy != null)
        {
            var directionToEnemy = enemy.GetSocketTransBody().position - _colTransform.position;
            angle = Mathf.Atan2(directionToEnemy.y, Mathf.Abs(directionToEnemy.x)) * Mathf.Rad2Deg;
            var limit = _data.Angle_Limit;
            if (Mathf.Abs(angle) > limit)
            {
                angle = limit * Mathf.Sign(angle);
            }
        }

        _angle = angle;
    }

    private void SetupParticleRotation(float directionX)
    {

    }

    /// <summary>
    /// Only ground_follow and arc become dynamic with continuous collision detection. Other types
    /// keep the kinematic body set in Init.
    /// </summary>
    private void SetupRigidbody(eTrajectoryType type)
    {
        switch (type)
        {
            case eTrajectoryType.ground_follow:
            case eTrajectoryType.arc:
                _rigidbody.isKinematic = false;
                _rigidbody.collisionDetectionMode = UnityEngine.CollisionDetectionMode2D.Continuous;
                break;
        }
    }

    private void SetupScale()
    {
        // Because _originalScale copies the owner's scale, RestoreScale restores the owner's scale
        // and not the prefab's.
        _originalScale = _owner.transform.localScale;
        _Transform.localScale = null != _owner ? _owner.transform.localScale : Vector3.one;
    }

    private void SetupAnimator()
    {
        if (null == _anim)
        {
            return;
        }

        _anim.Play(eAnimatorState.Play.ToString());
    }

    /// <summary>
    /// A direction of -1 mirrors the projectile by negating its x scale.
    /// </summary>
    private void SetupFlip(float direction)
    {
        _Transform.localScale = new Vector3(_Transform.localScale.x * direction, _Transform.localScale.y, _Transform.localScale.z);
    }

    private void SetupProjectileLayer()
    {
        // Forces a fixed depth of -30 on z.
        _Position = new Vector3(_Position.x, _Position.y, -30f);

        if (_data.Trajectory_Type_Idx == eTrajectoryType.ground_follow)
        {
            // Ground-following projectiles use the owner's through layer instead of the attack
            // layer set earlier.
            gameObject.layer = _owner.GetLayerThrough();
        }
    }

    /// <summary>
    /// Keeps x and z and takes y from the owner's bottom socket, which puts landing shots at foot
    /// level.
    /// </summary>
    private Vector3 CalcBasePos(Vector3 pos)
    {
        Vector3 basePos = new Vector3(pos.x, _owner.GetSocketTransBottom().position.y, pos.z);
        return basePos;
    }

    #endregion
}
