/*
 * Drives a unit's 2D movement each frame through an owner interface that holds the actual
 * velocity, state and collider. SetupPhysics picks the per-frame update by role. Most roles get
 * gravity with ground, platform, friction, air-block and fall checks, while the suicide role gets
 * a gravityless update with a wall callback. UpdatePhysics runs the chosen update while not
 * paused. Ground and wall detection cast lines from a 3 by 3 grid of check points that
 * InitCheckPoints builds once from a BoxCollider2D, and SetupGround turns landing or leaving
 * ground into owner calls only when that state changes.
 */
using System;
using UnityEngine;
using StaticFunction;

public class UnitPhysics
{
    #region Variables
    

    /// <summary>
    /// False only between Pause and the next Resume or Reset; while false, UpdatePhysics zeroes
    /// velocity instead of stepping.
    /// </summary>
    private bool _isRunning;
    private bool _isOnPlatform;
    private bool _isGround;
    private bool _testMode = false;
    private GameObject _lastPlatform = default(GameObject);
    /// <summary>
    /// Set to -5 for default roles and 0 for the suicide role, and only read back through
    /// GetFallAdjust.
    /// </summary>
    private float _fallAmount = 0.0f;
    /// <summary>
    /// Stored by SetVelocityReserved and applied once by Resume; Reset clears it.
    /// </summary>
    private Vector2 _velocityReserved = Vector2.zero;

    enum EnumCheckDir
    {
        none = -1,
        down = 0,
        left,
        right,
        max,
    }

    enum EnumCheckPoint
    {
        none = -1,
        bottomLeft,
        bottomMiddle,
        bottomRight,
        middleLeft,
        center,
        middleRight,
        topLeft,
        topMiddle,
        topRight,
        max,
    }

    /// <summary>
    /// Check point ids per direction, indexed by EnumCheckDir: down uses the two bottom corners,
    /// left the left column from bottom to top, and right the right column.
    /// </summary>
    private static EnumCheckPoint[][] _CheckPointArray = new EnumCheckPoint[(int)EnumCheckDir.max][]
    {
        new EnumCheckPoint[] { EnumCheckPoint.bottomLeft, EnumCheckPoint.bottomRight},
        new EnumCheckPoint[] { EnumCheckPoint.bottomLeft, EnumCheckPoint.middleLeft, EnumCheckPoint.topLeft},
        new EnumCheckPoint[] { EnumCheckPoint.bottomRight, EnumCheckPoint.middleRight, EnumCheckPoint.topRight},
    };

    private float _GroundCheckDistance { get { return ConstValues.Game.Physics._unitGroundCheckDistance; } }

    private System.Action<float> _update;
    /// <summary>
    /// Runs at the end of each gravity step with the facing direction. It starts as a no-op, and
    /// SetupPhysics replaces it with GuardianWallCheck for every role.
    /// </summary>
    private System.Action<Vector2> _stageModeAdditive = (v) => { };
    /// <summary>
    /// Layer name cached once for LayerMask.GetMask.
    /// </summary>
    private static string _guardianWallString = eLayerType.GuardianWall.ToString();

    IUnitPhysics _Owner { get; set; }

    /// <summary > 충돌 체크 포인트 정보 collider와 연동됨.  </summary >   
    public Transform[] _ColCheckPoints { get; set; }

    ///<summary>유닛이 땅으로 떨어지지 않도록 지면 체크 처리를 잠근다</summary>
    public bool _LockCheckGround { get; set; }
    #endregion

    #region private
    ///<summary>정보에 맞는 체크 포인트를 가져온다</summary>
    Transform GetCheckPointTrans(EnumCheckPoint checkDir)
    {
        // Indexes straight into the grid, so InitCheckPoints must have run first.
        return _ColCheckPoints[(int)checkDir];
    }

