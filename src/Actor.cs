/*
 * Provides the base battle actor: it registers and looks up hitboxes, positions effects through
 * sockets, picks collision layers by team, assigns teams and colors, and decides whether another
 * actor is a valid target or enemy. InitHitbox fills a dictionary of trigger colliders from child
 * objects, keyed by hitbox type. The layer helpers map each team to fixed layer numbers, which
 * SetupColliderLayer applies to the actor and its box controller. A team change goes through
 * SetTeamType, which also picks a color, and then through ChangeTeamLayerProc, which reapplies the
 * layers. IsTarget and IsEnemy chain join-flag, hitbox, condition and team checks, and end with an
 * Inverse adjustment; most other members are virtual hooks with neutral defaults.
 */
using FieldObject;
using ExtensionMethods;
using Spine;
using SkillSystem;
using Share.Standard.NGame.NLogic.NGroup;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using UnityEngine;
using PVP;

public class Actor : CoUpdater
{
    // Hitbox의 종류
    public enum eHitboxType : int
    {
        none = -1,
        body = 0,
        head,
        max,
    }

    /// <summary>
    /// Indexed by (int)eHitboxType, so body maps to slot 0 and head to slot 1; none and max have no
    /// entry.
    /// </summary>
    public static readonly string[] _hitBoxTypeName = {
        eHitboxType.body.ToString(),      // "body"
        eHitboxType.head.ToString()       // "head"
    };

    /// <summary>
    /// Starts true and is reset to true by Setup. CheckJoinBattleFlag reads it only in PvE stages,
    /// where false keeps this actor out of targeting on either side.
    /// </summary>
    private bool _joinBattleFlag = true;
    #region public

    public bool _JoinBattleFlag
    {
        get { return _joinBattleFlag; }
        set { _joinBattleFlag = value; }
    }
    /// <summary>
    /// Holds the parent passed to SetTransformParent with backupParent set, which
    /// RestoreTransformParent re-parents to. It is written only while still null, so the first
    /// backed-up parent is the one kept.
    /// </summary>
    private Transform _BaseRepository
    {
        get;
        set;
    }
    private Vector3 _effectLocalPosition = Vector3.zero;
    public Vector3 _EffectLocalPosition
    {
        get
        {
            return _effectLocalPosition;
        }
        private set 
        { 
            _effectLocalPosition = value; 
        }
    }
    // 유닛이 다른 유닛을 통과할 수 있는 상태인가?
    protected eUnitCollideThroughState _unitCollideThrough = eUnitCollideThroughState.Through;
    public eUnitCollideThroughState _UnitCollideThrough
    {
        get { return _unitCollideThrough; }
    }

    // ---------------------------------------
    public int _entityID;
    public int _EntityID
    {
        get { return _entityID; }
        set { _entityID = value; }
    }

    // 스프라이트 Transform
    public Transform _SpriteTranform
    {
        get;
        set;
    }

    #endregion public
    public virtual void PlayHitSuccessEffect(string resName) { }
    // If Call override, return active condition for Updatepositon..
    public virtual bool IsFreezePositonX() { return false; }

    // 싱글턴 객체들의 레퍼런스들.
    protected FieldObjectManager _FieldObjectManager
    {
        get { return SingletonScene<FieldObjectManager>.Instance; }
    }

    public virtual Vector3 GetWeaponPos()
    {
        return _Position;
    }

    /// <summary>
    /// The base getter always reports right and the setter discards the value, so an actor that
    /// faces left depends on an override of both.
    /// </summary>
    public virtual bool _IsTowardRight
    {
        get { return true; }
        set { return; }
    }
    // 유닛 타입별로 콜라이더를 나눈다.
    private UnitColliderBox _boxController = new UnitColliderBox();
    public UnitColliderBox _BoxController
    {
        get { return _boxController; }
        protected set { _boxController = value; }
    }

    // tag of hitbox
    public string _HitBoxTag
    {
        // Reads the tag of the one hitbox that GetHitBoxTrans picks (body, then head, then any
        // entry), even when several exist.
        get { return (GetHitBoxTrans() != null) ? GetHitBoxTrans().tag : string.Empty; }
        set
        {
            // Null or empty values are ignored, so InitHitbox with no tag leaves each hitbox's
            // existing tag in place; any other value is written to every registered hitbox.
            if (string.IsNullOrEmpty(value))
                return;
            foreach (var item in _hitBoxs)
                item.Value.tag = value;
        }
    }

    // Compatibility with previous call
    public Transform GetHitBoxTrans()
    {
        return GetHitboxCollider().transform;
    }