    ///<summary>코디네이터의 ColliderBox 정보에 맞춰서 Collider의 체크 object을 생성한다</summary>
    public void InitCheckPoints(Transform transform, BoxCollider2D collider2d)
    {
        // Builds the grid only once per instance, so later calls keep the first collider's layout
        // even if the collider changes.
        if (null != _ColCheckPoints)
            return;

        GameObject physicsCheck = null;

        string physicsCheckName = ConstValues.ObjectName._nameCollisionCheck;
        var physicsCheckTrans = transform.Find(physicsCheckName);

        if (physicsCheckTrans == null)
        {
            physicsCheck = new GameObject(physicsCheckName);
        }
        else
        {
            physicsCheck = physicsCheckTrans.gameObject;
        }
        physicsCheck.transform.parent = transform;
        physicsCheck.transform.localPosition = Vector3.zero;

        // Nine points in enum order: i % 3 picks the column (left edge, centre or right edge
        // around offset.x), and i / 3 picks the row.
        _ColCheckPoints = new Transform[(int)EnumCheckPoint.max];

        // X is half the width, so the side points sit on the collider's left and right edges.
        float x = collider2d.size.x * 0.5f;
        float y = collider2d.size.y * 0.5f;
        float posX = 0f;
        float posY = collider2d.offset.y - y;

        for (int i = 0; i < _ColCheckPoints.Length; i++)
        {
            if (i % 3 == 0)
                posX = collider2d.offset.x - x;
            else if (i % 3 == 1)
                posX = collider2d.offset.x;
            else if (i % 3 == 2)
                posX = collider2d.offset.x + x;

            // The row height replaces the posY set above and ignores offset.y, so rows sit at 0,
            // half height and full height in local space. A collider of size (2, 4) and offset (0,
            // 2) gives columns at -1, 0, 1 and rows at 0, 2, 4.
            posY = y * (i / 3);

            GameObject colObj = new GameObject(string.Format("collision{0}", i));
            colObj.transform.parent = physicsCheck.transform;
            colObj.transform.localPosition = Vector3.zero;
            colObj.transform.localPosition = new Vector2(posX, posY);
            _ColCheckPoints[i] = colObj.transform;
        }
    }

    ///<summary>지면에 충돌 된 정보를 리턴</summary>
    ///<returns>충돌 된 collider의 정보</returns>
    private Collider2D CheckGroundCollision(Vector2 checkDirection, int layerMask)
    {
        // Upward checks report nothing, and any other non-axis direction leaves both corners at
        // the centre point.
        if (checkDirection == Vector2.up)
            return null;

        var pointA = GetCheckPointTrans(EnumCheckPoint.center);
        var pointB = GetCheckPointTrans(EnumCheckPoint.center);

        if (checkDirection == Vector2.down)
        {
            pointA = GetCheckPointTrans(EnumCheckPoint.bottomLeft);
            pointB = GetCheckPointTrans(EnumCheckPoint.bottomRight);
        }
        else if (checkDirection == Vector2.left)
        {
            pointA = GetCheckPointTrans(EnumCheckPoint.bottomLeft);
            pointB = GetCheckPointTrans(EnumCheckPoint.topLeft);
        }
        else if (checkDirection == Vector2.right)
        {
            pointA = GetCheckPointTrans(EnumCheckPoint.bottomRight);
            pointB = GetCheckPointTrans(EnumCheckPoint.topRight);
        }

        // 체크시 포인트간 비교이기 때문에 _groundCheckDistance를 더하여준다
        Vector3 checkPointA = pointA.position;
        var distance = _GroundCheckDistance;
        Vector3 checkpointDistance = new Vector3(distance * checkDirection.x, distance * checkDirection.y);
        // Only the second corner is pushed out. For down, the area spans from the bottom-left
        // point to a point the check distance below the bottom-right point, a strip under the
        // feet.
        Vector3 checkPointB = pointB.position + checkpointDistance;
        Collider2D col = Physics2D.OverlapArea(checkPointA, checkPointB, layerMask);
        return col;
    }
    
    [Annotation("수정", "위치 기준에 대해서 체크 방식을 line으로 조작함(2020/03/24)")]
    private RaycastHit2D CheckRayGroundCollision(Vector2 checkDirection, int layerMask, float addDiatacneX = 0f)
    {
        // Starts from a default hit whose collider is null, so unsupported directions and misses
        // both return a hit with no collider.
        var resHit = _raycast;

        EnumCheckDir checkDir = EnumCheckDir.none;
        if (checkDirection == Vector2.down)
            checkDir = EnumCheckDir.down;
        else if (checkDirection == Vector2.left)
            checkDir = EnumCheckDir.left;
        else if (checkDirection == Vector2.right)
            checkDir = EnumCheckDir.right;

        if (checkDir == EnumCheckDir.none)
            return resHit;

        // addDiatacneX lengthens only the horizontal reach; for down the direction's x is 0, so it
        // has no effect.
        var distX = _GroundCheckDistance + addDiatacneX;
        var distY = _GroundCheckDistance;

        var pointIDArray = _CheckPointArray[(int)checkDir];
        for (int i = 0; i < pointIDArray.Length; ++i)
        {
            var pointTrans = _ColCheckPoints[(int)pointIDArray[i]];

            float vecX = pointTrans.position.x + checkDirection.x * distX;
            float vecY = pointTrans.position.y + checkDirection.y * distY;

            Vector2 targetVec = new Vector2(vecX, vecY);

            // Casts from each point in turn toward the same point moved by the check distance; the
            // first hit wins and later points are skipped. For down with a distance of 0.1, the
            // lines run from each bottom corner to 0.1 below it.
            resHit = Physics2D.Linecast(pointTrans.position, targetVec, layerMask);

            if (null != resHit.collider)
                break;
        }

        return resHit;
    }

    private RaycastHit2D _raycast = new RaycastHit2D();
    #endregion

    #region Callbacks
    public UnitPhysics()
    {
        _stageModeAdditive = (v) => { };
    }

    public void Init(IUnitPhysics owner, bool effectTest = false)
    {
        _Owner = owner;
        _testMode = effectTest;
    }

    public void SetupPhysics(eUnitRole role)
    {
        // Reset runs first, so role setup starts from a running, airborne, unlocked state.
        Reset();

        switch (role)
        {
            case eUnitRole.suicide:
                {
                    SetupRoleSuiside();
                } break;
            default:
                {
                    SetupRoleDefault();
                } break;
        }
        // Assigned for every role, though only UpdateGravity invokes it.
        SetupGuardianWallCheck();
    }

    private void SetupRoleSuiside()
    {
        // The suicide role has no gravity step; its wall contact comes through the CheckWallCol
        // callback, which reserves a normal attack.
        _update = Physics_NoGravity;
        _fallAmount = 0f;
        _isOnPlatform = false;
        SetupGround(false);
        _Owner.SetColliderActive(false);
        _Owner.SetTrigger(true);
        CheckWallCol.Create(_Owner.GetGameObject(), OnColliedWall);
    }

    private void SetupRoleDefault()
    {
        _update = UpdateGravity;
        _fallAmount = -5f;
    }

    public bool IsGround()
    {
        return _isGround;
    }

    ///<summary>땅에 닿았는지 체크하낟</summary>
    public void SetupGround(bool ground)
    {
        // While locked, the ground state and all its side effects stay frozen.
        if (true == _LockCheckGround)
            return;

        // Side effects fire only on transitions, so repeated calls with the same value do not
        // reapply layers, shadow or collider state.
        if (_isGround == ground)
            return;

        _isGround = ground;

        if(ground)
        {
            _Owner.SetupColliderLayer(_Owner.GetUnitColliderThroughType());

            // Only zero or downward vertical speed is cleared on landing, so an upward velocity
            // already set is kept.
            if (GetVelocity().y <= 0f)
                SetVelocityYOff();
        }else
        {
            _Owner.SetupCollideLayerToJump();
        }

        _Owner.SetShadowActive(ground);
        _Owner.SetColliderActive(ground);

        // For a disturbing owner, landing also stops all its colliders.
        if (_Owner.AmIDisturb())
        {
            if (ground)
                _Owner.StopColliderAll(true);
        }
    }