    // 우선순위(body>head)
    public BoxCollider2D GetHitboxCollider()
    {
        BoxCollider2D collider;
        // Walks the enum slots in numeric order, body (0) before head (1). When neither key is
        // present, the first remaining dictionary entry is returned, which needs at least one
        // registered hitbox.
        for (int i = 0; i < (int)eHitboxType.max; ++i)
        {
            if (_hitBoxs.TryGetValue((eHitboxType)i, out collider))
                return collider;
        }
        // 남아있는건 리턴.
        return _hitBoxs.ToList()[0].Value;
    }

    public int GetHitBoxCount()
    {
        return _hitBoxs.Count;
    }

    // hitbox
    protected Dictionary<eHitboxType, BoxCollider2D> _hitBoxs = new Dictionary<eHitboxType, BoxCollider2D>(new EnumComparer.HitboxTypeComparer());

    public Transform GetHitBoxTransBody()
    {
        return GetHitBoxTrans(eHitboxType.body);
    }

    public Transform GetHitBoxTransHead()
    {
        return GetHitBoxTrans(eHitboxType.head);
    }

    public Transform GetHitBoxTrans(eHitboxType type)
    {
        var collider = GetHitBoxCollider(type);
        // Unlike the parameterless GetHitBoxTrans, a missing type here falls back to the actor's
        // own transform rather than to another hitbox.
        return (collider != null) ? collider.transform : _Transform;
    }

    private BoxCollider2D GetHitBoxCollider(eHitboxType hitboxType)
    {
        return _hitBoxs.ContainsKey(hitboxType) ? _hitBoxs[hitboxType] : null;
    }

    public void SetActiveHitBoxs(bool bActive)
    {
        foreach (var item in _hitBoxs)
        {
            // Toggles the hitbox GameObjects themselves, so Unity delivers no trigger callbacks on
            // them while they are inactive.
            item.Value.gameObject.SetActive(bActive);
        }


    }

    protected bool IsHaveHitbox()
    {
        // IsTarget and IsEnemy reject any target for which this is false, so an actor with no
        // hitbox children can never be targeted.
        return (_hitBoxs.Count > 0);
    }

    protected void InitHitbox()
    {
        InitHitbox(string.Empty);
    }
    protected void InitHitbox(string tag)
    {
        // Clearing first makes a repeated call rebuild the map from the current children instead
        // of adding to stale entries.
        _hitBoxs.Clear();
        var hitboxes = BLUtils.FindChildsRecursively(this.transform, ConstValues.ObjectName._nameHitBox);
        for (int i = 0; i < hitboxes.Count; ++i)
        {
            InitHitbox(hitboxes[i], tag);
        }
    }

    private void InitHitbox(Transform hitbox, string tag)
    {
        if (hitbox == null)
            return;

        var comp = hitbox.GetComponent<BoxCollider2D>();
        // Forced to be a trigger so overlaps are reported as trigger events rather than as
        // physical collisions.
        comp.isTrigger = true;

        eHitboxType hitBoxType = eHitboxType.body; // default
        // The parent object's name decides the slot, and the first enum name it contains wins,
        // checked body then head. A parent named with both words counts as body, and one with
        // neither also defaults to body.
        for (int i = 0; i < (int)eHitboxType.max; ++i)
        {
            eHitboxType eType = (eHitboxType)i;
            if (hitbox.parent.name.Contains(eType.ToString()))
            {
                hitBoxType = eType;
                break;
            }
        }

        // Dictionary.Add throws on a repeated key, so two hitboxes whose parents resolve to the
        // same type cannot both be registered.
        _hitBoxs.Add(hitBoxType, comp);

        SetupDamageCollisionBridge(hitbox);

        // Hitboxes go on the collider layer of the team current at this call, e.g. 11 for home and
        // 15 for any other team.
        hitbox.gameObject.layer = GetLayerCollider();
        // Applies the tag to all hitboxes registered so far, so by the last loop pass every hitbox
        // carries it.
        _HitBoxTag = tag;
    }

    private void SetupDamageCollisionBridge(Transform hitbox)
    {
        // Reuses a bridge already on the hitbox or adds one, then points it back at this actor.
        var bridge = hitbox.GetComponent<DamageCollisionBridge>();
        if (null == bridge)
        {
            bridge = hitbox.gameObject.AddComponent<DamageCollisionBridge>();
        }
        bridge.SetTarget(this);
    }

    protected virtual void InitRigidBody()
    {
    }

    public virtual Rigidbody2D GetRigidbody()
    {
        return null;
    }

    public virtual Transform GetEffectPivot()
    {
        return _Transform;
    }

    // ex) OrcRi, SkeletonRi
    protected void InitPlatformCollider()
    {
        // Layer 10 is assigned only when the platform-check child exists; otherwise the field
        // stays null.
        _unitPlatformCollider = base.gameObject.FindChildRecursively(ConstValues.ObjectName._namePlatformCheckCollider);
        if (_unitPlatformCollider != null)
            _unitPlatformCollider.gameObject.layer = 10; // Ground
    }

    public GameObject GetInteracterGameobject()
    {
        return this.gameObject;
    }

    public Actor GetInteracterTarget()
    {
        return this;
    }

    public bool IsAliveTarget(bool force = false)
    {
        // With force set the death check is skipped; IsTarget passes its applyDeath argument here
        // so that dead actors can still count.
        if (force)
            return true;

        return IsAlive();
    }

    public bool IsAliveTarget(Actor target)
    {
        return ((null != target) && target.IsAliveTarget());
    }

    public virtual bool IsLastAttack()
    {
        return true;
    }

    public virtual bool AmIControllablePlayer()
    {
        return false;
    }

    public virtual bool OnAttack(AttackOperation attackOP, Actor target, bool applyBuff = true, eHitboxType hitboxType = Actor.eHitboxType.none)
    {
        return true;
    }

    public virtual bool OnExitUnderAttack(AttackOperation attackOP, Actor target, eHitboxType hitboxType)
    {
        return true;
    }

    public virtual void OnDisableAttackCollider()
    {
    }

    public virtual void OnDamage(AttackOperation attackOP)
    {
    }

    public virtual float[] GetTotalStatValue()
    {
        // The base returns a new zero-filled array on every call rather than a shared one.
        return new float[33];
    }
    public virtual void AddBuffs(List<Buff> buffList, Actor caster, bool reserve = false)
    {
    }

    public virtual void InitSocketTrans()
    {
    }

    public Transform GetSocketTransHead()
    {
        return GetSocketTrans(eBuffPositionType.head);
    }

    public Transform GetSocketTransBody()
    {
        return GetSocketTrans(eBuffPositionType.body);
    }

    public Transform GetSocketTransBottom()
    {
        return GetSocketTrans(eBuffPositionType.bottom);
    }

    public virtual Transform GetSocketTrans(eBuffPositionType type)
    {
        return _Transform;
    }

    public virtual void AnimationEvent(Spine.AnimationState state, int trackIndex, Spine.Event e)
    {
    }

    public virtual AnimationControl _AniControl
    {
        get 
        {
            return null; 
        }
    }

    public float _SpawnDirectionX
    {
        get;
        set;
    }

    public float GetDirectionX()
    {
        return GetDirectionVector().x;
    }

    public virtual Vector2 GetDirectionVector()
    {
        return Vector2.right;
    }

    public virtual bool IsDead()
    {
        return false;
    }

    public bool IsAlive()
    {
        return !IsDead();
    }

    public virtual float GetMoveSpeed()
    {
        return 0f;
    }

    public virtual float GetAtkSpeed()
    {
        return 1f;
    }

    public virtual float GetStatValue(EnumStatSlot slot, eProperty stat)
    {
        return 0f;
    }

    public virtual Random512 _Random
    {
        get { return BLUtils._Random; }
    }

    public virtual bool CheckReserveNextSkill(eNextCondition condition, int skillIndex = 0)
    {
        return false;
    }

    public virtual bool IsNoBuffUnit()
    {
        return false;
    }

    // 카메라 쉐이킹
    public virtual void OnCameraShake(int index)
    {
    }

    public void WarpPosition(Actor target)
    {
        // Moves this actor onto the target's head socket position; the target itself does not
        // move.
        var pos = GetDropPosition(target, eBuffPositionType.head);
        _Transform.position = pos;
    }

    public void SwapPosition(Actor target)
    {
        // The target's bottom socket position is captured before either transform moves. The
        // target then takes this actor's old position, and this actor takes the captured one.
        var dropPos = GetDropPosition(target, eBuffPositionType.bottom);
        var myPos = this._Transform.position;
        target._Transform.position = myPos;
        this._Transform.position = dropPos;
    }

    private Vector3 GetDropPosition(Actor actor, eBuffPositionType type)
    {
        var trans = actor.GetSocketTrans(type);
        return trans.position;
    }