    public void SetupGuardianWallCheck()
    {
        _stageModeAdditive = GuardianWallCheck;
    }

    private void GuardianWallCheck(Vector2 dir)
    {
        var guardianLayer = LayerMask.GetMask(_guardianWallString);
        var guardianWall = CheckRayGroundCollision(dir, guardianLayer, 0f).collider;
        if (null != guardianWall)
        {
            var gwall = guardianWall.GetComponent<GuardianWall>();
            // Blocks horizontal motion only against guardian walls of another team; vertical speed
            // is kept.
            if (gwall != null && false == gwall.IsSameTeam(_Owner.GetUnitTeamColor(), _Owner.GetUnitTeamType()))
            {
                SetVelocity(0f, GetVelocity().y);
            }
        }
    }

    public bool IsOnPlatform()
    {
        return _isOnPlatform;
    }

    public bool IsRunning()
    {
        return _isRunning;
    }

    public GameObject GetLastPlatform()
    {
        return _lastPlatform;
    }

    public float GetFallAdjust()
    {
        return _fallAmount;
    }

    ///<summary>물리 업데이트</summary>
    public void UpdatePhysics(float dt)
    {
        // With no update selected or while paused, velocity is zeroed on every call, passing true
        // for backupVel.
        if (null == _update || false == _isRunning)
        {
            SetVelocityOff(true);
            return;
        }

        _update(dt);
    }

    ///<summary>중력 업데이트</summary>
    public void UpdateGravity(float dt)
    {
        // velocity 조정
        var velocity = GetVelocity().y;
        // Gravity is scaled by the owner's jump mass: with mass 1, gravity 20 and dt 0.05,
        // vertical speed drops by 1 per step.
        var gravity = _Owner.GetJumpMass() * _Owner.GetGravity() * dt;
        velocity -= gravity;
        SetVelocityY(velocity);

        // Test mode pins the unit to the ground and skips every collision check.
        if (_testMode)
        {
            SetupGround(true);
            return;
        }

        //땅 체크
        var targetLayerMask = GameUtils.GetGroundLayerMask();
        var collider = CheckRayGroundCollision(Vector2.down, targetLayerMask, 0f).collider;
        // Platform and ground state both use the collider from this single downward cast.
        CheckPaltform(collider);
        CheckGround(collider, GetVelocity());

        //마찰력
        CheckFriction();
        //공기 벽
        CheckAirBlock();
        // The fall check comes after air-block, which can set _isGround directly during an
        // interaction state and so suppress the fall.
        CheckFall();

        // Runs last, after friction and air-block have set this step's x velocity.
        _stageModeAdditive(GetDirVector());
    }

    public void Physics_NoGravity(float dt)
    {
        // Runs each step for the suicide role, and changes nothing once ground is already false.
        SetupGround(false);
    }

    [Annotation("추가", "velocity값 넘겨주기(2020/03/31)")]
    public void SetVelocityReserved(Vector2 vel)
    {
        _velocityReserved = vel;
    }

    public void Pause()
    {
        // Backup is requested only if physics was running, so a second Pause passes false.
        SetVelocityOff(_isRunning);
        _isRunning = false;
    }

    public void Resume()
    {
        // Applied before Reset because Reset clears the reserved velocity; a zero vector counts as
        // nothing reserved.
        if (_velocityReserved != Vector2.zero)
        {
            SetVelocity(_velocityReserved);
        }
        Reset();
    }

    ///<summary>기본 값으로 초기화</summary>
    public void Reset()
    {
        _velocityReserved = Vector2.zero;
        _isRunning = true;
        // Clearing ground makes the next grounded check count as a landing and rerun its side
        // effects.
        _isGround = false;
        _LockCheckGround = false;
    }