    public void SwapPositonInactive(Actor target)
    {
        SwapPosition(target);
        // StartCoroutine with a string looks the coroutine up by method name, so
        // SetReserveInActive must keep this exact name.
        StartCoroutine("SetReserveInActive");
    }

    private IEnumerator SetReserveInActive()
    {
        // Yielding null waits one frame, so the swapped positions are applied before this actor is
        // deactivated.
        yield return null;
        SetActive(false);
    }

    public virtual bool AmISummonMonster()
    {
        return false;
    }

    public virtual bool AmIDisturb()
    {
        return false;
    }

    public virtual bool AmIWoodenBox()
    {
        return false;
    }

    public void SetActive(bool active)
    {
        gameObject.SetActive(active);
    }

    public virtual void AutoPlayOn(bool checkButtonFlag = true)
    {
    }

    public virtual void AutoPlayOff(bool checkButtonFlag = true)
    {
    }

    public void SetTransformParent(Transform trans, bool backupParent = false)
    {
        if (backupParent)
        {
            if (_BaseRepository == null)
                _BaseRepository = trans;
        }

        this._Transform.parent = trans;
    }

    public void RestoreTransformParent()
    {
        if (_BaseRepository != null)
        {
            this._Transform.parent = _BaseRepository;
        }
    }

    public virtual int GetSocketTransCount()
    {
        return 0;
    }

    public void SetupEffectLocalPosition()
    {
        // Skipped for actors without sockets, and a nonzero offset is kept once stored. A computed
        // offset of exactly zero leaves the field at zero, so the work is repeated on the next
        // call.
        if (GetSocketTransCount() == 0)
            return;

        if (_EffectLocalPosition != Vector3.zero)
            return;

        // body 기준으로 다른 소켓트랜스와 얼마나 차이가 나는지
        var effectPosTrans = GetSocketTrans(eBuffPositionType.body_follow).parent;
        var bodyTrans = GetSocketTransBody();

        var totalX = bodyTrans.localPosition.x;
        var totalY = bodyTrans.localPosition.y;
        var totalZ = bodyTrans.localPosition.z;

        var targetX = effectPosTrans.localPosition.x;
        var targetY = effectPosTrans.localPosition.y;
        var targetZ = effectPosTrans.localPosition.z;

        // Each sign-adjusted absolute difference equals body minus target. With body x 0.5 and
        // target x 1.2, |0.5-1.2| is 0.7; body is smaller, so it is negated to -0.7, which is
        // 0.5-1.2.
        var diffX = (Mathf.Abs(totalX - targetX) * ((totalX < targetX) ? -1 : 1));
        var diffY = (Mathf.Abs(totalY - targetY) * ((totalY < targetY) ? -1 : 1));
        var diffZ = (Mathf.Abs(totalZ - targetZ) * ((totalZ < targetZ) ? -1 : 1));

        // AttachTo uses this as the local position of anything attached at body_follow.
        _EffectLocalPosition = new Vector3(diffX, diffY, diffZ);
    }

    // 다음 웨이브로 넘어갈 때 호출하는 함수
    public virtual void OnDead()
    {
        // The base only hides the guardian wall, so an override that does not call base leaves the
        // wall active.
        SetActiveGuardianWall(false);
    }

    public void OnDeadAndStandby()
    {
        OnDead();
        // Death handling runs first, then the standby step, which moves the actor away,
        // deactivates it and restores its parent.
        OnReuseStandby();
    }

    public void OnDeadNextWave()
    {
        // 웨이브 넘어갈때 방해유닛은 스탠바이, (방해유닛)소환몬스터는 카메라 밖에 있을때만 스탠바이 
        bool amIDisturb = AmIDisturb();
        // A disturb unit is always sent to standby. A summoned monster goes only when its x
        // position is outside the camera range, so visible summons stay; any other actor is left
        // untouched.
        bool amISummon = AmISummonMonster() && !SingletonScene<CameraDirecter>.Instance.IsInCameraRange(_Position.x);
        if (amIDisturb || amISummon)
        {
            OnDeadAndStandby();
        }
    }

    // 스탠바이. 한 프레임 후 처리하기 위함
    public void OnReuseStandbyAfterDelay()
    {
        StartCoroutine("IEReuseStandby");
    }

    private float _reusedDelayTime;
    public float _ReusedDelayTime
    {
        get { return _reusedDelayTime; }
        set { _reusedDelayTime = value; }
    }
    
    private IEnumerator IEReuseStandby()
    {
        // The delay is read when the coroutine starts, and a value of zero or less skips the wait.
        var delay = _ReusedDelayTime;
        if (delay > 0f)
        {
            yield return new WaitForSeconds(delay);
        }
        OnReuseStandby();
    }

    private void OnReuseStandby()
    {
        // Moved to the unused-object position before deactivation, then returned to the backed-up
        // parent if one was recorded.
        this.transform.position = ConstValues.Game.Normal._unuseObjectPosition;
        SetActive(false);
        RestoreTransformParent();
    }

    // guardian wall
    public void InitGuardianWall()
    {
        // Only a child named guardian_wall is used. If it is absent, _guardianWall stays null and
        // every later guardian-wall call does nothing.
        var tf = BLUtils.FindChildRecursively(_Transform, "guardian_wall");
        if (null != tf)
        {
            var comp = tf.GetComponent<GuardianWall>();
            comp.Init(this);
            _guardianWall = comp;
        }
    }

    private void SetActiveGuardianWall(bool active)
    {
        if (null != _guardianWall)
        {
            _guardianWall.gameObject.SetActive(active);
        }
    }

    protected void SetupGuardianWall()
    {
        if (null == _guardianWall)
            return;

        // 몬스터 나왔을때
        SetActiveGuardianWall(true);
    }

    // protected
    protected GuardianWall _guardianWall = null;
    protected Transform _unitPlatformCollider = null;
    #region virtual
    public virtual void Setup()
    {
        this._JoinBattleFlag = true;
        // Shows the guardian wall, if any, each time the actor is set up, pairing with OnDead,
        // which hides it.
        SetupGuardianWall();
    }
    public virtual float GetStateTimeScale()
    {
        return 1.0f;
    }
    public virtual void OnJumpEnter()
    {
    }
    public virtual void OnJumpExit()
    {
    }
    #endregion virtual
    #region public
    public void AttachTo(GameObject go, eBuffPositionType positionType)
    {
        if (null == go)
        {
            return;
        }

        // The base GetSocketTrans returns this actor's own transform, so attachments land on the
        // root unless a subclass supplies sockets.
        var target = GetSocketTrans(positionType);
        if (target != null)
        {
            go.transform.SetParent(target);
            // Only the last localPosition write counts. It is zero for every socket except
            // body_follow, which gets the offset from SetupEffectLocalPosition, or still zero if
            // that has not run.
            go.transform.position = Vector3.zero;
            go.transform.localPosition = Vector3.zero;
            go.transform.localPosition = positionType == eBuffPositionType.body_follow ? _EffectLocalPosition : Vector3.zero;
        }
    }

    public float CalcRandomPosition(float range, bool onlyForward = false)
    {
        // A zero range returns zero without drawing, so the random sequence is not advanced.
        if (range == 0f)
            return 0f;

        float pos = _Random.Next(range, 2);
        // Unless onlyForward is set, half the range is subtracted to spread results around the
        // actor: range 4 with a draw of 3 gives 1, or 3 when onlyForward is set.
        return pos - (onlyForward ? 0f : range * 0.5f);
    }

    public void OnJumpHolding(bool isHold)
    {
        if (isHold)
        {
            // Holding pauses physics and releasing resumes it; both hooks are empty in the base.
            OnPhysicsPause();
        }
        else
        {
            OnPhysicsResume();
        }
    }

    #endregion public
    #region protected
    
    protected virtual void OnPhysicsPause()
    {
    }
    
    protected virtual void OnPhysicsResume()
    {
    }

    protected virtual bool IsLastNormalAttackCombo(eSkillSlot slot) 
    {
        return false;
    }

    // 일반 충돌시 Layer
    public virtual eUnitCollideThroughState GetUnitColliderThroughType()
    {
        return _unitCollideThrough;
    }

    private bool _lockLayer = false;
    public void SetLockLayer(bool flag)
    {
        _lockLayer = flag;
    }

    public bool IsLockLayer()
    {
        return _lockLayer;
    }

    public void SetupCollideLayerDefault()
    {
        SetupColliderLayer(eUnitCollideThroughState.Through);
    }

    public void SetupColliderLayer(eUnitCollideThroughState througthType)
    {
        // A summoned monster whose move speed is exactly 0 cannot be made pass-through, so a
        // Through request becomes Collide.
        if (     (eUnitCollideThroughState.Through == througthType)
              && (AmISummonMonster() && (0f == GetMoveSpeed()))
            )
        {
            througthType = eUnitCollideThroughState.Collide;
        }

        // The state is stored before the lock check in the int overload, so while the layer is
        // locked _unitCollideThrough can differ from the actual layer.
        _unitCollideThrough = througthType;
        int layer = (eUnitCollideThroughState.Through == througthType) ? GetLayerThrough() : GetLayerCollider();
        SetupColliderLayer(layer);
    }