    ///<summary>진입 확인</summary>
    private void CheckPaltform(Collider2D coll)
    {
        // Enter and exit cannot both fire in one call: enter needs a platform collider and sets
        // _isOnPlatform, and exit then returns on that same collider.
        PlatformEnter(coll);
        PlatformExit(coll);
    }
    private void PlatformEnter(Collider2D coll)
    {
        //진입 불가능한 상태는 체크 하지 않음
        if (_isOnPlatform)
            return;

        if (!IsPlatformCollider(coll))
            return;

        // _lastPlatform is kept after exit and only cleared in CheckGround.
        _lastPlatform = coll.gameObject;

        _Owner.OnPlatformEnter(_lastPlatform);

        _isOnPlatform = true;
    }
    private void PlatformExit(Collider2D coll)
    {
        if (!_isOnPlatform)
            return;

        if (IsPlatformCollider(coll))
            return;

        _Owner.OnPlatformExit();

        _isOnPlatform = false;
    }
    private bool IsPlatformCollider(Collider2D coll)
    {
        // Compares the layer index with the enum value, so eLayerType values must match layer
        // indices; null is never a platform.
        return (null != coll) ? (coll.gameObject.layer == (int)eLayerType.Platform) : false;
    }

    ///<summary>지면 체크</summary>
    private void CheckGround(Collider2D groundCol, Vector2 unitVelocity)
    {
        var isGround = ((groundCol != null) && (groundCol.gameObject != null));
        
        // In the jump state, ground counts only at zero or downward vertical speed, so rising
        // through a collider does not land the unit.
        if (CheckUnitState<UnitStateJump>())
            isGround &= (unitVelocity.y <= 0);

        SetupGround(isGround);

        // Landing on a BGGroundMove collider forgets the last platform.
        if (groundCol != null && groundCol.gameObject != null && _isGround && _lastPlatform != null)
            if (groundCol.gameObject.layer == (int)eLayerType.BGGroundMove)
                _lastPlatform = null;
    }

    private bool CheckUnitState<T>()
    {
        var state = _Owner.GetCurrentState();
        return (state is T);
    }
    
    private void CheckFriction()
    {
        if (!_isGround)
            return;

        var velX = GetVelocity().x;
        var speed = _Owner.GetMoveSpeed();

        // Friction is skipped at move speed. Otherwise speeds under 1 in magnitude stop at once,
        // so 0.6 becomes 0, and larger ones are scaled by _physicsFriction each step.
        if (Mathf.Approximately(Mathf.Abs(velX), speed))
            return;

        velX = (Mathf.Abs(velX) < 1) ? 0f : velX * ConstValues.Game.Physics._physicsFriction;
        SetVelocityX(velX);
    }

    ///<summary>공중에서 X축으로 이동 불가능 처리를 함</summary>
    private void CheckAirBlock()
    {
        // 방어로직
        if (_isGround)
            return;

        var guideDir = GetDirVector();

        //wall 체크
        var lmWall = LayerMask.GetMask(eLayerType.BGWall.ToString());
        // Separate casts in the facing direction, one for the wall layer and one for the
        // ground-collision layer.
        var wallCol = CheckRayGroundCollision(guideDir, lmWall, 0f).collider;
        var hasWall = (wallCol != null);

        //ground 체크
        var lmGround = LayerMask.GetMask(eLayerType.BGGroundCol.ToString());
        var groundCol = CheckRayGroundCollision(guideDir, lmGround, 0f).collider;
        var hasGround = (groundCol != null);

        // When blocked ahead in the air, x speed is zeroed and y gets a +0.2 nudge each step.
        if (hasWall || hasGround)
            SetVelocity(0f, GetVelocity().y + 0.2f);

        //interaction parkour에서 등반중 head부분에 벽으로 인식되는 문제가 있으므로 일시적으로 후방 wall rect를 체크한다
        if (_Owner.GetCurrentState() is UnitStateInteraction)
        {
            var guideDirBack = GetBackDirVector();

            //ground 체크
            var lmgroundBack = LayerMask.GetMask(eLayerType.BGGroundCol.ToString());
            var groundColBack = CheckRayGroundCollision(guideDirBack, lmgroundBack, 0f).collider;
            var hasGroundBack = (groundColBack != null);

            //wall 체크
            var lmwallBack = LayerMask.GetMask(eLayerType.BGWall.ToString());
            var wallColBack = CheckRayGroundCollision(guideDirBack, lmwallBack, 0f).collider;
            var hasWallBack = (wallColBack != null);

            //땅처리 갱신
            _isGround = (hasGroundBack || hasWallBack);
        }
    }