    public void SetupColliderLayer(eLayerType layerType)
    {
        SetupColliderLayer((int)layerType);
    }

    public virtual void SetupCollideLayerToJump()
    {
        SetupColliderLayer(GetLayerJump());
    }

    public void SetupColliderLayer(int layer)
    {
        // While SetLockLayer(true) is in effect, every layer change through this path is ignored,
        // including the one a team change makes.
        if (IsLockLayer())
            return;

        base.gameObject.layer = layer; 
        _BoxController.SetLayer(layer);
    }

    public int GetCollideCurrentLayer()
    {
        return _BoxController.GetLayer();
    }

    public virtual bool IsOnPlatformCollider()
    {
        return false;
    }

    public virtual GameObject GetLastPlatform()
    {
        return null;
    }

    public int GetLayerCollider()
    {
        return GetLayerCollider(_UnitTeamType);
    }

    public int GetLayerCollider(eTeamType teamType)
    {
        // Every team other than home, including both and non, gets the away-side layer; the
        // attack, jump and through layers below split the same way.
        return (teamType == eTeamType.home) ? 11 : 15;
    }

    public int GetLayerAttack()
    {
        return GetLayerAttack(_UnitTeamType);
    }

    public int GetLayerAttack(eTeamType teamType)
    {
        return (teamType == eTeamType.home) ? 13 : 17;
    }

    public int GetLayerJump()
    {
        return GetLayerJump(_UnitTeamType);
    }

    public int GetLayerJump(eTeamType teamType)
    {
        return (teamType == eTeamType.home) ? 12 : 16;
    }

    public int GetLayerThrough()
    {
        return GetLayerThrough(_UnitTeamType);
    }

    public int GetLayerThrough(eTeamType teamType)
    {
        return (teamType == eTeamType.home) ? 14 : 18;
    }

    public int GetUnitTypeLayerMask(eTeamType teamType)
    {
        if (eTeamType.non == teamType)
            return GetUnitTypeLayerMask();

        // For home this is (1<<11)|(1<<12)|(1<<14); the attack layer is not included.
        return (1 << GetLayerCollider(teamType))
                | (1 << GetLayerJump(teamType))
                | (1 << GetLayerThrough(teamType));
    }

    private int GetUnitTypeLayerMask()
    {
        int layerMask = 0;
        // ORs together the masks of each team whose enum value runs from home through 2.
        for (int team = (int)eTeamType.home; team < 3; ++team)
        {
            layerMask |= GetUnitTypeLayerMask((eTeamType)team);
        }
        return layerMask;
    }

    // ------------------------------ CollisionLayer
    #region Team
    // Team Property
    public eTeamType _UnitTeamType
    {
        get;
        private set;
    }

    //MineMonster
    public bool IsHomeTeam()
    {
        return _UnitTeamType == eTeamType.home;
    }

    public bool IsAwayTeam()
    {
        return _UnitTeamType == eTeamType.away;
    }

    #region TeamColor
    private void SetTeamType(eTeamType teamType, E_Team.Enum teamColor = E_Team.Enum.None)
    {
        _UnitTeamType = teamType;

        // A default color for the team type is used when no color is given or the actor's current
        // color is None; otherwise the given color is stored.
        if (E_Team.Enum.None == teamColor || E_Team.Enum.None == _UnitTeamColor)
            SetDefalutTeamColor(teamType);
        else
            SetTeamColor(teamColor);
    }

    public eTeamType GetReverseTeamType()
    {
        return GetReverseTeamType(_UnitTeamType);
    }

    public static eTeamType GetReverseTeamType(eTeamType teamType)
    {
        // both stays both, home maps to away, and every other value, non included, maps to home.
        if (eTeamType.both == teamType) 
            return teamType;

        return (eTeamType.home == teamType) ? eTeamType.away : eTeamType.home;
    }
    
    public eTeamType GetTargetTeamType(eTarget targetType)
    {
        switch (targetType)
        {
        // all targets both sides, ally and me target this actor's own side, and any other value
        // targets the opposite side.
        case eTarget.all:   return eTeamType.both;
        case eTarget.ally:
        case eTarget.me:    return this._UnitTeamType;
        default:            return this.GetReverseTeamType();
        }
    }