    ///<summary>공중에서 낙하 행동을 한다</summary>
    private void CheckFall()
    {
        if (_isGround)
            return;

        // A standing or moving unit that finds no ground is put into the jump state to fall.
        if (CheckUnitState<UnitStateStanding>() || CheckUnitState<UnitStateMove>())
        {
            _Owner.SetReserveState(eUnitStateType.jump);
        }
    }

    private void OnColliedWall()
    {
        // Wall callback for the suicide role, registered in SetupRoleSuiside.
        _Owner.SetReserveState(eUnitStateType.attack_normal);
    }
    #region Interface
    /// <summary>
    /// These helpers forward to the owner, which stores the velocity; backupVel is passed through
    /// unchanged.
    /// </summary>
    private void SetVelocityYOff(bool backupVel = false)
    {
        SetVelocity(GetVelocity().x, 0f, backupVel);
    }
    private void SetVelocityXOff(bool backupVel = false)
    {
        SetVelocity(0f, GetVelocity().y, backupVel);
    }
    private void SetVelocityOff(bool backupVel = false)
    {
        SetVelocity(Vector2.zero, backupVel);
    }
    private Vector2 GetDirVector()
    {
        return _Owner.GetDirVector();
    }
    private Vector2 GetBackDirVector()
    {
        return _Owner.GetBackDirVector();
    }
    private void SetVelocity(float x, float y, bool backupVel = false)
    {
        _Owner.SetVelocity(x, y, backupVel);
    }
    private void SetVelocity(Vector2 vel, bool backupVel = false)
    {
        _Owner.SetVelocity(vel, backupVel);
    }
    private void SetVelocityX(float value)
    {
        SetVelocity(value, GetVelocity().y);
    }
    private void SetVelocityY(float value)
    {
        SetVelocity(GetVelocity().x, value);
    }
    private Vector2 GetVelocity()
    {
        return _Owner.GetVelocity();
    }
    #endregion //Interface
    #endregion //private

    #region static fucntion
    ///<summary>투사체의 방향을 조절할 때 사용한다.</summary>
    ///<param name="force">힘</param>
    ///<param name="angle">방향</param>
    ///<param name="weight">무게</param>
    ///<returns>힘의 정도를 받아온다.</returns>
    public static Vector3 CalcVelocity(float force, float angle, float weight)
    {
        // Unit vector rotated angle degrees counterclockwise from +x around z, then scaled by
        // force.
        Vector3 calc = Quaternion.AngleAxis(angle, Vector3.forward) * Vector3.right;
        Vector3 forceVec = calc * force;
        // Shortens the vector by weight along its own direction: force 10, angle 0 and weight 3
        // give (7, 0).
        Vector3 mgVec = forceVec - forceVec.normalized * weight;

        // The Vector2 result is widened to Vector3 with z 0.
        var directionChecker = CheckDirectionOverflow(forceVec, mgVec);
        return directionChecker;
    }

    ///<summary>무게를 뺀 힘의 부호가 원래 힘과 달라진 축은 0으로 잘라낸다</summary>
    private static Vector2 CheckDirectionOverflow(Vector3 vecForce, Vector3 vecReduced)
    {
        // Mathf.Sign returns 1 for zero, so a zero axis stays zero. Force 2, angle 0 and weight 3
        // reduce to (-1, 0); x has flipped sign and is clipped, giving (0, 0).
        var checkNegativeX = Mathf.Sign(vecForce.x) != Mathf.Sign(vecReduced.x);
        var retX = checkNegativeX ? 0f : vecReduced.x;

        var checkNegativeY = Mathf.Sign(vecForce.y) != Mathf.Sign(vecReduced.y);
        var retY = checkNegativeY ? 0f : vecReduced.y;

        return new Vector2(retX, retY);
    }
    #endregion  //static fucntion
}