    public eTeamType GetTargetTeamType(eTeamType targetTeam)
    {
        // The argument is relative: home means this actor's own side and away the opposite side,
        // whatever this actor's absolute team is; any other value yields both.
        if (eTeamType.home == targetTeam)
            return _UnitTeamType;

        return (eTeamType.away == targetTeam) ? this.GetReverseTeamType() : eTeamType.both;
    }

    public void ChangeTeam(eTeamType teamType, E_Team.Enum teamColor = E_Team.Enum.None)
    {
        SetTeamType(teamType, teamColor);
        ChangeTeamLayerProc(teamType);
    }

    public void ChangeTeam(E_Team.Enum teamColor)
    {
        if(E_Team.Enum.None == teamColor)
            return;

        var teamType = eTeamType.home;
        // Gray means both, any color other than the default mine color means away, and the default
        // mine color means home.
        if (teamColor == E_Team.Enum.Gray)
        {
            teamType = eTeamType.both;
        }
        else if (teamColor != BLUtils.GetDefaultMineTeamColor())
        {
            teamType = eTeamType.away;
        }
        ChangeTeam(teamType, teamColor);
    }

    protected virtual void ChangeTeamLayerProc(eTeamType teamType)
    {
        // Runs after SetTeamType so the layer helpers read the new team. A locked layer skips this
        // step, but the recursive layer change below runs regardless.
        SetupColliderLayer(eUnitCollideThroughState.Through);

        // hitbox layer는 바로 바뀌지만 body tranform layer는 기존 layer로 남아있기 때문에
        // Jumping 중 _group에 그화살표가 hitbox의 layer를 참조하여 적용하므로 수동으로 바꿔줌
        // Southpaw Attack Effect에서 테스트 가능 (레이어 팀2로 시작해서 내려가는 상황에서 화살끼리 부딪치지 않음)
        var layer = GetLayerCollider(teamType);
        gameObject.ChangeLayersRecursively(layer); 

        if (null != _guardianWall)
        {
            _guardianWall.SetupLayer();
        }
    }
    #endregion TeamColor

    // TeamColor
    public E_Team.Enum _UnitTeamColor { get; private set; }

    public void SetTeamColor(E_Team.Enum teamColor)
    {
        _UnitTeamColor = teamColor;
    }

    public void SetDefalutTeamColor(eTeamType teamType)
    {
        E_Team.Enum teamColor = E_Team.Enum.None;
        switch (teamType)
        {
        // Default colors are Blue for home, Red for away and Gray for both; any other team leaves
        // the color at None.
        case eTeamType.home: teamColor = E_Team.Enum.Blue; break;
        case eTeamType.away: teamColor = E_Team.Enum.Red; break;
        case eTeamType.both: teamColor = E_Team.Enum.Gray; break;
        default: break;
        }

        SetTeamColor(teamColor);
    }

    public E_Team.Enum GetHomeTeamColor()
    {
        // Without a battle mode the result is None. In a PvP stage it is this player's match
        // color, otherwise the default mine color.
        BattleMode battleMode = BattleManager.GetBattleMode();
        if (null == battleMode)
            return E_Team.Enum.None;

        bool isPvpStage = battleMode.IsStageType_Pvp();
        return isPvpStage ? PVP.Match._MyTeamColor : BLUtils.GetDefaultMineTeamColor();
    }
    #endregion Team
    
    #region CheckTarget
    public bool IsTarget(Actor target, eTeamType applyTeamType, bool applyDeath = false, bool projectile = false)
    {
        // The checks run in order: join flags, null target, hitbox, Ghost, life and the Potion
        // rule, then team matching, then the Inverse adjustment.
        if (!CheckJoinBattleFlag(this, target))
        {
            return false;
        }

        if (null == target)
            return false;

        if (!target.IsHaveHitbox())
            return false;

        if (target.IsCondition(eUnitCondition.Ghost))
        {
            return false;
        }

        // applyDeath is passed as force, so with it set a dead target is still accepted.
        if (!target.IsAliveTarget(applyDeath))
            return false;

        // A Potion never targets an actor that reports it takes no buffs.
        if (this is Potion && target.IsNoBuffUnit())
            return false;

        bool isTarget = CheckApplicableTarget(target, applyTeamType);
        bool result = CheckTargetByInverse(this, target, isTarget, projectile);
        return result;
    }

    private bool CheckApplicableTarget(Actor target, eTeamType applyTeamType)
    {
        var attackerTeamType = _UnitTeamType;
        var otherTeamType = target._UnitTeamType;
        // If either actor is on both, or the request is for both, the target always matches.
        bool isApplyBoth = (otherTeamType == eTeamType.both || attackerTeamType == eTeamType.both || applyTeamType == eTeamType.both);
        if (isApplyBoth)
            return true;

        bool result = false;
        E_Team.Enum otherTeamColor = target._UnitTeamColor;
        E_Team.Enum attackerTeamColor = _UnitTeamColor;

        // Only an away actor during the tutorial death stage compares team colors. A home request
        // matches a differently colored target, an away request matches a same-colored one, and
        // any other request fails.
        if (IsTutorialDeath() && _UnitTeamType == eTeamType.away)
        {
            switch (applyTeamType)
            {
            case eTeamType.home: result = (attackerTeamColor != otherTeamColor); break;
            case eTeamType.away: result = (attackerTeamColor == otherTeamColor); break;
            }
        }
        else
        {
            // In every other case the requested side must equal the target's team type exactly.
            return (applyTeamType == target._UnitTeamType);
        }

        return result;
    }

    private bool IsTutorialDeath()
    {
        return SingletonScene<BattleManager>.Instance.IsTutorialDeath(true);
    }

    private bool CheckTargetByInverse(Actor attakcer, Actor target, bool isTarget, bool projectile)
    {
        // A projectile never targets its own shooter, and this is checked before any Inverse
        // effect.
        if (projectile)
        {
            if (attakcer == target)
                return false;
        }

        // An inverted attacker flips the result, and otherwise an inverted target is always
        // accepted; when both are inverted, the attacker's flip decides.
        if (attakcer.IsCondition(eUnitCondition.Inverse))
        {
            return !isTarget;
        }

        if (target.IsCondition(eUnitCondition.Inverse))
        {
            return true;
        }

        return isTarget;
    }

    public bool IsEnemy(Actor target)
    {
        return IsEnemy(this, target);
    }

    public bool IsEnemy(Actor attacker, Actor target, bool projectile = false)
    {
        if (!CheckJoinBattleFlag(attacker, target))
        {
            return false;
        }

        if (null == target || target.IsDead())
            return false;

        if (!target.IsHaveHitbox())
            return false;

        // Unlike IsTarget, Stealth also hides a target here, and there is no way to accept a dead
        // target.
        if (target.IsCondition(eUnitCondition.Ghost) || target.IsCondition(eUnitCondition.Stealth))
            return false;

        // The side searched is the reverse of this actor's team, while the Inverse adjustment uses
        // the attacker argument, which may be another actor.
        bool result = CheckApplicableTarget(target, this.GetReverseTeamType());
        result = CheckTargetByInverse(attacker, target, result, projectile);
        return result;
    }

    /// <summary>
    /// Only PvE stages check the join flags. Other stage types always pass, and a missing battle
    /// mode always fails. This checks this actor's flag as well as the attacker's and the target's,
    /// because IsEnemy may pass an attacker other than this.
    /// </summary>
    protected bool CheckJoinBattleFlag(Actor attacker, Actor target)
    {
        BattleMode battleMode = GetBattleMode();
        if (null == battleMode)
        {
            return false;
        }
        if (battleMode.IsStageType_Pve())
        {
            // 체킹이 성능상 이슈가 되지 않도록 체크
            if (false == attacker._JoinBattleFlag || false == this._JoinBattleFlag
                || (null != target && false == target._JoinBattleFlag))
            {
                return false;
            }

            // A summoned Unit is also excluded when its spawner has left the battle, so summons
            // drop out with their owner.
            if (attacker.AmISummonMonster() && attacker is Unit)
            {
                Unit ownerUnit = (attacker as Unit)._SummonComponent._Spawner;
                if (ownerUnit != null && false == ownerUnit._JoinBattleFlag)
                {
                    return false;
                }
            }
        }
        return true;
    }


    private BattleMode GetBattleMode()
    {
        return BattleManager.GetBattleMode();
    }

    public virtual bool IsCondition(eUnitCondition condition)
    {
        return false;
    }

    #endregion CheckTarget
    public void SetupDebug(bool withNetwork = false)
    {
    }

    /// <summary>
    /// Starts as an empty delegate so OnDrawGizmos can invoke it without a null check.
    /// </summary>
    protected Action _displayDebugInfo = delegate { };

    protected virtual void DisplayDebugInfo()
    {
    }

    protected virtual void DisplayDebugInfo_Network()
    {
    }

    /// <summary>
    /// Unity's editor gizmo callback: runs the debug info delegate first, then draws the collider
    /// boxes.
    /// </summary>
    private void OnDrawGizmos()
    {
        _displayDebugInfo();

        _BoxController.OnDrawGizmos();
    }

    #endregion protected
}
