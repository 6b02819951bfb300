/*
 * Implements the battle unit for a left/right-facing 2D fight. It keeps HP/MP and stats, turns
 * player or AI input into reserved states, moves a Rigidbody2D, and resolves attacks into damage,
 * knock-back interactions and buffs. Several calls depend on one another: SetValues must come
 * before the Init* calls that read the unit name and type; the cached rigidbody and collider
 * fields must be set before StartColliderAll; and _stat must exist before anything reads _HPMax.
 * Each frame, Update applies animation-driven velocity, OnCoUpdate runs input, state change, state
 * update, the battle managers and animation, and FixedUpdate steps the physics helper. A local hit
 * runs OnAttack, OnAttackCore, ApplyAttack, then LastAttackProc, and the result is packed into an
 * AttackInfo for the attack-success callback, which OnNetAttacked replays on the receiving side.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using SkillSystem;
using NodeCanvas.StateMachines;
using DataForm;
using StaticFunction;
using ExtensionMethods;
using Share.Standard.NGame.NLogic.NBattleInfo;
using Buff = SkillSystem.Buff;

/// <summary>
/// RequireComponent makes Unity add the animation, rigidbody, box collider and interaction
/// components whenever the script is attached, so the later GetComponent lookups for them find a
/// component.
/// </summary>
[RequireComponent(typeof(AnimationControl))]
[RequireComponent(typeof(Rigidbody2D))]
[RequireComponent(typeof(BoxCollider2D))]
[RequireComponent(typeof(InteractionControl))]
public class Unit : Actor, IEffectEvent, IBattleEventReceiver, IInputReceiver, IUnitPhysics
{
    /////////////////////////////////////////////////////////////////////////
    //variables
    private AnimationControl _aniControl;
    /// <summary>
    /// Cached by InitCollisionCheckPosition; StartColliderAll and StopColliderAll use this field
    /// directly, so that call must have run first.
    /// </summary>
    private BoxCollider2D _boxCollider;
    /// <summary>
    /// Filled lazily by the _Rigidbody getter; StartColliderAll and StopColliderAll read this field
    /// directly, so GetRigidbody must have run before them, which InitRigidBody does.
    /// </summary>
    private Rigidbody2D _rigidbody;
    /// <summary>
    /// Constraints captured by InitRigidBody, including the X freeze for max-weight units;
    /// StartColliderAll restores them after StopColliderAll(true) has set FreezeAll.
    /// </summary>
    private RigidbodyConstraints2D _backupConstraints;
    public GameObject _lastPlatform;
    protected MobaLevelupControl _mobaLevelupControl;
    protected UnitInputHandler _inputHandler;
    /// <summary>
    /// Fetched and initialised in InitComponentForBattle; SpawnProjectile and the network
    /// projectile sync methods need it.
    /// </summary>
    public Projectilor _projectilor;
    /// <summary>
    /// Handed to every projectile spawned; InitForBattle points it at ProjectileOnHitUnit, which is
    /// empty here so subclasses can react to projectile hits.
    /// </summary>
    protected Action<Actor> _projectileHitCallBack;
    /// <summary>
    /// Created by the CreatePlayer/MonsterSkillManagerAndStat paths; _HPMax, _MPMax, move speed,
    /// jump height and all damage maths read it, so it must exist before FullHP or any damage.
    /// </summary>
    public UnitStat _stat;
    private DamageColor _damageColor;
    public Transform _shadow;
    /// <summary>
    /// Gauge taken from the HUD by InitHPMPBar or InitMonsterHPMPBarFromPool; OnRegen calls
    /// TweenInit on it through InitMpHpBar.
    /// </summary>
    private HpMpBarBase _MpHpBar; 
    public int _waveNumber;
    public float _KnockBackDistance;
    /// <summary>
    /// Called by the _HPCurrent setter with the new HP and the max HP, only when the stored value
    /// actually changes.
    /// </summary>
    public Action<int, int> _OnChangeCurrentHp;
    /// <summary>
    /// HUD listeners receive this unit with current and max values; the HP one gets the clamped HP,
    /// the MP one fires from the _MPCurrent setter.
    /// </summary>
    public System.Action<Unit, int, int> _HUD_HpCallback;
    public System.Action<Unit, int, int> _HUD_MpCallback;

    /// <summary>
    /// Starts as a no-op, so summon skills create nothing until InitForBattle installs OnSummon.
    /// </summary>
    private Action<int, int> _onSummon = (info, skillLevel) => { };
    private eUnitDir _unitDir = eUnitDir.right;
    /// <summary>
    /// A no-op until Setup installs OnUpdate, so a unit that was never Setup ignores OnCoUpdate
    /// ticks.
    /// </summary>
    private Action<float> _onUpdate = (delta) => { };
    /// <summary>
    /// When false, OnAttack only tests targets, CheckReserveNextSkill never chains skills and
    /// SpawnSummon does nothing.
    /// </summary>
    public bool _isMine = true;
    private UniqueEffector _effector = new UniqueEffector();
    protected UnitPhysics _physics = new UnitPhysics();
    /// <summary>
    /// Every unit made by CreateSummon is added here; MySummonUnitDead takes it out again.
    /// </summary>
    public List<Unit> _mySummonUnits = new List<Unit>();
    public Vector2 _actionVelocity = Vector2.zero;
    /// <summary>
    /// Set by CalcDamageDirection or from a network packet; only x is used, as the ±1 side the last
    /// hit came from.
    /// </summary>
    public Vector2 _damageDir = Vector2.zero;
    /// <summary>
    /// Default three input skill slots; SetInputSkillSlot replaces the whole array.
    /// </summary>
    public eSkillSlot[] _inputSkillSlot = new eSkillSlot[] { eSkillSlot.slot01, eSkillSlot.slot02, eSkillSlot.slot03 };

    /// <summary>
    /// Invoked by OnDeadCallback with this unit; the default does nothing.
    /// </summary>
    public System.Action<Unit> _onDeadCallback = (unit) => { };
    /// <summary>
    /// A no-op until InitForBattle, so buffs, skill cooldowns and the normal-attack delay do not
    /// tick before then.
    /// </summary>
    private System.Action<float> _updateForBattle = (t) => { };
    /// <summary>
    /// Velocity set by OnMoveStart and reapplied by UpdateForceMove every frame while
    /// _UseAniVectorMove is true.
    /// </summary>
    private Vector2 _aniMoveVector = Vector2.zero;
    /// <summary>
    /// A dummy AI until SetupClientAI replaces it, so the AI methods can call _AI without a null
    /// check.
    /// </summary>
    protected IUnitAINC _ai = new DummyUnitAINC();
    /// <summary>
    /// Buffs recorded by SetupStateBuffs for chained skills; RemoveStateBuffs and PauseStateBuffs
    /// act on exactly this list.
    /// </summary>
    private List<Buff> _reservedRemoveBuffs = new List<Buff>();
    /// <summary>
    /// Exposed through _ApplyDamage and _CheckDead, which only have public setters.
    /// </summary>
    private bool _applyDamage = true;
    private bool _checkDead = true;

    public override AnimationControl _AniControl
    {
        get { return _aniControl; }
    }

    /// <summary>
    /// Static factory shared by all units; it must be assigned before any CreateSummon call, which
    /// invokes it directly.
    /// </summary>
    public static System.Func<DataForm.SummonInfo, Unit, int, Vector3, Unit> _CreateSummonUnit { get; set; }

    /// <summary>
    /// Identity record assigned by SetValues; the name, level, star and promotion properties read
    /// and write through it, so they fail until it is set.
    /// </summary>
    private DataTypes.UnitStatus _Status { get; set; }
    public eUnitType _UnitType { get; set; }

    /// <summary>
    /// Callers may replace the summon handler, but only this class can invoke it.
    /// </summary>
    public Action<int, int> _OnSummon
    {
        private get { return _onSummon; }
        set { _onSummon = value; }
    }

    public eUnitName _UnitName
    {
        get { return _Status._unitName; }
        set { _Status._unitName = value; }
    }
    public int _UnitStarIndex
    {
        get { return _Status._starIndex; }
        set { _Status._starIndex = value; }
    }
    public eUnitStarGrade _UnitStarGrade
    { get
        {
            // The grade is derived from the star index on every read rather than stored.
            return GetStarGrade(_UnitStarIndex);
        }
    }
    public static eUnitStarGrade GetStarGrade(int starIndex)
    {
        // Casts the shared utility's integer grade to the enum, so both must agree on numbering.
        return (eUnitStarGrade)BLUtils.GetStarGrade(starIndex);
    }
    public int _UnitWeaponTypeForTest { get; set; }
    public ePromotion _UnitPromotion
    {
        get { return _Status._promotion; }
        set { _Status._promotion = value; }
    }
    public int _UnitLevel
    {
        get { return _Status._level; }
        set { _Status._level = value; }
    }
    private CameraDirecter _CameraDirecter
    {
        // Looked up from the scene singleton on every access.
        get { return SingletonScene<CameraDirecter>.Instance; }
    }

    public eUnitRole _UnitRole { get; set; }
    public eUnitElement _UnitElement { get; set; }
    public string _UnitNickName { get; set; }

    public override bool _IsTowardRight
    {
        // Setting the same direction again does nothing; a real change mirrors the graphic once
        // through FlipGraphic and then stores the new _unitDir. The graphic's X scale sign and
        // _unitDir therefore stay in step only when facing changes go through this setter.
        get { return _unitDir == eUnitDir.right; }
        set
        {
            eUnitDir dirLast = _unitDir;
            eUnitDir dirNext = value == true ? eUnitDir.right : eUnitDir.left;

            if (dirLast != dirNext)
            {
                FlipGraphic();
                _unitDir = dirNext;
            }
        }
    }


    /// <summary>
    /// When false, Flip without force and InputMoveProc leave facing alone; Setup sets it back to
    /// true.
    /// </summary>
    public bool _CanTurnDir { get; set; }


    public float GetDirectionValueX(bool isTowardRight)
    {
        // Maps facing to the X of Vector2.right or Vector2.left: true gives 1 and false gives -1;
        // callers multiply speeds and offsets by it.
        return GetDirectionValueX(isTowardRight == true ? eUnitDir.right : eUnitDir.left);
    }

    public float GetDirectionValueX()
    {
        return GetDirectionValueX(_IsTowardRight);
    }

    public float GetDirectionValueX(eUnitDir dir)
    {
        return GetDirectionVector(dir).x;
    }

    public Vector2 GetDirectionVector(eUnitDir dir)
    {
        // Only eUnitDir.right yields Vector2.right; left, none and any other value all yield
        // Vector2.left.
        return dir == eUnitDir.right ? Vector2.right : Vector2.left;
    }

    public bool _IsLastAttack { get; set; }

    public MobaLevelupControl _MobaLevelupControl
    {
        get { return _mobaLevelupControl; }
    }
    public BuffManager _BuffManager { get; set; }
    public InteractionControl _InteractonControl { get; private set; }
    public UnitSummon _SummonComponent { get; set; }
    public Transform _UnitGraphic { get; set; }
    public Transform _PvpIcon { get; set; }

    public UniqueEffector _Effector
    {
        get { return _effector; }
    }
    public BLUnitPetController _PetController { get; set; }
    public BattleInfoTextManager _BattleInfoTextManager { get; private set; }

    /////////////////////////////////////////////////////////////////////////
    //functions
    public static bool CheckUnitType(eUnitType myUnitType, eUnitType unitType)
    {
        return (myUnitType == unitType);
    }

    public bool CheckUnitType(eUnitType unitType)
    {
        return (_UnitType == unitType);
    }

    public static bool AmIPlayer(eUnitType unitType)
    {
        return CheckUnitType(unitType, eUnitType.hero);
    }

    public static bool AmIMonster(eUnitType unitType)
    {
        return CheckUnitType(unitType, eUnitType.mob);
    }

    public static bool AmIElite(eUnitType unitType)
    {
        return CheckUnitType(unitType, eUnitType.elite);
    }

    public static bool AmIBoss(eUnitType unitType)
    {
        return CheckUnitType(unitType, eUnitType.boss);
    }

    public static bool AmIDisturb(eUnitType unitType)
    {
        return CheckUnitType(unitType, eUnitType.disturb);
    }

    public static bool AmIMonsterGroup(eUnitType unitType)
    {
        // Mob, elite, boss and disturb types all count as the monster group; RunAI uses this to
        // pick the tutorial's monster-AI switch.
        return AmIMonster(unitType) || AmIElite(unitType) || AmIBoss(unitType) || AmIDisturb(unitType);
    }

    public static bool AmINPC(eUnitType unitType)
    {
        return CheckUnitType(unitType, eUnitType.NPC);
    }

    public static bool AmIMinion(eUnitType unitType)
    {
        return CheckUnitType(unitType, eUnitType.minion);
    }

    public static bool AmIBuffMonster(eUnitType unitType)
    {
        return CheckUnitType(unitType, eUnitType.buff_monster);
    }

    public static bool AmIDestroyer(eUnitType unitType)
    {
        return CheckUnitType(unitType, eUnitType.Destroy_Mob);
    }

    public static bool AmITowerGroup(eUnitType unitType)
    {
        // Top turret, bottom turret and guardian make up the tower group.
        return CheckUnitType(unitType, eUnitType.topturret) || CheckUnitType(unitType, eUnitType.bottomturret) || CheckUnitType(unitType, eUnitType.guardian);
    }

    public bool AmIPlayer()
    {
        return AmIPlayer(_UnitType);
    }

    public bool AmIMonster()
    {
        return AmIMonster(_UnitType);
    }

    public bool AmIElite()
    {
        return AmIElite(_UnitType);
    }

    public bool AmIBoss()
    {
        return AmIBoss(_UnitType);
    }

    public override bool AmIDisturb()
    {
        return AmIDisturb(_UnitType);
    }

    public bool AmIMonsterGroup()
    {
        return AmIMonsterGroup(_UnitType);
    }

    public bool AmINPC()
    {
        return AmINPC(_UnitType);
    }

    public bool AmIMinion()
    {
        return AmIMinion(_UnitType);
    }

    public bool AmIBuffMonster()
    {
        return AmIBuffMonster(_UnitType);
    }

    public bool AmIDestroyer()
    {
        return AmIDestroyer(_UnitType);
    }

    public bool AmISummoned()
    {
        // A unit counts as summoned purely because a UnitSummon component is assigned to
        // _SummonComponent.
        return _SummonComponent != null;
    }

    public bool AmITowerGroup()
    {
        return AmITowerGroup(_UnitType);
    }

    public override bool AmISummonMonster()
    {
        // True only for a mob-type unit that also has a summon component.
        return AmIMonster() && AmISummoned();
    }

    /// <summary>
    /// Relies on eUnitType declaring topturret and Destroy_Mob as the two ends of one contiguous
    /// block, and includes both ends; reordering that enum changes the result.
    /// </summary>
    public bool AmIMobaGroup() { return _UnitType >= eUnitType.topturret && _UnitType <= eUnitType.Destroy_Mob; }

    public override bool IsFreezePositonX()
    {
        // Units whose knock-back weight from the stats table equals the physics maximum are
        // treated as pinned on X; InitRigidBody adds a FreezePositionX constraint for them.
        return GetWeight() == ConstValues.Game.Physics._maxWeight;
    }

    protected bool IsNoInteractionWeight()
    {
        // Weights at or above the no-interaction threshold make ApplyInteraction skip knock-type
        // interactions and fall through to a plain hit motion.
        return GetWeight() >= ConstValues.Game.Physics._noInteractionWeight;
    }

    public override bool IsNoBuffUnit()
    {
        // Turrets, the guardian and Destroy_Mob units report that they take no buffs, and so does
        // any unit whose role is wall.
        switch (_UnitType)
        {
            case eUnitType.topturret:
            case eUnitType.bottomturret:
            case eUnitType.guardian:
            case eUnitType.Destroy_Mob:
                return true;
        }

        switch (_UnitRole)
        {
            case eUnitRole.wall:
                return true;
        }

        return false;
    }

    public bool IsRole(eUnitRole role)
    {
        return _UnitRole == role;
    }

    public bool IsRoleWall()
    {
        return IsRole(eUnitRole.wall);
    }

    public bool IsRoleSuicide()
    {
        return IsRole(eUnitRole.suicide);
    }

    public bool IsRoleCharge()
    {
        return IsRole(eUnitRole.charge);
    }

    public float _NormalAttackRange
    {
        get
        {
            // Reads the target range of the slot01 normal attack; a unit with no such skill data
            // reports 0.
            DataForm.ActiveSkill skillData = GetActiveSkillData(eAtkType.normal, eSkillSlot.slot01);

            return skillData == null ? 0 : skillData._Target_Range;
        }
    }
    public float _NormalAttackHeight { get; set; }

    public float _MassRateOnSkill
    {
        get
        {
            // Takes the mass rate of whichever skill the current state is using, or 1 when there
            // is no state or skill data; SetupMassRateOnSkill multiplies the table weight by it.
            DataForm.ActiveSkill skillData = GetActiveSkillData();

            return skillData == null ? 1 : skillData._Mass_Rate;
        }
    }
    public SkillManager _SkillManager { get; set; }

    public bool _ShowCemetery { get; set; }

    public  int _HPMax
    {
        get
        {
            // Total MaxHp stat times both scale factors, truncated to int; for example 1000 × 1.2
            // × 0.5 gives 600. It reads _stat, so it throws until a stat has been created.
            return (int)(_stat.GetTotalStatValue(eProperty.MaxHp) * _HPMaxScale * _HpMaxWarPointScale);
        }
    }

    public int _MPMax { get { return (int)_stat.GetTotalStatValue(eProperty.MaxMp); } }

    private  float _hpmaxScale = 1;

    public  float _HPMaxScale
    {
        get { return _hpmaxScale; }
        set { _hpmaxScale = value; }
    }

    private float _hpmaxWarPointScale = 1;
    public float _HpMaxWarPointScale
    {
        get { return _hpmaxWarPointScale;}
        set { _hpmaxWarPointScale = value; }
    }

    public virtual int _HPCurrent
    {
        get { return _hpCurrent; }
        set
        {
            // An assignment equal to the stored value is ignored and fires no callback. Otherwise
            // the value is clamped to 0.._HPMax and both listeners receive the clamped value; with
            // a max of 500, storing 530 keeps 500 and storing -20 keeps 0.
            if (_hpCurrent != value)
            {
                _hpCurrent = Mathf.Clamp(Mathf.Min(value, _HPMax), 0, _HPMax); //value로만 하면 최대 체력보다 커질수 있다.
                if(_OnChangeCurrentHp != null )
                {
                    _OnChangeCurrentHp(_hpCurrent,_HPMax);
                }
                if(_HUD_HpCallback !=null)
                    _HUD_HpCallback(this, _hpCurrent, _HPMax);
            }
        }
    }

    [SerializeField]
    private int _hpCurrent;

    public int _MPCurrent
    {
        // The stored value is clamped to 0.._MPMax; with a max of 100, adding 30 to 90 stores 100.
        get { return _mpCurrent;}
        set
        {
            if (_mpCurrent != value)
            {
                if (_HUD_MpCallback != null)
                    _HUD_MpCallback(this, value, _MPMax);
            }
            if (IsFreeMana())
            {
                _mpCurrent = _MPMax;
                return;
            }
            _mpCurrent = Mathf.Clamp(value, 0,_MPMax);
            
        }
    }

    [SerializeField]
    private int _mpCurrent;

    private bool IsFreeMana()
    {
        return false;
    }

    public void FullHP()
    {
        // Goes through the setter, so the HP listeners fire whenever HP was below max.
        _HPCurrent = _HPMax;
    }

    public void FullMP()
    {
        _MPCurrent = _MPMax;
    }

    public void SetCurrentHP(float percent)
    {
        // Converts a percent of _HPMax into absolute HP through BLUtils.GetPercentValue and stores
        // it through the clamping setter.
        int hp = (int)BLUtils.GetPercentValue(_HPMax, percent);
        _HPCurrent = hp;
    }

    public void RecoveryHP(float percent, bool showNumber, bool playSound, bool isWaveRecovery = true)
    {
        // The percent form converts to a truncated int amount and always shows the recovery
        // effect; unlike the int overload, it defaults to wave recovery, which is kept out of the
        // battle statistics.
        int add = (int)BLUtils.GetPercentValue(_HPMax, percent);
        RecoveryHP(add, showNumber, playSound,true, isWaveRecovery);
    }

    public void RecoveryHP(int add, bool showNumber, bool playSound = true, bool showEffect = true , bool isWaveRecovery  = false)
    {
        // Adds through the _HPCurrent setter, so HP is capped at _HPMax, but the text, sound and
        // statistics still report the full requested amount.
        _HPCurrent += add;
        if (showNumber) ShowTextRecoveryHP(add);
        if (playSound) PlayRecovryHPSound();
        if(showEffect) PlayEffect(ConstValues.EffectCommon._effectRecoveryHP);

        // Only recovery not marked as wave recovery is counted by BattleStatisticsManager.
        if(!isWaveRecovery)
            BattleStatisticsManager._Instance.AddRecoveryValue(this, add);
    }

    public void RecoveryMP(int add, bool showNumber)
    {
        // MP is added through the clamping _MPCurrent setter; only the number text is optional.
        _MPCurrent += add;
        if (showNumber) ShowTextRecoveryMP(add);
    }

    void ShowTextRecoveryHP(float value, Actor attacker = null)
    {
        // HP and MP recovery numbers appear at the bottom socket with fixed HUD types, whatever
        // the attacker.
        MakeHudDisplayPoint(eHudType.hp_recovery, attacker, GetSocketTransBottom(), value);
    }

    void ShowTextRecoveryMP(float value, Actor attacker = null)
    {
        MakeHudDisplayPoint(eHudType.mp_recovery, attacker, GetSocketTransBottom(), value);
    }

    void ShowTextMiss(Actor attacker)
    {
        // Miss and resist texts go through GetHudType, so their colour follows the attacker/target
        // relation tables below.
        MakeHudDisplayPoint(GetHudType(attacker, eDamageType.miss), attacker, GetSocketTransBottom(), null);
    }

    public void ShowTextResist(Actor attacker)
    {
        MakeHudDisplayPoint(GetHudType(attacker, eDamageType.resist), attacker, GetSocketTransBottom(), null);
    }

    public void ShowTextSkillInterception(Actor attacker = null)
    {
        // Shown at the body socket rather than the bottom socket used by the recovery and miss
        // texts.
        MakeHudDisplayPoint(eHudType.skill_interception, attacker, GetSocketTransBody(), null);
    }

    public void ShowTextDamage(UIBattleInfo uiInfo,eHudType type, Actor attacker, Transform followTarget, object option = null )
    {
        MakeHudDisplayPoint(uiInfo,type, attacker, followTarget, option);
    }
    /////////////////////////////////////////////////////////////////////////////////////////
    public void MakeHudDisplayPoint(eHudType type, Actor attacker, Transform followTarget, object option = null)
    {
        // Every HUD text overload forwards to _BattleInfoTextManager, which InitForNormal creates;
        // calling them before that throws a NullReferenceException.
        _BattleInfoTextManager.MakeHudDisplayPoint(type, attacker, followTarget, option, true);
    }

    /// <summary>
    /// 하나의 UI에서만 사용하기 위해 만들었다.
    /// </summary>
    /// <param name="uiInfo"></param>
    /// <param name="type"></param>
    /// <param name="attacker"></param>
    /// <param name="followTarget"></param>
    /// <param name="option"></param>
    public void MakeHudDisplayPoint(UIBattleInfo uiInfo, eHudType type, Actor attacker, Transform followTarget, object option = null)
    {
        _BattleInfoTextManager.MakeHudDisplayPoint(uiInfo,type, attacker, followTarget, option, true);
    }

    /// <summary>
    /// 최근에 ui 하나로만 사용하고자 만든 함수.
    /// </summary>
    /// <param name="uiHUD"></param>
    /// <param name="type"></param>
    /// <param name="attacker"></param>
    /// <param name="followTarget"></param>
    /// <param name="option"></param>
    public void MakeHudDisplayPoint(UIHUD uiHUD, eHudType type, Actor attacker, Transform followTarget, object option = null)
    {
        _BattleInfoTextManager.MakeHudDisplayPoint(uiHUD, type, attacker, followTarget, option, true);
    }
    //////////////////////////////////////////////////////////////////////////////////

    public bool IsMaxHP()
    {
        // An exact comparison with _HPMax; since the setter clamps, HP only reaches this through
        // FullHP or a gain that hits the cap.
        return _HPCurrent == _HPMax;
    }

    public bool IsMaxMP()
    {
        return _MPCurrent == _MPMax;
    }

    private bool CheckDeadHp(int hp)
    {
        // Zero or below counts as dead; the setter never stores less than 0, so in practice this
        // means HP equals 0.
        return hp <= 0;
    }

    private bool CheckDeadHp()
    {
        return CheckDeadHp(_HPCurrent);
    }

    public override bool IsDead()
    {
        return CheckDeadHp(_HPCurrent);
    }

    public bool _IsGameLeave { get; set; }
    public int _NormalAttackComboMax { get; protected set; } 

    private bool IsLastNormalAttackCombo(DataForm.ActiveSkill skillData)
    {
        // Only normal attacks can be the last combo hit; skill, jump and other attack types return
        // false here.
        if (skillData._Atk_Type_Idx != eAtkType.normal) return false;

        return IsLastNormalAttackCombo(skillData._Skill_Slot_Num);
    }

    protected override bool IsLastNormalAttackCombo(eSkillSlot slot)
    {
        // A slot counts as the last combo hit once its numeric value reaches the combo count; with
        // _NormalAttackComboMax 3, the slot whose value is 3 is last and lower slots are not.
        return (int)slot >= _NormalAttackComboMax;
    }

    public static IUnitManager _UnitManager { get; set; }

    public bool _PlayHitSuccessFlag { get; set; }

    /////////////////////////////////////////////////////////////////////////
    public virtual bool IsImmortal()
    {
        // A player is immortal while the stage boss cut scene plays and during the intro tutorial.
        // Any unit with the suicide role is immortal as well, so OnDamage never lowers its HP.
        if (SingletonScene<StageBossCutSceneControl>.Instance._isPlaying 
            && AmIPlayer()) /// 보스컷씬 재생중인 유닛이 플레이어면
            return true;

        if (SingletonMono<TutorialManager>.Instance.IsIntroTutorial()
            && AmIPlayer())
            return true;

        return IsRoleSuicide();
    }

    public bool IsGuildBossSaturday()
    {
        // True only for a boss on the guild's Saturday boss day; OnDamage then skips the HP loss
        // while still showing the damage.
        return QueryData._Guild.IsSaturdayBoss() && AmIBoss();
    }

    /// <summary>
    /// Resets a unit for (re)use: new entity ID, animation, collider layer, jump counts, scale,
    /// physics, conditions and shadow, then full HP/MP and the first state. _stat must already
    /// exist because FullHP reads _HPMax, and the cached collider and rigidbody fields must be set
    /// because SetupPhysics calls StartColliderAll.
    /// </summary>
    public override void Setup()
    {
        base.Setup();

        // Any polymorph sprite left over from a previous life is destroyed before the animation
        // control is set up again.
        DestroyPolyMorph();

        _CanTurnDir = true;
        _lastPlatform = null;
        _waveNumber = 0;

        // Each Setup issues a fresh entity ID, so HUD gauges and manager lookups keyed by the old
        // ID no longer match this unit.
        _EntityID = BattleManager.CreateEntityID();

        _AniControl.Setup();
        SetupColliderLayer(eUnitCollideThroughState.Through);
        RestoreJumpProperty();
        SetupOriginalScale();
        SetupPhysics(_UnitRole);
        SetupCondition();
        SetupShadow();

        // OnCoUpdate does nothing until this assignment.
        _onUpdate = new System.Action<float>(OnUpdate);

        FullHP();
        FullMP();

        // Units whose skeleton has a start animation enter the start state; all others are forced
        // straight into standing.
        if (_AniControl.IsExistAnimation(eUnitAnimation.start))
        {
            ChangeState(eUnitStateType.start, true);
        }
        else
        {
            ChangeState_StandingForce();
        }
    }

    private void SetupPhysics(eUnitRole role)
    {
        // Re-enables colliders and restores the rigidbody constraints before the physics helper
        // applies the role's settings.
        StartColliderAll();
        _physics.SetupPhysics(role);
    }

    private void SetupCondition()
    {
        _condition.Setup();
    }

    /// <summary>
    /// Adds the battle-side parts on top of InitForNormal: effector, projectilor, interaction and
    /// level-up components, default mass and active colliders. It also installs the battle tick and
    /// summon callbacks, which start out as no-ops.
    /// </summary>
    public virtual void InitForBattle()
    {
        InitForNormal();
        InitComponentForBattle();

        SetMassDefault();
        StartColliderAll();
        _updateForBattle = new System.Action<float>(UpdateForBattle);
        _OnSummon = new System.Action<int,int>(OnSummon);
        _projectileHitCallBack = ProjectileOnHitUnit;

        // Transform.Find returns null when the unit has no PvP icon child, so _PvpIcon may be null
        // afterwards.
        _PvpIcon = _Transform.Find(ConstValues.ObjectName._namePvpIcon);
    }


    /// <summary>
    /// Builds the non-battle parts in a fixed order: buffs, facing, physics, dash timers, spine,
    /// states, hit boxes, rigidbody, sockets, hit stop, shadow, input, platform collider, collider
    /// box, check points, guardian wall and default movement. SetValues must have run first, since
    /// InitSpine, InitRigidBody and InitSocketTrans read the unit name and type.
    /// </summary>
    public void InitForNormal()
    {
        // A new BuffManager is made on every call, dropping any buffs the previous one held.
        _BuffManager = new BuffManager();
        _BuffManager.Init(this,BattleManager.IsStageType_PvpMoba());
        
        // The setter only flips the graphic when the stored direction was left, so a reused unit
        // that was facing left is turned back with a single flip.
        _IsTowardRight = true;

        InitPhysics();
        InitDashValue();
        InitSpine();
        InitStates();
        InitHitbox();
        // InitRigidBody reads the knock-back weight by unit name to decide on the X freeze, then
        // backs up the constraints that StartColliderAll restores.
        InitRigidBody();
        InitSocketTrans();
        InitHitStop();         // 스파인이 초기화 된 후에 실행해야됨
        InitShadow();
        InitInputHandler();
        InitPlatformCollider();
        // The collider box is looked up under the spine object, so this must follow InitSpine.
        InitBoxControl(_AniControl.GetSpineObject());
        InitCollisionCheckPosition();
        InitGuardianWall();
        SetMoveDefault();

        // Created last; the HUD text methods above depend on it.
        _BattleInfoTextManager = new BattleInfoTextManager(this);
    }

    private void InitPhysics()
    {
        // Points FixedUpdate at the physics step; until then FixedUpdate runs the empty default
        // delegate.
        _physics.Init(this);
        _onFixedUpdate = OnFixedUpate;
    }

    public void SetEmptyFixedUpdate()
    {
        // Swaps the FixedUpdate work for a no-op, which stops physics steps until InitPhysics runs
        // again.
        _onFixedUpdate = () => { };
    }

    public void SetupGuardianWallCheck()
    {
        _physics.SetupGuardianWallCheck();
    }

    private void InitBoxControl(GameObject spineObj)
    {
        // Initialises the box controller on the unit's layer and hands it the collider-box child,
        // or null when the spine hierarchy has none.
        string nameCollideBox = ConstValues.ObjectName._nameColliderBox;
        Transform transCollideBox = spineObj.FindChildRecursively(nameCollideBox);
        _BoxController.Init(this, this.gameObject.layer);
        _BoxController.SetCollider(null == transCollideBox ? null : transCollideBox.gameObject);

    }

    private void InitDashValue()
    {
        // Clears the dash flags and timers at indices 0 to 2 of the per-direction arrays.
        for (int i = 0; i < 3; ++i)
        {
            _dashCondition[i] = false;
            _dashTerm[i] = 0.0f;
        }
    }

    protected virtual void InitComponentForBattle()
    {
        // Wires the components needed only in battle. The BuffManager fallback and the
        // MobaLevelupControl creation each happen only while their field is still null, so calling
        // this again keeps the existing instances.
        _effector.Init(this);

        _projectilor = GetComponent<Projectilor>();
        // The Projectilor is taken from the GameObject and initialised directly, so units that run
        // this need that component attached.
        _projectilor.Init(this);

        if (_BuffManager == null)
        {
            _BuffManager = GetComponent<BuffManager>();
            _BuffManager.Init(this,BattleManager.IsStageType_PvpMoba());
        }

        _InteractonControl = GetComponent<InteractionControl>();

        if (null == _mobaLevelupControl)
        {
            _mobaLevelupControl = gameObject.AddComponent<MobaLevelupControl>();
            _mobaLevelupControl.Init(this);
        }
    }

    public void NetSyncProjecTileDead(long index, bool nextAni)
    {
        _projectilor.SetNetSyncDead(index, nextAni);
    }

    public void NetSyncProjecTileCreate(long index)
    {
        _projectilor.SetNetSyncProjecTileCreate(index);
    }
    

    public void InitDamageColor()
    {
        // Adds the DamageColor component once; ChangeBodyColor_Hit does nothing until this has
        // run.
        if (_damageColor == null)
        {
            _damageColor = gameObject.AddComponent<DamageColor>();
            _damageColor.Init(this);
        }
    }

    public void Exit()
    {
        // Stopping the AI also drops a moving unit back to standing (see StopAI).
        StopAI();
    }

    public void SetValues(eUnitType unitType, eUnitName unitName, int unitLevel, eUnitRole unitRole, eUnitElement element)
    {
        // This overload builds a fresh status at star index 1 with Lower promotion, then stores
        // everything through the four-argument overload.
        int starIndex = 1;

        ePromotion promotion = ePromotion.Lower;

        DataTypes.UnitStatus status = new DataTypes.UnitStatus();
        status._unitName = unitName;
        status._level = unitLevel;
        status._starIndex = starIndex;
        status._promotion = promotion;
        SetValues(unitType, status, unitRole, element);
    }

    /// <summary>
    /// 최근 PVE/PVP 'TEST' 씬에서 사용하기 위해 만듦. 원래 스킬레벨의 출처는 Hero_Dungeon_Enemy Table 이었으나,
    /// 특정 유저의 캐릭터의 몬스터가 다른 모든 유저의 필드에 스킬레벨 동봉하여 나오는 현상 발생
    /// => 특정 유저 몬스터 스킬 레벨을 특정 유저만 사용해야 하므로 SkillLevel은 Data(룸/캐릭터별)에서만 관리하도록 변경
    /// </summary>
    /// <param name="enemyInfo"></param>
    public void SetSkillLevels(Model.Hero_Dungeon_Enemy enemyInfo)
    {
        _SkillManager.SetSkillLevels(enemyInfo);
    }

    public void SetValues(int level, int skillLevel)
    {
        // Rebuilds the status from the current type, name, role and element with the new level,
        // which also resets the star index to 1 and promotion to Lower.
        SetValues(_UnitType, _UnitName, level, _UnitRole, _UnitElement);
    }

    /// <summary>
    /// skillLevel은 이제 몬스터 생성시 할당하지 않고 유닛을 생성하고 난 후에 할당
    /// </summary>
    /// <param name="unitType"></param>
    /// <param name="status"></param>
    /// <param name="unitRole"></param>
    /// <param name="unitElement"></param>
    public void SetValues(eUnitType unitType, DataTypes.UnitStatus status, eUnitRole unitRole, eUnitElement unitElement)
    {
        // Only stores identity; stats, states and skills come later from the
        // Create...SkillManagerAndStat and Init calls, which read these values.
        _UnitType = unitType;
        _Status = status;
        _UnitRole = unitRole;
        _UnitElement = unitElement;
    }

    public void CreatePlayerSkillManagerAndStat(QueryForm.HeroInfoData heroInfoData, bool isFullHPMP = true)
    {
        // Order matters. The skill manager is built from the hero info first, because
        // InitSkillState reads its skill lists and UnitStat takes it as an argument. SetupLevel
        // then applies the level with attack and defence levels of 0.
        bool isPVP = BattleManager.IsStageType_PvpMoba();

        _SkillManager = new SkillManager(this, heroInfoData, 0, isPVP);

        InitSkillStateAndCreateStat(
            () => { _stat = new UnitStat(_Status,_SkillManager, _Status._heroInfoData);},
            isFullHPMP
            );
        SetupLevel(_UnitLevel, 0, 0, isFullHPMP);
    }

    public void CreateMonsterSkillManagerAndStat(int skillLevel = 0, bool isFullHPMP = true)
    {
        // The monster variant passes no hero info and an explicit skill level, and builds a stat
        // from name and level alone.
        bool isPVP = BattleManager.IsStageType_PvpMoba();

        _SkillManager = new SkillManager(this, null, skillLevel, isPVP);

        InitSkillStateAndCreateStat(() => { _stat = new UnitStat(_Status._unitName, _Status._level); }, isFullHPMP);
        
        SetupLevel(_UnitLevel, 0, 0, isFullHPMP);
    }

    void InitSkillStateAndCreateStat(Action statCreate, bool isFullHPMP = true)
    {
        // Adds the skill and attack states before creating the stat, then optionally fills HP and
        // MP, which needs the stat that statCreate has just made.
        InitSkillState();
        statCreate();

        if (isFullHPMP)
        {
            FullHP();
            FullMP();
        }
    }

    protected override void ChangeTeamLayerProc(eTeamType teamType)
    {
        // After the base class moves the unit to its team layer, the platform collider is put back
        // on BGPlatformCol and every object under the effects child moves to the attack layer of
        // the new team.
        base.ChangeTeamLayerProc(teamType);

        if (_unitPlatformCollider != null)
        {
            _unitPlatformCollider.gameObject.layer = (int)(eLayerType.BGPlatformCol);
        }

        GameObject effects = gameObject.FindChild(ConstValues.ObjectName._pathEffects);

        if (null != effects)
        {
            effects.ChangeLayersRecursively(GetLayerAttack());
        }
    }

    public void SetupDefaultTeam(eUnitType unitType)
    {
        // Heroes join the home team and every other type joins away, with no team colour.
        eTeamType teamType = unitType == eUnitType.hero ? eTeamType.home : eTeamType.away;
        ChangeTeam(teamType, Share.Standard.NGame.NLogic.NGroup.E_Team.Enum.None);
    }

    public void ClearMpHpBar()
    {
        // Only monster-side units release their gauge here: the HUD drops the gauge registered
        // under _EntityID and the bar is readied for reuse. Players and NPCs keep theirs.
        if (_MpHpBar != null && AmIPlayer() == false && AmINPC() == false)
        {
            //몬스터인 경우
            UIBattleInfo info = GetUIBattleInfo();
            if( null != info)
            {
                info._hud.RemoveGagues(_EntityID);
            }
            _MpHpBar.ReCicleReady();
        }
    }

    private void InitMpHpBar()
    {
        // Requires _MpHpBar; OnRegen calls this.
        _MpHpBar.TweenInit();
    }

    public void InitHPMPBar()
    {
        // Monsters take a pooled gauge and everything else a newly created one, both anchored to
        // the bottom socket; nothing happens when no battle UI exists.
        UIBattleInfo info = GetUIBattleInfo();
        if (null != info)
        {
            if (AmIMonster())
            {
                _MpHpBar = info._hud.CreateMonsterGauageFromPool(GetSocketTransBottom(), this);
            }
            else
            {
                _MpHpBar = info._hud.CreateGague(GetSocketTransBottom(), this);
            }

            info.SetupUnitHUD(this);
        }
    }

    public void InitMonsterHPMPBarFromPool()
    {
        UIBattleInfo info = GetUIBattleInfo();
        if (null != info)
        {
            _MpHpBar = info._hud.CreateMonsterGauageFromPool(GetSocketTransBottom(), this);
            info.SetupUnitHUD(this);
        }
    }

    public void SetupSummmonObjGagueColor()
    {
        // Only re-runs the HUD setup for a gauge that already exists, for example to refresh a
        // summoned object's colours.
        UIBattleInfo info = GetUIBattleInfo();
        if (null != info)
        {
            info.SetupUnitHUD(this);
        }
    }

    protected void InitCollisionCheckPosition()
    {
        // Caches the box collider used by StartColliderAll and StopColliderAll, and gives the
        // physics helper its collision check points.
        _boxCollider = GetComponent<BoxCollider2D>();
        _physics.InitCheckPoints(_Transform, _boxCollider);
    }

    protected override void InitRigidBody()
    {
        Rigidbody2D rigidBody = GetRigidbody();

        // Pinned units (see IsFreezePositonX) keep their current constraints plus a freeze on X.
        if (IsFreezePositonX())
        {
            rigidBody.constraints = rigidBody.constraints | RigidbodyConstraints2D.FreezePositionX;
        }

        // This backup is what StartColliderAll restores, so any constraints changed later without
        // updating it are replaced on the next StartColliderAll.
        _backupConstraints = rigidBody.constraints;
    }

    //============================================================================
    void Update()
    {
        // Unity calls Update once per rendered frame; only animation-driven velocity is applied
        // here, while the rest of the per-tick work goes through OnCoUpdate.
        UpdateForceMove();
    }

    protected override void OnCoUpdate(float delta)
    {
        // Per-tick entry from the base class; it forwards to _onUpdate, which is a no-op before
        // Setup.
        _onUpdate(delta);
    }

    private void OnUpdate(float delta)
    {
        // One tick reads input, applies any reserved state change, and updates the current state
        // unless hit stop is holding the pose. It then runs the battle managers, animation, dash
        // timers and the pet.
        _inputHandler.UpdateInput();
        ChangeState();

        if (GetCurrentState() != null && _hitStop.IsPlaying() == false)
        {
            GetCurrentState().Update(delta);
        }

        _updateForBattle(delta);
        _AniControl.DoUpdate(delta);
        UpdateDashCondition(delta);

        if (null != _PetController)
        {
            _PetController.BLUpdate(delta);
        }
    }

    public void SetShadowActive(bool show)
    {
        if(null == _shadow)
        {
            return;
        }
        // show is forced false when the shadow optimisation flag is off, or while the unit is a
        // ghost, stealthed, inside a forest or of disturb type.
        if (!SingletonMono<BattleOptimization>.Instance.GetOptimizationFlag(eOptimizationFlagType.Comm_UnitShadow))
        {
            show = false;
        }
        else if (IsCondition(eUnitCondition.Ghost) ||
            IsCondition(eUnitCondition.Stealth) ||
            IsCondition(eUnitCondition.Enter_Forest) ||
            AmIDisturb())
        {
            show = false;
        }

        // The GameObject is only toggled when its active state differs from the requested one.
        if(_shadow.gameObject.activeSelf != show)
            _shadow.gameObject.SetActive(show);
    }
    
    public void UpdateShadowActive()
    {
        // The shadow shows only while the unit is grounded, subject to the hiding rules above; the
        // simple condition add and remove methods call this so the shadow follows them.
        SetShadowActive(IsGround());
    }

    protected virtual void UpdateForBattle(float dt)
    {
        // Runs only after InitForBattle. It ticks buffs, skill cooldowns and the normal-attack
        // delay, then refreshes buff icons when a battle UI exists.
        _BuffManager.OnUpdate(dt);
        _SkillManager.OnUpdate(dt);
        UpdateNormalAttackDelay(dt);

        UIBattleInfo info = GetUIBattleInfo();
        if (null != info)
        {
            info._hud.UpdateBuffIcon(this);
        }
    }

    void FixedUpdate()
    {
        // Unity calls this on each physics step; the delegate is either OnFixedUpate or the empty
        // action from SetEmptyFixedUpdate.
        _onFixedUpdate();
    }

    private void OnFixedUpate()
    {
        // A disabled component skips the physics step.
        if (enabled == false) return;
        _physics.UpdatePhysics(Time.fixedDeltaTime);
    }

    void UpdateForceMove()
    {
        // While animation-driven movement is on, stun, shake and freeze states cancel it through
        // OnStop. Only non-zero components overwrite the rigidbody velocity, so a zero Y leaves
        // the current vertical speed and gravity alone.
        if (_UseAniVectorMove)
        {
            if (IsStateCanNotUseMoveInput())
            {
                OnStop();
            }

            if (_aniMoveVector.x != 0)
            {
                SetVelocityX(_aniMoveVector.x);
            }
            if (_aniMoveVector.y != 0)
            {
                SetVelocityY(_aniMoveVector.y);
            }
        }
    }

    public bool IsBeingBlock()
    {
        // True when anything on the ground-collider layer lies ahead within the ray distance.
        return null != RaycastToLayerType(CalcRayDistance(true)).collider;
    }

    public bool IsWallOn(bool forward, eLayerType layerType = eLayerType.BGGroundCol)
    {
        RaycastHit2D rayHit = RaycastToLayerType(CalcRayDistance(forward), layerType);
        // Only colliders tagged as walls count; other ground colliders ahead return false.
        return null != rayHit.collider && rayHit.collider.CompareTag(ConstValues.Tags._wall);
    }

    private float CalcRayDistance(bool forward)
    {
        // The ray is the longer of collider radius plus 0.05 and 40% of move speed; radius 0.5 and
        // speed 2 give max(0.55, 0.8) = 0.8. Backward checks negate the length.
        float distance = Mathf.Max(_BoxController.GetColliderRadius() + 0.05f, GetMoveSpeed() * 0.4f);
        if (forward == false) distance *= -1;
        return distance;
    }

    private RaycastHit2D RaycastToLayerType(float distance, eLayerType layerType = eLayerType.BGGroundCol)
    {
        // Casts from the unit position to a point level with the body socket, offset along the
        // facing; a negative distance therefore points behind the unit.
        Vector3 dest = GetSocketTransBody().position + new Vector3(distance * GetDirectionValueX(),0);
        // The mask is looked up by the enum name, so each eLayerType value used here must match a
        // Unity layer name exactly.
        return Physics2D.Linecast(_Position, dest, LayerMask.GetMask(layerType.ToString()));
    }
    // //////////////////////////////
    // UnitState
    public EffectBase PlayStateEffects(UnitState.EffectInfo info)
    {
        // Null info gives null; otherwise the effector plays and manages the effect with the
        // info's delay and attack speed.
        if (info == null) return null;
        EffectBase effectBase = _Effector.PlayEffectWithManage(
            info._resName,
            info._delay,
            info._atkSpeed);
        return effectBase;
    }

    /// <summary>
    /// Set by OnMoveStart and cleared by OnPushStart, OnStop and any successful ChangeState(bool);
    /// while it is true, UpdateForceMove keeps pushing _aniMoveVector.
    /// </summary>
    private bool _UseAniVectorMove { get; set; }

    public override Vector2 GetDirectionVector()
    {
        return _IsTowardRight == true ? Vector2.right : Vector2.left;
    }

    public float GetDirectionY()
    {
        // Returns the current vertical velocity, which OnPushStart and OnMoveStart add to the
        // animation's Y push.
        return GetVelocityY();
    }

    public override Rigidbody2D GetRigidbody()
    {
        return _Rigidbody;
    }

    private Rigidbody2D _Rigidbody
    {
        get
        {
            // Lazily caches the Rigidbody2D so GetComponent runs only once.
            if (null == _rigidbody)
            {
                _rigidbody = GetComponent<Rigidbody2D>();
            }
            return _rigidbody;
        }
    }

    public Vector2 GetVelocity()
    {
        return GetRigidbody().velocity;
    }

    public float GetVelocityX()
    {
        return GetVelocity().x;
    }

    public float GetVelocityY()
    {
        return GetVelocity().y;
    }

    public void SetVelocity(Vector2 vel, bool backupVel = false)
    {
        SetVelocity(vel.x, vel.y, backupVel);
    }

    public void SetVelocityX(float value, bool backupVel = false)
    {
        SetVelocity(value, GetVelocityY(), backupVel);
    }

    public void SetVelocityY(float value, bool backupVel = false)
    {
        SetVelocity(GetVelocityX(), value, backupVel);
    }

    public void SetVelocity(float x, float y, bool backupVel = false)
    {
        // Does nothing when no Rigidbody2D is found.
        if (null == GetRigidbody()) return;

        // With backupVel, a non-zero previous velocity goes to the physics helper's reserve before
        // being overwritten; a zero velocity is not stored.
        if (backupVel)
        {
            Vector2 lastVelocity = GetVelocity();
            if (lastVelocity != Vector2.zero)
            {
                _physics.SetVelocityReserved(lastVelocity);
            }
        }

        GetRigidbody().velocity = new Vector2(x, y);
    }

    public void ClearPhysiscs()
    {
        // Zeroes velocity and resets the physics helper, as done whenever a unit's battle state is
        // reset.
        SetVelocity(Vector2.zero);
        _physics.Reset();
    }

    public override float GetMoveSpeed()
    {
        // The move speed stat times a rate from the base-stats table (1 when the row is missing).
        // Charge and suicide units add a balance-table acceleration to that rate, so stat 3, rate
        // 1.0 and bonus 0.5 give 4.5.
        float bonusRate = GetMoveSpeedRate();
        
        if (IsRoleCharge() || IsRoleSuicide())
        {
            float addValue = GameData.GetBalanceTableValueByFloat(DataForm.Balance.Suicide_Monster_MoveSpeed_Acceleration);
            bonusRate += addValue;
        }
        
        return _stat.GetTotalStatValue(eProperty.MoveSpeed) * bonusRate; 
    }

    private float GetMoveSpeedRate()
    {
        DataForm.BaseStats data = GetTableBaseStatsData();
        return null== data ? 1 : data.MoveSpeed_Rate;
    }

    // 공격 속도
    public override float GetAtkSpeed()
    {
        // The stat is stored as a percent: 120 becomes 1.2.
        return _stat.GetTotalStatValue(eProperty.AtkSpeed) * 0.01f;
    }


    /////////////////////////////////////////////////////////////////////////
    // 애니메이션 이벤트
    public void OnLastAttack()
    {
        // Animation-event handler; the flag set here is what IsLastAttack reports, and the current
        // state is told as well.
        _IsLastAttack = true;
        GetCurrentState().OnLastAttack();
    }

    public void OnPushStart(int index)
    {
        // A one-shot push from the animation. X is the animation vector times facing, Y adds the
        // animation's Y to the current vertical speed, and any running animation-driven move
        // stops.
        if (CanDoMoveEvent() == false)
        {
            return;     //일단 컷.
        }

        Vector3 aniVector = _AniControl.GetAnimationPushVector(index);
        SetVelocity(new Vector2(aniVector.x * GetDirectionX(), GetDirectionY() + aniVector.y));
        _UseAniVectorMove = false;
    }

    public void OnMoveStart(int index)
    {
        // Unlike OnPushStart, this stores the vector so UpdateForceMove reapplies it every frame
        // until OnStop or a state change clears the flag.
        if (CanDoMoveEvent() == false)
        {
            return;
        }
        Vector3 aniVector = _AniControl.GetAnimationMovingVector(index);
        _aniMoveVector = new Vector2(aniVector.x * GetDirectionX(), GetDirectionY() + aniVector.y);
        _UseAniVectorMove = true;
    }

    private bool CanDoMoveEvent()
    {
        bool isMoveInputE = false;

        if(isMoveInputE == true)
        {
            return true;
        }

        // Animation move events are ignored during normal-attack combo hits before the last one,
        // so only the final hit can shift the unit.
        UnitState state = GetCurrentState();

        if (state.IsAttackNormal() == true && IsLastNormalAttackCombo(state.GetSkillSlotType()) == false)
        {
            return false;
        }

        return true;
    }

    public void OnStop()
    {
        // Stops horizontal motion only; vertical velocity is left to gravity.
        SetVelocityX(0);
        _aniMoveVector = Vector3.zero;
        _UseAniVectorMove = false;
    }

    public void SetupMassRateOnSkill()
    {
        // The table weight is scaled by the current skill's mass rate, so weight 10 and rate 0.5
        // give mass 5.
        float weight = _MassRateOnSkill;
        SetMassByRate(weight);
    }

    public void OnCameraZoom(int index)
    {
        // Both camera events forward the animation's index and this unit to the battle manager.
        SingletonScene<BattleManager>.Instance.PlayCameraEffectZoom(index, this);
    }

    public override void OnCameraShake(int index)
    {
        SingletonScene<BattleManager>.Instance.PlayCameraEffectShake(index, this);
    }

    public void OnWeaponPlayAnimation()
    {
    }

    public void OnShoot(AttackOperation attackOP)
    {
        // Null operations and operations without skill data are ignored, and spawn types other
        // than projectile, field object and summon do nothing.
        if (attackOP == null)
        {
            return;
        }


        DataForm.ActiveSkill skillData = attackOP._SkillData;

        if (skillData == null) return;

        switch (skillData._Spawn_Type_Idx)
        {
            case eSpawnType.Projectile:
                SpawnProjectile(attackOP);
                break;

            case eSpawnType.FieldObject:
            case eSpawnType.FieldObjectRandom:
                SpawnFieldObject(attackOP);
                break;

            case eSpawnType.Summon:
                SpawnSummon(attackOP);
                break;
        }
    }
    ////////////////////////////////////////////////////////
    // 부활

    private eHudType GetHudType(Actor attacker, eDamageType damageType)
    {
        // Two lookups: the attacker's relation and the damaged unit's own relation pick a colour,
        // then colour and damage type pick the HUD type. The controllable player hitting an enemy
        // gives yellow, so a critical shows yellow_crit_damage. A damage type missing from the
        // inner table throws KeyNotFoundException.
        eHudDameageColor color = _hudDamageTargets[GetHudTarget(attacker)][GetHudTarget(this)];
        return _hudDamagetypes[color][damageType];
    }

    private eHudDamageTargetRelation GetHudTarget(Actor attacker)
    {
        // A null attacker is treated as this unit, so self-inflicted text uses the unit's own
        // relation on both axes.
        if (attacker == null)
            attacker = this;
        // Being the controllable player takes priority over team membership; other home-team
        // actors are friendly and everything else is an enemy.
        if (attacker.AmIControllablePlayer())
            return eHudDamageTargetRelation.player;
        if (attacker.IsHomeTeam())
            return eHudDamageTargetRelation.friendly;
        return eHudDamageTargetRelation.enemy;
    }

    /// <summary>
    /// The outer key is the attacker's relation and the inner key the target's. Any hit on the
    /// player or a friendly is red, player hits on enemies are yellow, and other hits on enemies
    /// are white.
    /// </summary>
    private readonly Dictionary<eHudDamageTargetRelation, Dictionary<eHudDamageTargetRelation, eHudDameageColor>> _hudDamageTargets =
        new Dictionary<eHudDamageTargetRelation, Dictionary<eHudDamageTargetRelation, eHudDameageColor>>
    {
        {eHudDamageTargetRelation.player, new Dictionary<eHudDamageTargetRelation, eHudDameageColor>(){{eHudDamageTargetRelation.player, eHudDameageColor.red},
        { eHudDamageTargetRelation.friendly, eHudDameageColor.red},
        { eHudDamageTargetRelation.enemy, eHudDameageColor.yellow}}},

        {eHudDamageTargetRelation.friendly , new Dictionary<eHudDamageTargetRelation, eHudDameageColor>(){{eHudDamageTargetRelation.player, eHudDameageColor.red},
        { eHudDamageTargetRelation.friendly, eHudDameageColor.red},
        { eHudDamageTargetRelation.enemy , eHudDameageColor.white}}},

        {eHudDamageTargetRelation.enemy, new Dictionary<eHudDamageTargetRelation, eHudDameageColor>(){{eHudDamageTargetRelation.player, eHudDameageColor.red},
        { eHudDamageTargetRelation.friendly, eHudDameageColor.red},
        { eHudDamageTargetRelation.enemy, eHudDameageColor.white}}}
    };
    
    /// <summary>
    /// Within each colour, reflection reuses the normal-damage style.
    /// </summary>
    private readonly Dictionary<eHudDameageColor, Dictionary<eDamageType, eHudType>> _hudDamagetypes =
        new Dictionary<eHudDameageColor, Dictionary<eDamageType, eHudType>>
    {
        {eHudDameageColor.red, new Dictionary<eDamageType, eHudType>(){{eDamageType.normal, eHudType.red_normal_damage},
        { eDamageType.critical, eHudType.red_crit_damage},
        { eDamageType.dot, eHudType.red_dot_damage},
        { eDamageType.reflection, eHudType.red_normal_damage},
        { eDamageType.miss, eHudType.red_miss},
        { eDamageType.resist, eHudType.red_resist}}},
        
        {eHudDameageColor.yellow, new Dictionary<eDamageType, eHudType>(){{eDamageType.normal, eHudType.yellow_normal_damage},
        { eDamageType.critical, eHudType.yellow_crit_damage},
        { eDamageType.dot, eHudType.yellow_dot_damage},
        { eDamageType.reflection, eHudType.yellow_normal_damage},
        { eDamageType.miss, eHudType.yellow_miss},
        { eDamageType.resist, eHudType.yellow_resist}}},

        {eHudDameageColor.white, new Dictionary<eDamageType, eHudType>(){{eDamageType.normal, eHudType.white_normal_damage},
        { eDamageType.critical, eHudType.white_crit_damage},
        { eDamageType.dot, eHudType.white_dot_damage},
        { eDamageType.reflection, eHudType.white_normal_damage},
        { eDamageType.miss, eHudType.white_miss},
        { eDamageType.resist, eHudType.white_resist}}} 
    };

    public void ReviveBySpell(int hp, bool showTextHp = false)
    {
        // Both revive paths go through OnRevive with an AI reset and re-registration in the unit
        // manager; the cash revive passes 0, which means full HP.
        OnRevive(hp, true, true, showTextHp);
    }

    public void ReviveByCash()
    {
        OnRevive(0,true,true, false);
    }

    public virtual void OnRevive(int hp = 0, bool resetAI = true, bool addUnit = true, bool showTextHp = false)
    {
        // OnRegen restores HP/MP, state and colliders, and here it always shows the spawn effect.
        OnRegen(hp, resetAI, true);

        if (addUnit == true)
        {
            _UnitManager.AddUnit(this);
        }

        // Recovery text only appears for an explicit positive HP.
        if (showTextHp && hp > 0)
        {
            ShowTextRecoveryHP(hp);
        }
    }

    public void OnRegenNetwork(int level, int atkLevel,int defLevel)
    {
        // Network respawn: re-allows state changes, runs spawn passives and applies the received
        // levels with full HP/MP. It then regenerates without an AI reset and gives the PvP ghost
        // buff.
        _StateManager._CanChangeState = true;

        _SkillManager.RunPassiveTerm(ePassiveSkillRunTerm.spawn, null);

        _MobaLevelupControl.SetupLevel(level, atkLevel, defLevel, true);

        OnRegen(0,false, true);
        AddGhostBuff();
    }

    public void OnRegen(int hp = 0, bool resetAI = false, bool showSpawnEffect = true)
    {
        // Brings a unit back: full MP, then full HP (hp 0) or the given value clamped by the
        // setter; conditions and battle state are reset and colliders turned on. The gauge is
        // re-tweened, indicators shown, standing forced and the graphic made opaque, with an
        // optional AI reset through the battle manager.
        FullMP();

        if (hp == 0)
        {
            FullHP();
        }
        else
        {
            _HPCurrent = hp;
        }

        // ResetBattle also reopens _JoinBattleFlag, which StopBattle cleared.
        ResetBattle(eUnitCollideThroughState.Through);
        StartColliderAll();
        InitMpHpBar();

        UIBattleInfo info = GetUIBattleInfo();
        if (null != info)
        {
            info.ShowUIIndicators(this);
        }

        ChangeState_StandingForce();

        if (showSpawnEffect) PlaySpawnEffect();
        _AniControl.FadeTo(1f, 0f, 0f);

        if (resetAI)
        {
            SingletonScene<BattleManager>.Instance.ResetUnitAI(this);
        }
    }

    public void WakeUpForBattle()
    {
        // Every unit except the controllable player shows the detection mark when woken.
        if (_UnitManager.IsControllablePlayer(_EntityID) == false)
        {
            ShowDectectionMark();
        }
    }

    public void OnDeadWithNoAction(bool bCheckDead)
    {
        // Kills without damage: unless bCheckDead finds the unit already dead, HP goes to 0, the
        // dead state is reserved with force, battle stops and the unit is queued for reuse.
        if (bCheckDead == true && IsDead() == true)
        {
            return;
        }

        _HPCurrent = 0;
        _StateManager.SetReserveState(eUnitStateType.dead, true);

        StopBattle();
        OnReuseStandbyAfterDelay();
    }

    public void WakeUpForBattlePlayers()
    {
        // Wakes every AI player the unit manager returns, not only this unit.
        List<Unit> unitList = _UnitManager.FindAIPlayers();

        foreach (Unit unit in unitList)
        {
            unit.WakeUpForBattle();
        }
    }

    public override void OnDead()
    {
        // Runs the base death handling, then the battle stop sequence and the death sound, which
        // disturb units skip.
        base.OnDead();
        StopBattle();
        PlaySoundDead();
    }

    public virtual void StopBattle()
    {
        // Halts motion, directional input, AI and minion attacks, resets battle state and releases
        // monster gauges.
        OnStop();
        InputNoDirection();
        StopAI();
        OnAttackStop_Minions();
        ResetBattle(eUnitCollideThroughState.Through);
        ClearMpHpBar();

        // Dead units that will not play the cemetery effect (see CanPlayCemetery) get the dead
        // callback now; cemetery-eligible units get it from PlayCemeteryEffect instead.
        bool isCemetery = !CanPlayCemetery() && IsDead();

        if (true == isCemetery)
        {
            OnDeadCallback();
        }

        // Ends any hit stop, then clears _JoinBattleFlag after ResetBattle has set it, so the unit
        // ends up out of battle.
        _hitStop.Stop();
        _JoinBattleFlag = false;
    }

    public void OnDeadCallback()
    {
        // Moves colliders to the Dead layer and locks the layer, which also makes
        // SetColliderActive ignore requests. It then hides the shadow and notifies the dead
        // listeners.
        SetupColliderLayer(eLayerType.Dead);
        SetLockLayer(true);
        SetShadowActive(false);
        _onDeadCallback(this);
    }

    
    private void ResetBattle(eUnitCollideThroughState collideState)
    {  
        // Common reset for regen and stop. It clears conditions, physics, skill cooldowns, buffs,
        // reserved interaction buffs and every effect, including the looping hero-dead effect. It
        // then resets the collider layer, weapon scale and visibility, and the normal-attack
        // delay.
        InitCondition();
        ClearPhysiscs();
        _SkillManager.ResetCoolTimeAll();
        _BuffManager.Reset();
        _InteractonControl._BuffList.Clear();
        _Effector.StopAllEffect();
        _Effector.StopLoopingEffect(ConstValues.EffectCommon._effHeroDead);

        SetupColliderLayer(collideState);

        RestoreWeaponScale();
        SetActiveWeaponAll(true);
        ClearNormalAtkDelay();
        _JoinBattleFlag = true;
    }

    public void StartColliderAll()
    {
        // The layer lock is released first so that SetColliderActive, which returns early on a
        // locked layer, can re-enable colliders; it still refuses while the unit is dead.
        SetLockLayer(false);
        SetColliderActive(true);
        _boxCollider.enabled = true;
        // Restores the constraints backed up by InitRigidBody, undoing a FreezeAll from
        // StopColliderAll.
        _rigidbody.constraints = _backupConstraints;

        _physics._LockCheckGround = false;

        SetActiveHitBoxs(true);

    }

    public void StopColliderAll(bool freezeAll = false)
    {
        // Turns off colliders, hit boxes and ground checks and locks the layer; freezeAll also
        // freezes the rigidbody, as PlayCemeteryEffect does for corpses.
        SetColliderActive(false);
        _boxCollider.enabled = false;

        if (freezeAll)
        {
            _rigidbody.constraints = RigidbodyConstraints2D.FreezeAll;
        }

        SetLockLayer(true);

        _physics._LockCheckGround = true;

        SetActiveHitBoxs(false);
    }

    public void OnMove(float moveSpeed)
    {
        OnMove(_unitDir, moveSpeed);
    }

    public void OnMove(eUnitDir dir, float moveSpeed)
    {
        // Horizontal speed is facing × moveSpeed; in the air, vertical speed comes from the
        // physics helper's fall adjustment instead of the current velocity.
        float x = GetDirectionValueX(dir);
        float y = GetVelocityY();

        if (false == IsGround())
        {
            y = _physics.GetFallAdjust();
        }
        SetVelocity(new Vector2(x * moveSpeed, y));
    }
    
    /// <summary>
    /// Empty hook for subclasses that command minions; StopBattle calls the matching stop hook
    /// below.
    /// </summary>
    public virtual void OnAttack_Minions(Unit target)
    {

    }

    public virtual void OnAttackStop_Minions()
    {

    }

    bool IsSameProjectile(AttackOperation atkOper, Actor target)
    {
        return atkOper.IsUnionIn(target);
    }

    public void OnHitMotion(Unit attacker, eUnitAnimation hitAni)
    {
        bool attackerDirIsTowardRight = attacker._IsTowardRight;
        bool myDirIsTowardRight = _IsTowardRight;

        // Opposite facings give the front hit state damaged and equal facings give damaged_back.
        eUnitStateType changedStateType = attackerDirIsTowardRight != myDirIsTowardRight ? eUnitStateType.damaged : eUnitStateType.damaged_back;

        ChangeState(changedStateType, true);

        if (hitAni != eUnitAnimation.none)
        {
            // A requested animation the skeleton lacks falls back to hit, and only the front-hit
            // state swaps its animation.
            if (_AniControl.IsExistAnimation(hitAni) == false)
            {
                hitAni = eUnitAnimation.hit;
            }

            if (changedStateType == eUnitStateType.damaged && _AniControl.IsExistAnimation(hitAni))
            {
                UnitState state = GetCurrentState();

                if (state != null && state._StateType == eUnitStateType.damaged)
                {
                    (state as UnitStateAction).ChangeAni(hitAni);
                }
                
            }
        }
    }

    public void OnHitMotion(Unit attacker, string stringHitAni)
    {
        // A null or empty name means no special hit animation; any other string must parse as an
        // eUnitAnimation.
        eUnitAnimation hitAni = string.IsNullOrEmpty(stringHitAni) ? eUnitAnimation.none : BLUtils.ParseEnum<eUnitAnimation>(stringHitAni);
        OnHitMotion(attacker, hitAni);
    }

    public void OnHitMotion(Unit attacker, DataForm.ActiveSkill skillData)
    {
        if (skillData == null) return;
        OnHitMotion(attacker, skillData._Hit_Ani);
    }

    public void OnHitMotion(Unit attacker, int skillID)
    {
        // The skill is looked up in the attacker's skill manager; when it is missing, the DataForm
        // overload returns early.
        DataForm.ActiveSkill targetActiveSkill = attacker._SkillManager.GetActiveSkillData(skillID);
        OnHitMotion(attacker, targetActiveSkill);
    }

    public void OnRecieveInteraction(Unit attacker, int activeSkillTID)
    {
        DataForm.ActiveSkill targetActiveSkill = attacker._SkillManager.GetActiveSkillData(activeSkillTID);
        OnRecieveInteraction(attacker, targetActiveSkill);
    }

    public virtual bool OnRecieveInteraction(Unit attacker, DataForm.ActiveSkill skillData)
    {
        // Reads interaction type, time and angle from the skill data plus a force that is
        // re-rolled on every call.
        EnumInteractionType type = GetInteractionType(skillData);
        float time = GetInteractionTime(skillData);
        float angle = GetInteractionAngle(skillData);
        float force = GetInteractionForce(skillData);
        return OnRecieveInteraction(attacker, type, time, angle, force);
    }

    public bool OnRecieveInteraction(Unit attacker, EnumInteractionType type, float time, float angle, float force)
    {
        // No interaction type, or a wall-role target, refuses the interaction; otherwise the
        // unit's InteractionControl is set up and played and true is returned.
        if (type == EnumInteractionType.none) return false;
        if (IsRoleWall()) return false;

        InteractionControl inter = _InteractonControl;
        inter.Setup(this, attacker, type, time, angle, force);
        inter.Play();
        return true;
    }

    void CalcDamageDirection(Actor attacker)
    {
        float x;

        Vector3 position = _Position;
        // Stores the attacker's side as ±1: an attacker to the left gives +1. Mathf.Sign returns 1
        // for 0, so equal positions also count as +1.
        x = Mathf.Sign(position.x - attacker._Position.x);

        _damageDir = new Vector2(x, 0);
    }

    public float GetWeight()
    {
        // The knock-back weight comes from the stats table by unit name, so it is the same for
        // every unit of that name.
        return GameData.GetTable<DataTable.Stats>().GetKnockBackWeight(_UnitName);
    }

    public EffectBase PlaySpawnEffect()
    {
        // Disturb units get no spawn effect and return null.
        if (AmIDisturb()) return null;
        return _effector.PlayEffect("spawn_eff_01", 0, 1);
    }

    public virtual void ShowBodyEffect(bool show)
    {
    }

    //$ HITSTOP
    private void InitHitStop()
    {
        // 게임오브젝트로 만들면 묘하게 순서가 바뀌고 어쨌든 getComponent의 순서가 바뀌네.
        _hitStop = gameObject.AddComponent<HitStop>();
        // The end callback resumes what ApplyHitStop paused: physics, animation speed and effects.
        _hitStop.Init(EndHitStopCallBack);
    }

    private void EndHitStopCallBack()
    {
        _physics.Resume();
        _AniControl.ResumeAnimationScale();
        _effector.ResumeAll();
    }

    private void EndHitStop()
    {
        if (null == _hitStop) return;
        _hitStop.Stop();
    }

    private void ApplyHitStopMe(DataForm.ActiveSkill skillData)
    {
        float dur = skillData._Hit_Stop;
        ApplyHitStop(dur);
    }

    private void ApplyHitStopEnemy(DataForm.ActiveSkill skillData)
    {
        float dur = skillData._Enemy_Stop;
        ApplyHitStop(dur);
    }

    private void ApplyHitStop(float duration)
    {
        // Durations of 0 or less do nothing. Physics is paused first; animation and effects are
        // paused only when HitStop.Play returns false.
        if (duration <= 0) return;
        _physics.Pause();
        bool isPlayNow = _hitStop.Play(duration);
        if (false == isPlayNow)
        {
            _AniControl.PauseAnimationScale();
            _effector.PauseAll();
        }
    }

    public List<GameObject> SpawnProjectile(AttackOperation attackOP)
    {
        List<GameObject> retGOList = new List<GameObject>();
        // The current facing is recorded before spawning; every projectile listed by the skill is
        // spawned and returned in list order.
        _SpawnDirectionX = GetDirectionValueX();

        List<DataForm.Projectile> projectileDataList = attackOP._SkillData._projectileDataList;

        foreach (DataForm.Projectile projectileData in projectileDataList)
        {
            DataForm.Projectile resultProjectileData = projectileData;
            GameObject projectileGO = _projectilor.SpawnProjectile(resultProjectileData, attackOP, _projectileHitCallBack);
            retGOList.Add(projectileGO);
        }

        return retGOList;
    }

    protected virtual void ProjectileOnHitUnit(Actor hitUnit)
    {

    }

    public List<GameObject> SpawnFieldObject(AttackOperation attackOP)
    {
        List<GameObject> goList = new List<GameObject>();
        List<DataForm.FieldObject> fieldObjectDataList = attackOP._SkillData._fieldObjectDataList;
        List<DataForm.FieldObject> fieldObjectResultList = fieldObjectDataList;

        // For the random variant exactly one entry is picked; _Random.Next must return an index
        // below the list count, or GetRange throws.
        if (attackOP._SkillData._Spawn_Type_Idx == eSpawnType.FieldObjectRandom)
        {
            uint randIdx = _Random.Next(fieldObjectDataList.Count);
            fieldObjectResultList = fieldObjectDataList.GetRange((int)randIdx, 1);
        }

        foreach (DataForm.FieldObject data in fieldObjectResultList)
        {
            GameObject go = SpawnFieldObject(data, attackOP);
            goList.Add(go);
        }
        return goList;
    }

    public GameObject SpawnFieldObject(int fieldObjectIdx, AttackOperation attackOP)
    {
        // Field objects can also be spawned by table index; every path spawns at the unit's
        // current position.
        DataForm.FieldObject data = GameData.GetTable<DataTable.FieldObject>().GetData(fieldObjectIdx);
        return SpawnFieldObject(data, attackOP);
    }

    GameObject SpawnFieldObject(DataForm.FieldObject data, AttackOperation attackOP)
    {
        return _FieldObjectManager.SpawnObject(this, _Position, data, attackOP);
    }

    void SpawnSummon(AttackOperation attackOP)
    {
        // Only locally owned units summon, and only after the battle scenario has ended.
        if (_isMine == false) return;

        if(!SingletonScene<BattleManager>.Instance._IsScenarioEnd) 
            return;

        int startIndex = attackOP._SkillData._SummonIdx;
        int lastIndex = attackOP._SkillData._SummonSecondIdx;
        // The do/while summons every index from _SummonIdx to _SummonSecondIdx inclusive and
        // always summons at least the first. Indices 5 and 7 summon 5, 6 and 7; 5 with a second
        // index of 0 summons only 5.
        do
        {
            _OnSummon(startIndex++, attackOP._Skill._Level);
        }
        while (startIndex <= lastIndex);
    }

    void OnSummon(int summonDataIndex, int skillLevel)
    {
        // Looks up the summon data, asks SummonSpawner for the position, then creates the unit.
        DataForm.SummonInfo summonData = GameData.GetTable<DataTable.SummonInfo>().GetData(summonDataIndex);

        Vector3 pos = SummonSpawner.CalcSummonPos(summonData, this);

        CreateSummon(summonData, skillLevel, pos);
    }

    public Unit CreateSummon(DataForm.SummonInfo info, int skillLevel, Vector3 pos)
    {
        // Relies on the static _CreateSummonUnit factory and keeps the result in _mySummonUnits.
        Unit summoned = _CreateSummonUnit(info, this, skillLevel, pos);
        _mySummonUnits.Add(summoned);
        return summoned;
    }

    public void MySummonUnitDead(Unit summoned)
    {
        if (_mySummonUnits.Exists(x => x == summoned))
        {
            _mySummonUnits.Remove(summoned);
        }
    }

    // /////////////////////////////////////////////////////////////////////
    public static eUnitName GetUnitName(int index)
    {
        BaseStats bsData = GameData.GetTable<DataTable.Stats>().GetData(index);
        return bsData.Unit_Idx;
    }

    public static eUnitName GetNextPhaseUnitName(eUnitName unitName)
    {
        BaseStats nextPhaseData = GetNextPhaseData(unitName);
        // Returns (eUnitName)(-1) when the unit has no next phase.
        return nextPhaseData != null ? nextPhaseData.Unit_Idx : (eUnitName)(-1);
    }

    private static BaseStats GetNextPhaseData(eUnitName unitName)
    {
        BaseStats bsData = GameData.GetTable<DataTable.Stats>().GetData(unitName);
        // There is no next phase when the stats row or its monster-state part is missing, or when
        // the phase index is 0 or below.
        if (bsData == null) return null;
        if (bsData._MonsterState == null) return null;
        eUnitName nextUnitName = (eUnitName)bsData._MonsterState.Monster_Phase_Idx;
        if (nextUnitName <= 0) return null;
        return GameData.GetTable<DataTable.Stats>().GetData(nextUnitName);
    }

    // 상태 접근 함수
    public override float GetStatValue(EnumStatSlot slot, eProperty stat)
    {
        return _stat.GetStatValue(slot, stat);
    }

    public bool OnDash(bool inputRight)
    {
        // When dashing is not allowed, a lack of MP is reported on the HUD and false returned.
        // Otherwise the unit turns to the input side if needed, spends the dash, reserves the dash
        // state and notifies the tutorial.
        if (false == _SkillManager.CanUseDash())
        {
            if (false == _SkillManager.EnoughtDashMp())
            {
                ShowDashMPLow();
            }
            return false;
        }

        // Flip without force still respects direction-fixed states and _CanTurnDir.
        if (_IsTowardRight != inputRight) Flip();
        _SkillManager.UseDash();
        SetReserveState(eUnitStateType.dash);
        SingletonMono<TutorialManager>.Instance.OnDash();
        return true;
    }

    void ShowDashMPLow()
    {
        UIBattleInfo info = GetUIBattleInfo();
        if (info != null) { info.ShowHeroLowMP(); }
    }

    void OnDisable()
    {
        // Unity calls this on deactivation, so the AI stops together with the object.
        _AI.Stop();
    }

    public override void OnJumpEnter()
    {
        // Jumping hides the shadow, drops colliders, moves to the jump collision layer, multiplies
        // mass by 10 and removes bush-hiding buffs.
        SetShadowActive(false);
        SetColliderActive(false);
        SetupCollideLayerToJump();
        SetMassWhenJump();

        if (_BuffManager != null)
        {
            RemoveBuffs(eActionType.hide_bush);
        }
    }

    public override void OnJumpExit()
    {
        // Suicide-role units keep their jump settings after landing.
        if (IsRoleSuicide()) return;

        SetShadowActive(true);
        SetColliderActive(true);
        SetupCollideLayerDefault();
        SetMassDefault();

        // A running AI is told to head for the next wave after landing.
        if(_AI.IsRunning() )
            _AI.SetupMoveToNextWave();
    }

    protected override void OnPhysicsPause()
    {
        // Pausing also clears the reserved velocity, so no old velocity is reapplied on resume.
        _physics.Pause();
        _physics.SetVelocityReserved(Vector2.zero);
    }

    protected override void OnPhysicsResume()
    {
        _physics.Resume();
    }

    void SetupReservedBuffList(List<Buff> buffList)
    {
        for (int i = 0; i < buffList.Count; i++)
        {
            Buff buff = buffList[i];

            // Only buffs flagged _BuffReserve are queued on InteractionControl._BuffList;
            // ResetBattle clears that list.
            if (buff._Data._BuffReserve == false) continue;

            _InteractonControl._BuffList.Add(buff);
        }
    }

    /// <summary>
    /// Receives the target, 0 and the packed AttackInfo after each locally resolved hit; it does
    /// nothing until SetAttackSucessCallback replaces it.
    /// </summary>
    private Action<Actor, uint, AttackInfo> _onAttackSuccess = (unit, skill, attackInfo) => { };

    public void SetAttackSucessCallback(System.Action<Actor, uint, AttackInfo> callback)
    {
        _onAttackSuccess = callback;
    }

    void SetupNetWorkBuffList(List<Buff> buffList)
    {
        // Rebuilds the result's buff list from the buffs that are running. It needs _buffInfoList,
        // which Clear allocates, and OnAttackCore calls Clear first.
        _attackResultInfo._buffInfoList.Clear();
        for (int i = 0; i < buffList.Count; i++)
        {
            Buff buff = buffList[i];

            if (buff._IsRuning)
            {
                _attackResultInfo.AddBuffInfo(buff._Data._Idx, buff._Level);
            }
        }
    }

    private void NetworkSendAttackInfoProc(AttackOperation attackOP, Actor target, eHitedMotionType hitmotionType)
    {
        _attackResultInfo._skillIdx = attackOP._Skill.GetIndex();
        _attackResultInfo._skillLv = attackOP._Skill._Level;
        _attackResultInfo._damage = attackOP._DamageResult._DamageTotal;
        _attackResultInfo._critical = attackOP._DamageResult._Critical;
        _attackResultInfo._attacker = attackOP._Attacker;
        _attackResultInfo._hitedMotionType = hitmotionType;
        _attackResultInfo._targetRemainHP = (target is Unit) ? (target as Unit)._HPCurrent : 0;
        // Extra damage carries absorption as a positive number, replaced by the negated reflection
        // when reflection happened: absorb 30 with no reflection sends 30, reflection 12 sends
        // -12.
        int extraDamage = attackOP._DamageResult._AbsorbDamage;

        if (attackOP._DamageResult._ReflectDamage > 0)
        {
            extraDamage = -attackOP._DamageResult._ReflectDamage;
        }

        _attackResultInfo._extraDamage = extraDamage;

        if (target is Unit)
        {
            Unit targetUnit = target as Unit;

            // The target's hit side is computed here and sent as an eUnitDir byte, which
            // OnNetAttacked turns back into _damageDir.x.
            targetUnit.CalcDamageDirection(attackOP._Attacker);
            _attackResultInfo._dir = (sbyte)ConvertToDir(targetUnit._damageDir.x);
        }

        OnNetSendAttackSuccess(target, _attackResultInfo);
    }

    private void NetWorkSendMeBuff(AttackOperation attackOP, Actor target)
    {
        _attackResultInfo._skillIdx = attackOP._Skill.GetIndex();
        _attackResultInfo._skillLv = attackOP._Skill._Level;
        _attackResultInfo._damage = 0;
        _attackResultInfo._extraDamage = 0;
        _attackResultInfo._critical = false;
        _attackResultInfo._attacker = attackOP._Attacker;
        _attackResultInfo._hitedMotionType = eHitedMotionType.none;
        _attackResultInfo._targetRemainHP = (target is Unit) ? (target as Unit)._HPCurrent : 0;
        _attackResultInfo._dir = 0;
        OnNetSendAttackSuccess(target, _attackResultInfo);
    }
    
    private void OnNetSendAttackSuccess(Actor target, stAttackResultInfo attackResultInfo)
    {
        // Packs the result into the wire struct with unchecked narrowing casts; a skill level of
        // 300, for example, arrives as 44.
        AttackInfo finalInfo = new AttackInfo
        {
            dwDamage = (uint)attackResultInfo._damage,
            dwExtraDamage = attackResultInfo._extraDamage,
            byCritical = (byte)(attackResultInfo._critical ? 1 : 0),
            dwRemainHP = (uint)attackResultInfo._targetRemainHP,
            skillIndex = (uint)attackResultInfo._skillIdx,
            skillLevel = (byte)attackResultInfo._skillLv,
            motionType = (byte)attackResultInfo._hitedMotionType,
            byDir = attackResultInfo._dir,
        };

        // Ten fixed buff slots: entries past the tenth are dropped and unused slots stay 0.
        finalInfo.buffIDs = new byte[10];
        finalInfo.buffLevels = new byte[10];
        
        
        for (int i = 0; i < attackResultInfo._buffInfoList.Count; ++i)
        {
            if (i >= 10)
                break;
            finalInfo.buffIDs[i] = (byte)attackResultInfo._buffInfoList[i]._id;
            finalInfo.buffLevels[i] = (byte)attackResultInfo._buffInfoList[i]._level;
        }
        
        _onAttackSuccess(target, 0, finalInfo);	
    }

    /// <summary>
    /// Applies a hit received from the network. Skill index 0 marks reflected damage, which is
    /// shown without touching HP or checking death. Otherwise hit effects, damage text,
    /// interaction, buffs, absorption and hit stop are replayed from the packet, and in both cases
    /// HP finally takes the packet's remaining HP.
    /// </summary>
    public void OnNetAttacked(Unit attacker, AttackInfo info)
    {
        //attacker._isMine값을 통해 네트워크 대전이라면 호스트를 검사하여 대미지 계산

        if (info.skillIndex == 0)
        {
            OnDamage(eDamageType.reflection, (int)info.dwDamage, attacker, false, false); //넉백만 나타남. 패킷이 날라오는것은 호스트가 다시 클라이언트에게 보내는 경우이다.
        }
        else
        {
            var atkInfo = attacker._SkillManager.GetActiveSkillData((int)info.skillIndex);

            var isCritical = info.byCritical == 1 ? true : false;
            var physicalDamage = (int)info.dwDamage;
            var magicDamage = (int)info.dwDamage;

            if (OnAttackedProc(attacker, atkInfo, physicalDamage, magicDamage, isCritical))
            {
                OnDamage(GetDamageType(isCritical), (int)info.dwDamage, attacker, true, false);
            }

            // The direction byte becomes ±1 (0 for none) before the interaction replays, so
            // knock-backs push to the sent side.
            _damageDir.x = ConvertToVectorX((eUnitDir)info.byDir);
            var hit = (eHitedMotionType)info.motionType;
            ApplyInteraction(attacker, hit, (int)info.skillIndex);

            // As in LastAttackProc, buffs are reserved when the replayed hit was an interaction.
            bool reserve = BuffManager.IsInteractionType(hit);
            var buffList = AddBuffs(info.buffIDs, info.buffLevels, attacker, reserve);
            _BuffManager.ProcAfterAddBuff(attacker, buffList);

            if (reserve)
            {
                SetupReservedBuffList(buffList);
            }
            SetupStateBuffs(atkInfo._ASkill_Next_Type, buffList);

            // Positive extra damage is absorption (see NetworkSendAttackInfoProc) and is credited
            // to local absorption buffs; negative reflection values are not applied here.
            if(info.dwExtraDamage > 0)
            {
                var absoebdValue = info.dwExtraDamage;
                AddAbsorbedValue(absoebdValue);
            }

            attacker.ApplyHitStop(atkInfo, this);
            attacker.PlayHitSuccessEffect(atkInfo._Hit_Success_Eff);
        }

        // The sender's remaining HP overrides whatever local HP change happened above.
        _HPCurrent = (int)info.dwRemainHP;

    }
    private UIBattleInfo GetUIBattleInfo()
    {
        return BattleManager.GetUIBattleInfo();
    }

    public virtual void SetHPNoUseBreakPhase(int hp)
    {
    }

    /////////////////////////////////////////////////////////////////////////
    // 인공지능
    public IUnitAINC _AI
    {
        get { return _ai; }
        private set { _ai = value; }
    }

    public void RunAI(bool checkPause = false)
    {
        // Dead units have their AI stopped instead of run.
        if (IsDead() == true)
        {
            StopAI();
            return;
        }

        // With checkPause, only a paused AI is resumed.
        if (checkPause == true)
        {
            if (_AI.IsPaused() == false)
                return;
        }

        bool enableAI = true;
        // During a tutorial, monster-group units and units without hero info follow the tutorial's
        // monster-AI switch, and the rest follow its player-AI switch.
        if (SingletonMono<TutorialManager>.Instance.IsPlaying())
        {
            if (AmIMonsterGroup() == true || _Status._heroInfoData == null)
            {
                enableAI = SingletonMono<TutorialManager>.Instance._IsOnMonsterAI;
            }
            else
            {
                enableAI = SingletonMono<TutorialManager>.Instance._IsOnPlayerAI;
            }
        }

        if( enableAI)
            _AI.Run();
        else
            _AI.Stop();
    }

    public void PauseAI(bool checkRunning = false)
    {
        // With checkRunning, an AI that is not running is left alone; otherwise directional input
        // is cleared before pausing.
        if (checkRunning)
        {
            if (_AI.IsRunning() == false)
                return;
        }

        InputNoDirection();
        _AI.Pause();
    }

    public void StopAI()
    {
        // A unit stopped in a move state is put into standing first.
        if (GetCurrentState() is UnitStateMove)
        {
            ChangeState_Standing();
        }
        _AI.Stop();
    }

    public void SetFSM(FSM fsm)
    {
        _AI.SetFSM(fsm);
    }
    
    public bool IsAIRunning()
    {
        return _AI.IsRunning();
    }

    public void TurnAI(bool on, bool checkButtonFlag = true)
    {
        // For the controllable player the AI toggle is the auto-play mode; for other units on runs
        // the AI and off pauses it.
        if (AmIControllablePlayer())
        {
            if (on)
                AutoPlayOn(checkButtonFlag);
            else
                AutoPlayOff(checkButtonFlag);
        }
        else
        {
            if (on) RunAI();
            else PauseAI();
        }
    }

    public void SetupAI()
    {
        SetupAI(GetAINonBattleModeType());
    }

    public void SetupAI(eAINonBattle mode)
    {
        // Stops the AI and clears input, sets the non-battle mode, and starts the AI unless the
        // mode is wait or non.
        StopAI();
        InputNoDirection();
        SetAIStartMode(mode);
        bool doRun = mode != eAINonBattle.wait && mode != eAINonBattle.non;

        if (doRun == true)
        {
            RunAI();
        }
    }

    public void SetAIStartMode(eAINonBattle mode)
    {
        _AI.SetupStartMode(mode);
    }

    public eAINonBattle GetAINonBattleModeType()
    {
        return _AI.GetAINonBattleMode();
    }

    public void SetAIWaveDir(eUnitDir dir)
    {
        _AI._WaveDirection = dir;
    }

    public virtual void SetupClientAI()
    {
        // Needs a child with the AI object name; without it the dummy AI stays.
        Transform _AITrans = transform.Find(ConstValues.ObjectName._nameAIGameObject);
        if (null == _AITrans) return;

        // The AI component on that child is reused or added, the hit box tag becomes "AIPlayer",
        // and the start mode is set to non.
        _AI = AddUnitAINC<UnitAINC>(_AITrans.gameObject);
        _AI.Setup(this);
        _HitBoxTag = "AIPlayer";

        SetAIStartMode(eAINonBattle.non);
    }

    public void SetupClientAI(FSM fsm)
    {
        SetupClientAI();
        SetFSM(fsm);
    }

    private T AddUnitAINC<T>(GameObject aiObject) where T : UnitAINC
    {
        T AINC = aiObject.GetComponent<T>();
        // Reuses an existing component of type T and adds one only when missing.
        return (null == AINC) ? aiObject.AddComponent<T>() : AINC;
    }

    
    // /////////
    // Skill & Item Buff
    List<Buff> AddBuffs(AttackOperation attackOP, bool reserve = false, bool runPreMyBuff = false, bool startSubBuff = false)
    {
        return _BuffManager.AddBuffs(attackOP, reserve, runPreMyBuff, startSubBuff);
    }

    public override void AddBuffs(List<Buff> buffList, Actor caster, bool reserve = false)
    {
        foreach (SkillSystem.Buff buff in buffList)
        {
            AddBuff(buff, caster, reserve);
        }
    }

    public void AddBuffMySelf(Buff buff, bool reserve = false)
    {
        AddBuff(buff, this, reserve);
    }

    public void AddBuff(Buff buff, Actor caster, bool reserve = false)
    {
        _BuffManager.AddBuff(buff, caster, reserve);
    }

    public void AddBuffMySelf(BuffInfo info, bool reserve = false, bool isSubBuff = false, bool startSubBuff = false)
    {
        _BuffManager.AddBuff(info, this, reserve, isSubBuff, startSubBuff);
    }

    public void AddBuff(int buffID, int buffLevel, Actor caster = null, bool reserve = false, bool isSubBuff = false)
    {
        _BuffManager.AddBuff(buffID, buffLevel, caster, reserve, isSubBuff);
    }

    public void AddBuffMySelf(int buffID, int buffLevel = 1, bool reserve = false, bool isSubBuff = false)
    {
        AddBuff(buffID, buffLevel, this, reserve, isSubBuff);
    }

    public List<SkillSystem.Buff> AddBuffs(byte[] buffIDs,byte[] levels, Actor caster, bool reserve = false, bool isSubBuff = false)
    {
        return _BuffManager.AddBuff(buffIDs,levels, caster, reserve, isSubBuff);
    }

    public void CreateBuffs(SkillSystem.ActiveSkill skill, List<Buff> buffList)
    {
        _BuffManager.CreateBuffs(skill, buffList);
    }

    public void RemoveBuff(int id)
    {
        _BuffManager.RemoveBuff(id);
    }

    public void RemoveBuff(Buff buff)
    {
        _BuffManager.RemoveBuff(buff);
    }

    public void RemoveBuffs(List<Buff> buffList)
    {
        _BuffManager.RemoveBuffs(buffList);
    }

    public void RemoveHideBuff()
    {
        // Removes both ordinary and bush hide buffs.
        RemoveBuffs(eActionType.hide);
        RemoveBuffs(eActionType.hide_bush);
    }

    public void RemoveHideBuffUnlimit()
    {
        // Only hide buffs whose _TotalTime is exactly -1 are removed; timed ones stay.
        List<Buff> buffList = FindBuffs(eActionType.hide);
        List<Buff> buffListLimit = buffList.FindAll(x => x._TotalTime == -1f); //숨기 버프라고 하더라도 0.7초 버프에 걸린 게 있을 수 있다.

        RemoveBuffs(buffListLimit);
    }

    public void RemoveInstantAtkBuff()
    {
        // Clears the instant attack buffs of all three kinds.
        RemoveBuffs(eActionType.instant_all_atk);
        RemoveBuffs(eActionType.instant_p_atk);
        RemoveBuffs(eActionType.instant_m_atk);   
    }

    public void RemoveBuffs(eUnitStateType stateType)
    {
        _BuffManager.RemoveBuffs(stateType);
    }

    public void RemoveBuffs(eActionType type)
    {
        _BuffManager.RemoveBuffs(type);
    }

    public void RemoveDebuffs()
    {
        _BuffManager.RemoveDebuffs();
    }

    public bool IsHaveBuff(int buffID)
    {
        return _BuffManager.IsHaveBuff(buffID);
    }

    public bool IsHaveBuff(eActionType type)
    {
        return _BuffManager.IsHaveBuff(type);
    }

    public bool IsHaveBuff(int buffID, Unit caster)
    {
        return _BuffManager.IsHaveBuff(buffID, caster);
    }

    public bool IsHaveBuff(eActionType type, Unit caster)
    {
        return _BuffManager.IsHaveBuff(type, caster);
    }

    public List<Buff> FindBuffsAbsorb()
    {
        return _BuffManager.FindBuffsAbsorb();
    }

    void SetupStateBuffs(eNextCondition nextCondition, List<Buff> list)
    {
        // An empty list leaves the previous reservation untouched, and so do next conditions non,
        // input_end_pause and input_end_remove. Any other condition clears it, and only input and
        // input_move store the new buffs for RemoveStateBuffs and PauseStateBuffs.
        if (list.Count == 0) return;

        // 스킬을 쓰는 몬스터의 경우 공격이 끝날 때 까지 해당 버프가 유지되어야 한다.
        switch (nextCondition)
        {
            case eNextCondition.non:
            case eNextCondition.input_end_pause:
            case eNextCondition.input_end_remove:
                return;
        }

        _reservedRemoveBuffs.Clear();
        if (nextCondition == eNextCondition.input || nextCondition == eNextCondition.input_move)
        {
            _reservedRemoveBuffs.AddRange(list);
        }

    }

    public void RemoveStateBuffs()
    {
        // Removes the reserved buffs and empties the list.
        RemoveBuffs(_reservedRemoveBuffs);
        _reservedRemoveBuffs.Clear();
    }

    public void PauseStateBuffs()
    {
        _BuffManager.PauseBuffs(_reservedRemoveBuffs);
    }

    public List<Buff> FindBuffs(eActionType action)
    {
        return _BuffManager.FindBuffs(action);
    }

    public void IncreaseMoveBlockBuffCount()
    {
        // Each Increase must be matched by one Decrease, since move input stays blocked while the
        // count is above 0.
        _moveBlockBuffCount++;
    }

    public void DecreaseMoveBlockBuffCount()
    {
        _moveBlockBuffCount--;
    }

    public void IncreaseActionBlockBuffCount()
    {
        // StartGhost and StopGhost pair the action counter this way.
        _actionBlockBuffCount++;
    }

    public void DecreaseActionBlockBuffCount()
    {
        _actionBlockBuffCount--;
    }

    public bool CanUseMoveInput()
    {
        // Move input needs a state that accepts it (not stun, shake or freeze), no move-blocking
        // buffs and no Blockade condition.
        if (IsStateCanNotUseMoveInput()) return false;
        return _moveBlockBuffCount <= 0 && IsCondition(eUnitCondition.Blockade) == false;
    }

    public bool CanUseJumpInput()
    {
        // Fear blocks jumping as well as every action.
        return IsCondition(eUnitCondition.Fear) == false;
    }

    public bool CanUseActionInput()
    {
        // Actions need no action-blocking buffs, no Fear and no PolyMorph condition.
        return _actionBlockBuffCount <= 0 && IsCondition(eUnitCondition.Fear) == false
            && IsCondition(eUnitCondition.PolyMorph) == false;
    }

    public bool CanUseSkillIput()
    {
        // Skills additionally need no Silence and a state that accepts move input.
        return IsCondition(eUnitCondition.Silence) == false &&
            CanUseActionInput() && IsStateCanUseMoveInput();
    }


    /////////////////////////////////////////////////////////////////////////
    ///
    private int _moveBlockBuffCount;
    private int _actionBlockBuffCount;

    private HitStop _hitStop;
    /// <summary>
    /// One struct is reused for every attack: OnAttackCore clears it, LastAttackProc fills the buff
    /// list and the Network* methods fill the rest, so that order must hold.
    /// </summary>
    private stAttackResultInfo _attackResultInfo;

    /// <summary>
    /// Local record of one resolved hit before it is packed into an AttackInfo.
    /// </summary>
    public struct stAttackResultInfo
    {
        public int _skillIdx;
        public int _skillLv;
        public int _damage;
        public int _extraDamage;
        public int _targetRemainHP;
        public bool _critical;
        public eHitedMotionType _hitedMotionType;
        public sbyte _dir;
        public Actor _attacker;
        public List<DataForm.BuffInfo> _buffInfoList;

        public void Clear()
        {
            // Allocates a new buff list on each call; a default struct has a null list until Clear
            // runs.
            _skillIdx = 0;
            _skillLv = 0;
            _damage = 0;
            _extraDamage = 0;
            _targetRemainHP = 0;
            _critical = false;
            _hitedMotionType = eHitedMotionType.none;
            _dir = 0;
            _attacker = null;
            _buffInfoList = new List<BuffInfo>();
        }

        /// <summary>
        /// BuffInfo을 만든 후에 때려준다.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="level"></param>
        public void AddBuffInfo(int id, int level)
        {
            // Wraps the id and level in a BuffInfo before storing it.
            BuffInfo info = new BuffInfo(id, level);
            _buffInfoList.Add(info);
        }
    } 


    ////////
    //최근 네트워크 공격 관련 디버깅에서 사용하기 위한 것을 만들었다.
    public long _totalPureMAtk;
    public long _totalPurePAtk;
    public long _totalPDamge;
    public long _toalMDamage;

    ////////////////////////////////////////////////////////
    // Damage Func

    public int _PhyscialDamage { get; set; }
    public int _MagicDamage { get; set; }

    //! 물리와 마법 데미지를 모두 더한 값이다.
    public int _TotalDamage
    {
        get { return _PhyscialDamage + _MagicDamage; }
    }

    // //////
    // 대미지 계산
    //! 계산을 한 후에 물리데미지와 마법데미지 값을 갱신한다. 갱신된 후에는 되돌릴 수 없다.
    private bool CalcDamageAll(DamageResult damageResult, Unit target)
    {
        // Computes physical and magic parts by effective type (a_atk gives both) and removes
        // absorption from each. It then applies conditions, the minimum-damage rule, Add_Damage
        // and the element rate, and lastly the target's reflection.
        float damageP = 0f, damageM = 0f, absorbDamage = 0f;
        damageResult._Critical = false;

        if (IsDamageTypePhysical(damageResult))
        {
            damageP = CalcDamagePhysical(damageResult, target);
            // Absorption comes before conditions and minimums, so a part that absorption reduces
            // to 0.3 still becomes 1 through ApplyMinDamage.
            absorbDamage += CalcDamageByAbsorb(ref damageP, eActionType.p_absorption, target);
        }

        if (IsDamageTypeMagic(damageResult))
        {
            damageM = CalcDamageMagic(damageResult, target);
            absorbDamage += CalcDamageByAbsorb(ref damageM, eActionType.m_absorption, target);
        }

        damageResult._AbsorbDamage = (int)absorbDamage;

        int damageTotal = 0;
        // Add_Damage is added once to the truncated total, not to each part.
        int statValueAbility = (int)_stat.GetTotalStatValue(eProperty.Add_Damage);

        // FixedOneDamage makes the total exactly 1 and skips conditions and Add_Damage.
        if (target.IsCondition(eUnitCondition.FixedOneDamage))
        {
            damageTotal = 1;    //몬스터가 모든 종류와 타입의 공격에 대대로 1의 데미지만을 입는다.
        }
        else
        {
            damageP = CalcDamageByCondition(damageP, eSkillEffectiveType.p_atk, target);
            damageM = CalcDamageByCondition(damageM, eSkillEffectiveType.m_atk, target);
            // 대미지 관련 상태는 일단 여기서 계산!

            damageP = ApplyMinDamage(damageP);
            // For example physical 0.6 and magic 0 become 1 and 0; with Add_Damage 5 the total is
            // (int)(1 + 0) + 5 = 6.
            damageM = ApplyMinDamage(damageM);
            damageTotal = (int)(damageP + damageM) + statValueAbility;
        }

        // The stored parts go through ApplyMinDamage again, and _OriginalDamage keeps the total
        // before the element rate.
        damageResult._DamagePhysical = ApplyMinDamage(damageP);
        damageResult._DamageMagic = ApplyMinDamage(damageM);
        damageResult._OriginalDamage = damageTotal;
        damageResult._DamageTotal = CalcFinalDamageByElement(damageTotal, target);

        // Unless the operation skips it, the target computes reflection from the final total and
        // the two parts.
        if(damageResult._IsSkipReflectDamage == false)
        {
            damageResult._ReflectDamage = target.CalcReflectDamage(this, damageResult._DamageTotal,
                damageResult._DamagePhysical, damageResult._DamageMagic);
        }

        // Reports whether the final total is non-zero.
        return damageResult._DamageTotal != 0;
    }

    //$ 여기서 최종 대미지를 계산해 버리자!
    private int CalcFinalDamageByElement(int damage, Unit target)
    {
        // PvP moba stages ignore element rates. Elsewhere damage × table rate is floored at 0 and
        // truncated: 100 × 1.5 gives 150 and 100 × 0.75 gives 75.
        if (BattleManager.IsStageType_PvpMoba())
            return damage;

        eUnitElement atkElement = _UnitElement;
        eUnitElement targetElement = target._UnitElement;
        DataTable.Element_Formula table = GameData.GetTable<DataTable.Element_Formula>();
        float rate = table.GetRate(atkElement, targetElement);
        return (int)Mathf.Max(0, damage * rate);
    }

    private int ApplyMinDamage(float damage)
    {
        // Values strictly between 0 and 1 become 1; everything else truncates toward zero, so 1.7
        // gives 1, 0 gives 0 and -2.5 gives -2.
        if (0f < damage && 1f > damage) return 1;
        return (int)damage;
    }

    private bool IsDamageTypePhysical(DamageResult damageResult)
    {
        return damageResult._SkillEffectiveType == eSkillEffectiveType.p_atk ||
            damageResult._SkillEffectiveType == eSkillEffectiveType.a_atk;
    }

    private bool IsDamageTypeMagic(DamageResult damageResult)
    {
        return damageResult._SkillEffectiveType == eSkillEffectiveType.m_atk ||
            damageResult._SkillEffectiveType == eSkillEffectiveType.a_atk;
    }

    private float CalcDamageByCondition(float damage, eSkillEffectiveType type, Unit target)
    {
        eUnitCondition fixedCondition = eUnitCondition.Non;
        eUnitCondition immuneCondition = eUnitCondition.Non;

        if (type == eSkillEffectiveType.p_atk)
        {
            fixedCondition = eUnitCondition.FixedOneDamage_P;
            immuneCondition = eUnitCondition.ImmuneAttack_P;
        }
        else if (type == eSkillEffectiveType.m_atk)
        {
            fixedCondition = eUnitCondition.FixedOneDamage_M;
            immuneCondition = eUnitCondition.ImmuneAttack_M;            
        }

        // Immunity to the given type zeroes the part; a fixed-one condition caps a part above 1 at
        // 1.
        if (target.IsCondition(immuneCondition))
        {
            return 0f;
        }

        if (target.IsCondition(fixedCondition) && damage > 1f)
        {
            return 1f;
        }

        return damage;
    }

    private int CalcDamageByFiexedOne(int damege, Unit target)
    {
        //몬스터가 물리 마법을 동시에 들지 않는 이상 거의 사용되지 않을 것이다.
        if (target.IsCondition(eUnitCondition.FixedOneDamage_P) && target.IsCondition(eUnitCondition.FixedOneDamage_M))
        {
            return 1;
        }
        return damege;
    }

    private float CalcDamageByAbsorb(ref float damage, eActionType actionType, Unit target)
    {
        // The target computes the absorbed amount, which is subtracted from damage through ref; a
        // negative amount is treated as 0.
        float absorb = Mathf.Max(0f, target.CalcAbsorbValue(damage, actionType));
        damage = damage - absorb;

        return absorb;
    }

    private float CalcAbsorbValue(float damage, eActionType actionType)
    {
        // Sums the type-specific and all-type absorption buff values and returns early on zero.
        // Otherwise the amount is credited to the absorption buffs and the credited value
        // returned, which is 0 when none of them is a BuffAbsorption.
        if (damage <= 0f) return 0f;
        float absorb = GetBuffEffectiveValue(damage, actionType);
        absorb += GetBuffEffectiveValue(damage, eActionType.a_absorption);

        if (absorb == 0f) return 0f;

        float ret = AddAbsorbedValue(absorb);

        return ret;
    }

    private float AddAbsorbedValue(float absorb)
    {
        float ret = 0;
        List<Buff> absorbList = FindBuffsAbsorb();

        foreach (Buff buff in absorbList)
        {
            BuffAbsorption absorption = buff as BuffAbsorption;
            if (absorption == null) continue;
            absorption.AddAbsorbed(absorb);
            // Every absorption buff gets the full amount, and the return value counts it once;
            // e.g. two buffs absorbing 30 return 30.
            ret = absorb;
        }

        return ret;
    }

    private float CalcDamagePhysical(DamageResult damageResult, Unit target)
    {
        // Returns 0 for an immune target; otherwise it combines the attack-side values carried by
        // the damage result with the target's defence and resist stats.
        if (target.IsImmunityPhysical(damageResult)) return 0;

        DamageInfo damageInfo = CreateDamageInfo(damageResult, target, eProperty.P_Atk, eProperty.P_Penetration, eProperty.P_Crit_Run_Rate, eProperty.P_Crit_Rate
            ,eProperty.P_Def, eProperty.P_Resist);
        return CalcDamage(damageResult,target, damageInfo);
    }

    private float CalcDamageMagic(DamageResult damageResult, Unit target)
    {
        if (target.IsImmunityMagic(damageResult)) return 0;

        DamageInfo damageInfo = CreateDamageInfo(damageResult, target, eProperty.M_Atk, eProperty.M_Penetration, eProperty.M_Crit_Run_Rate, eProperty.M_Crit_Rate, eProperty.M_Def, eProperty.M_Resist);
        return CalcDamage(damageResult, target, damageInfo);
    }

    private bool IsImmunityPhysical(DamageResult damageResult)
    {
        return IsHaveBuff(eActionType.p_immunity) || IsHaveBuff(eActionType.all_immunity) || IsImmunityByRangeType(damageResult._RangeType);
    }

    private bool IsImmunityMagic(DamageResult damageResult)
    {
        return IsHaveBuff(eActionType.m_immunity) || IsHaveBuff(eActionType.all_immunity) || IsImmunityByRangeType(damageResult._RangeType);
    }

    private bool IsImmunityByRangeType(eTargetRangeType type)
    {
        // Range immunity blocks ranged hits and close immunity blocks melee hits.
        return (IsHaveBuff(eActionType.range_immunity) && type == eTargetRangeType.range) ||
            (IsHaveBuff(eActionType.close_immunity) && type == eTargetRangeType.melee);
    }

    private DamageInfo CreateDamageInfo(DamageResult damageResult, Unit target, eProperty atk, eProperty penetration, eProperty critRunRate, eProperty critRate, eProperty def, eProperty resist)
    {
        DamageInfo ret = new DamageInfo();
        // Attack-side values come from the damage result, while defence and resist are read live
        // from the target's stat.
        ret.atk = damageResult.GetValue(atk);

        ret.penetration = damageResult.GetValue(penetration);
        ret.criRunRate = damageResult.GetValue(critRunRate);
        ret.criRate = damageResult.GetValue(critRate);

        ret.def = target._stat.GetTotalStatValue(def);
        ret.resist = target._stat.GetTotalStatValue(resist);
        return ret;
    }

    private class DamageInfo
    {
        public float atk;
        public float penetration;
        public float criRunRate;
        public float criRate;
        public float def;
        public float resist;

    }

    private float CalcDamage(DamageResult damageResult, Unit target, DamageInfo damageInfo)
    {
        bool critical = false;
        // The attacker must be a Unit, because its level feeds the formulas; critical results of
        // the physical and magic parts accumulate with |=.
        Unit attackerAsUnit = damageResult._Attacker as Unit;
        float total = CalcDamage(damageInfo, ref critical, target._UnitName, attackerAsUnit._UnitLevel);
        damageResult._Critical |= critical;
        return total;
    }

    private float CalcDamage(DamageInfo damageInfo, ref bool critical, eUnitName targetName, int attackerLv)
    {
        // The order is defence, then resist, then the critical bonus, then the
        // character-versus-character rate.
        float damage = CalcDamage(damageInfo.atk, damageInfo.penetration, attackerLv, damageInfo.def);
        damage -= CalcResistValue(damage, damageInfo.resist, attackerLv);
        damage += CalcCritical(ref critical, damageInfo.criRunRate, damageInfo.criRate, damage);
        damage = CalcCharVsRate(targetName, damage);
        return damage;
    }

    private float CalcDamage(float atk, float penetration, int attackerLv, float def)
    {
        // The defence reduction is atk × (def − penetration) / (attackerLv × K + def), with K from
        // the balance table. Atk 100, penetration 10, def 50, level 10 and K 5 give 100 × 40 / 100
        // = 40, so 60 remains. Penetration above defence makes the reduction negative and raises
        // damage.
        float damageFormula = GameData.GetBalanceTableValueByFloat(DataForm.Balance.Damage_Formula_Def_Constant);
        float netDef = ((float)def - (float)penetration); // 방관을 적용한 more effective 한 방어력
        float defDmg = (atk * netDef) / (attackerLv * damageFormula + def);
        float total = atk - defDmg;
        return total;
    }

    private void CalcDamageByCheat(ref float damage)
    {
    }

    private float CalcResistValue(float damage, float resist, int attackerLv)
    {
        // Resist removes damage × resist / (resist + R × attackerLv), with R from the balance
        // table: 60 damage, resist 20, level 10 and R 3 remove 24, leaving 36.
        float resistFormula = GameData.GetBalanceTableValueByFloat(DataForm.Balance.Damage_Formula_Resist_Constant);
        return damage * resist / (resist + resistFormula * attackerLv);
    }

    private float CalcCritical(ref bool isCritical, float criRunRate, float criRate, float damage)
    {
        // The crit roll uses criRunRate; on a crit the bonus is BLUtils.GetPercentValue of criRate
        // (floored at 1) and damage, otherwise the bonus is 0.
        isCritical = _Random.IsInNext100(criRunRate);

        if (isCritical)
        {
            criRate = Mathf.Max(1f, criRate);
            return BLUtils.GetPercentValue(criRate, damage);
        }

        return 0;
    }

    private float CalcCharVsRate(eUnitName targetName, float damage)
    {
        // The matchup rate comes from the HeroSynastry table for the attacker and target names and
        // is applied through BLUtils.GetPercentValue.
        eUnitName attackerName = _UnitName;
        float vsRate = GetVsRate(attackerName, targetName);
        return BLUtils.GetPercentValue(vsRate, damage);
    }

    protected float GetVsRate(eUnitName attacker, eUnitName target)
    {
        return GameData.GetTable<DataTable.HeroSynastry>().GetDataToUnitName(attacker, target);
    }

    /////////////////////////////////////////////////////////////////////////
    // 상태
    public UnitCondition _Condition
    {
        get
        {
            return _condition;
        }
    }

    /// <summary>
    /// RemoveCondition uses this flag by default; ClearCondition passes the opposite value
    /// (checkRef false).
    /// </summary>
    private const bool CHECK_REF = true;
    private UnitCondition _condition = new UnitCondition();

    /// <summary>
    /// Socket transforms found by InitSocketTrans; GetSocketTrans falls back to the unit's own
    /// transform for any missing type.
    /// </summary>
    Dictionary<eBuffPositionType, Transform> _socketTransDic = new Dictionary<eBuffPositionType, Transform>();

    public void AddCondition(eUnitCondition condition)
    {
        // Condition changes refresh the shadow, since ghost, stealth and forest conditions hide
        // it.
        _condition.AddCondition(condition);
        UpdateShadowActive();
    }

    public void AddCondition(eUnitCondition condition, int forestID)
    {
        _condition.AddCondition(condition, forestID);
        UpdateShadowActive();
    }

    public void RemoveCondition(eUnitCondition condition, bool checkRef = CHECK_REF)
    {
        _condition.RemoveCondition(condition, checkRef);
        UpdateShadowActive();
    }

    public void ClearCondition(eUnitCondition condition)
    {
        RemoveCondition(condition, !CHECK_REF);
    }

    /// <summary>
    /// 현재 상태가 입력한 상태인 것을 확인 한다. [Actor]
    /// false 면 해당 상태가 아니다
    /// </summary>
    /// <param name="condition"></param>
    /// <returns></returns>
    public override bool IsCondition(eUnitCondition condition)
    {
        return _condition.IsCondition(condition);
    }

    public bool IsCondition(eCondtionComplex condtionComplex)
    {
        return _condition.IsCondition(condtionComplex);
    }

    /// <summary>
    /// 특정 상태에 대한 포레스트 고유값을 가져온다
    /// 해당 상태가 아니면 0 을 반환한다
    /// </summary>
    /// <param name="condition"></param>
    /// <returns></returns>
    public int GetForestID(eUnitCondition condition)
    {
        return _condition.GetForestID(condition);
    }

    /// <summary>
    /// 해당 상태가 특정 포레스트에 속하는지 확인한다
    /// </summary>
    /// <param name="condition"></param>
    /// <param name="forestID"></param>
    /// <returns></returns>
    public bool IsConditionInForest(eUnitCondition condition, int forestID)
    {
        return _condition.IsCondition(condition, forestID);
    }

    public void InitCondition()
    {
        _condition.Setup();
    }

    public void AddCondition(eCondtionComplex condition)
    {
        // The complex-condition overloads do not refresh the shadow.
        _condition.AddCondition(condition);
    }

    public void RemoveCondition(eCondtionComplex condition)
    {
        _condition.RemoveCondition(condition);
    }

    // //////////////////////////////////////////////////
    public void AddRevivalBuff()
    {
        // Half a second as a ghost comes first, then the bonus buff.
        float ghostDur = 0.5f;
        StartGhost(ghostDur);
        // Invoke finds the method by name, so renaming AddRevivalBuff_Immortal breaks this without
        // a compile error.
        Invoke("AddRevivalBuff_Immortal", ghostDur);
    }

    void AddRevivalBuff_Immortal()
    {
        StopGhost();

        // The buff ID is a float balance value truncated to int.
        int buffIDBonus = (int)GameData.GetBalanceTableValueByFloat(Balance.Revive_Bonus_Buff_Idx);
        AddBuffMySelf(buffIDBonus); // skillID는 서버에서도 기록이 되지 않으나 대미지가 플레이어의 유닛 캐릭터의 옵션에 영향을 받는 경우가 있을 수 있으므로 집어 넣는다.
    }

    public void AddGhostBuff()
    {
        int buffIDBonus = (int)GameData.GetBalanceTableValueByFloat(Balance.Pvp_Ghost_Buff);
        AddBuffMySelf(buffIDBonus); // skillID는 서버에서도 기록이 되지 않으나 대미지가 플레이어의 유닛 캐릭터의 옵션에 영향을 받는 경우가 있을 수 있으므로 집어 넣는다.
    }

    public void StartGhost(float ghostDur)
    {
        // Blocks actions by one count, lets the unit pass through others, marks it Ghost, disables
        // hit boxes and fades it into a loop between 0.5 and 0.9 alpha. StopGhost must follow to
        // release the action block.
        IncreaseActionBlockBuffCount();

        SetupColliderLayer(eUnitCollideThroughState.Through);
        AddCondition(eUnitCondition.Ghost);
        SetActiveHitBoxs(false);
        _AniControl.StopAnimationEffectAll();
        float minAlpha = 0.5f;
        
        _AniControl.FadeTo(minAlpha, 0.5f, 0);

        float inDur = 0.5f;
        float outDur = 1.5f;
        // The wait is whatever remains of ghostDur after the 1.5 s fade-out, floored at 0: 0.5 s
        // gives 0 and 3 s gives 1.5.
        float waitDur = Mathf.Clamp(ghostDur - outDur, 0, float.MaxValue);
        float maxAlpha = 0.9f;
        _AniControl.FadeLoop(minAlpha, maxAlpha, outDur, inDur, waitDur);
    }

    public void StopGhost()
    {
        // Undoes each step of StartGhost and restores full opacity.
        DecreaseActionBlockBuffCount();
        RemoveCondition(eUnitCondition.Ghost);
        SetActiveHitBoxs(true);
        SetupCollideLayerDefault();
        _AniControl.StopAnimationEffectAll();
        _AniControl.FadeTo(1f, 0f, 0f);
    }

    public int _LastPhysicalDamage { get; set; }
    public int _LastMagicDamage { get; set; }

    //! 물리와 마법 데미지를 모두 더한 값이다.
    public int _LastTotalDamage
    {
        get { return _LastMagicDamage + _LastPhysicalDamage; }
    }

    private bool _isAttackedFlagForAI;
    public bool _IsAttackedFlagForAI
    {
        get { return _isAttackedFlagForAI; }
        set { _isAttackedFlagForAI = value; }
    }

    private int GetHpCheat(eDamageType damageType, int hp)
    {
        return hp;
    }
    
    ////////////////////////////////////////////////////////
    // 공격 당하는 경우
    public virtual void OnDamage(eDamageType damageType, int damage, Unit attacker, bool applyDamage = true, bool checkDead = true,int originalDamage = 0, bool isHideText = false)
    {
        // A null attacker means self-damage; nothing at all happens when CheckJoinBattleFlag
        // rejects the pair.
        if (attacker == null) attacker = this;

        if (!CheckJoinBattleFlag(attacker, this)) return;

        if (applyDamage)
        {
            // Immortal units and the Saturday guild boss keep their HP but still get the damage
            // text and the rest of the processing.
            if (IsImmortal() == false && IsGuildBossSaturday() == false)
            {
                _HPCurrent -= damage;
            }

            // Damage over time cannot kill: HP 10 hit by a dot of 30 is clamped to 0 by the
            // setter, then raised back to 1.
            if (IsDotDamage(damageType))
            {
                DecreaseHpNotDead();
            }
        }

        // After HP come UI and statistics, the damaged next-skill check, the death check, the AI
        // flag, and then passives: damaged while alive, or the killer's kill_event once dead.
        SetupUIDamages(damageType, damage, attacker,originalDamage, isHideText);
        CheckNextSkillStateDamaged();
        AfterDamageProc(checkDead, attacker);
        _IsAttackedFlagForAI = true;
        RunPassiveTermsWhenDamaged(damageType, attacker);
    }

    private void SetupUIDamages(eDamageType damageType, int damage, Unit attacker, int originalDamage, bool isHideText)
    {
        if (attacker == null) attacker = this;

        // The damage UI needs both a battle mode and a battle UI; statistics are recorded
        // regardless.
        BattleMode battleMode = BattleManager.GetBattleMode();
        if (battleMode != null)
        {
            UIBattleInfo uibattleinfo = BattleManager.GetUIBattleInfo();
            if (uibattleinfo != null)
            {
                uibattleinfo.OnDamage(damageType, damage, this, attacker);
                if (!isHideText) ShowTextDamage(uibattleinfo, GetHudType(attacker, damageType), attacker, GetSocketTransBody(), damage);
                UpdateComboUI(attacker, damageType);
            }
        }

        // 누적 대미지 계산!
        // 최고 누적 대미지 계산!
        BattleStatisticsManager._Instance.AddSendDameage(attacker, damage, attacker == this);
        BattleStatisticsManager._Instance.AddRecvDameage(this, damage);
    }
    
    void DecreaseHpNotDead()
    {
        // Keeps HP at 1 or more.
        _HPCurrent = Mathf.Max(1, _HPCurrent);
    }

    private bool IsDotDamage(eDamageType dmgType)
    {
        return dmgType == eDamageType.dot;
    }

    private eDamageType GetDamageType(bool critical)
    {
        return (critical == true ? eDamageType.critical : eDamageType.normal);
    }

    public void SetupLastDamageInfo(eDamageType damageType, int physicalDamage, int magicDamage)
    {
        // Reflection never overwrites the last-damage record.
        if (damageType == eDamageType.reflection) return;
        _LastMagicDamage = magicDamage;
        _LastPhysicalDamage = physicalDamage;
    }

    //! 공격을 당했을 때, 정보를 받아서 처리한다.
    public void OnDamage(DamageResult info, bool applyDamage)
    {
        // Converts a damage result for the main overload with death checks on and the pre-element
        // total as original damage.
        OnDamage(GetDamageType(info._Critical), info._DamageTotal, info._Attacker as Unit, applyDamage, true, info._OriginalDamage);
    }
    ////////////////////////////////////////////////////////

    private int CalcReflectDamage(Unit attacker,int totalDamage, int physicalDamage, int magicDamage)
    {
        // Computed on the hit unit: there is no reflection when it is dead, when the attacker is
        // missing or dead, or when the attacker has no hit box.
        if (IsDead()) return 0;
        if (attacker == null || attacker.IsDead()) return 0;
        if (attacker.IsHaveHitbox() == false) return 0;

        float passiveReflection = GetPassiveReflection(totalDamage, physicalDamage, magicDamage);
        float activeReflection = GetActiveReflection(totalDamage, physicalDamage, magicDamage);
        float buffReflection = GetBuffReflection(totalDamage, physicalDamage, magicDamage);

        // Passive, active and buff reflection are summed and truncated, and a negative sum becomes
        // 0.
        int damage = (int)(passiveReflection + activeReflection + buffReflection);
        return damage >= 0 ? damage : 0;
    }

    private float GetBuffReflection(int totalDamage, int physicalDamage, int magicDamage)
    {
        float activeTotal = GetBuffEffectiveValue(totalDamage, eActionType.all_reflection);
        float active_physi = GetBuffEffectiveValue(physicalDamage, eActionType.p_reflection);
        float active_magic = GetBuffEffectiveValue(magicDamage, eActionType.m_reflection);

        return activeTotal + active_physi + active_magic;
    }

    private float GetPassiveReflection(int totalDamage, int physicalDamage, int magicDamage)
    {
        float passiveTotal = GetPassiveEffectiveValue(totalDamage, eActionType.all_reflection);
        float passive_physi = GetPassiveEffectiveValue(physicalDamage, eActionType.p_reflection);
        float passive_magic = GetPassiveEffectiveValue(magicDamage, eActionType.m_reflection);

        return passiveTotal + passive_physi + passive_magic;
    }

    private float GetActiveReflection(int totalDamage, int physicalDamage, int magicDamage)
    {
        float activeTotal = GetActiveEffectiveValue(totalDamage, eSkillEffectiveType.a_reflection);
        float active_physi = GetActiveEffectiveValue(physicalDamage, eSkillEffectiveType.p_reflection);
        float active_magic = GetActiveEffectiveValue(magicDamage, eSkillEffectiveType.m_reflection);
        return activeTotal + active_physi + active_magic;
    }

    private void RunPassiveTermsWhenDamaged(eDamageType damageType, Unit attacker)
    {
        if (IsAlive())
        {
            // Reflection, miss and resist hits do not trigger damaged passives.
            if (eDamageType.normal == damageType || eDamageType.critical == damageType || eDamageType.dot == damageType)
            {
                RunPassiveTerm(ePassiveSkillRunTerm.damaged);
            }
        }
        else
        {
            RunPassiveTermsWhenDead(attacker);
        }
    }

    public void RunPassiveTermsWhenDead(Unit attacker)
    {
        // The killer gets kill_event only while alive; a null attacker is skipped.
        if (attacker != null && attacker.IsAlive())
        {
            attacker.RunPassiveTerm(ePassiveSkillRunTerm.kill_event, target: this);
        }
    }

    private void RunPassiveTermsWhenAttack(eAtkType atkType, eSkillSlot skillSlot, bool critical)
    {
        // Runs the attacker's passives: critical first, then the per-type terms, then the generic
        // hit term; dead attackers run none.
        if (IsDead()) return;

        if (critical)
        {
            RunPassiveTerm(ePassiveSkillRunTerm.critical);
        }

        switch (atkType)
        {
            case eAtkType.normal:
                RunPassiveTerm(ePassiveSkillRunTerm.normal_hit);
                break;
            case eAtkType.skill:
                const int _BaseIdxThreshold = 3;
                // Skill slots above 3 belong to follow-up skills; when such a skill names a base
                // skill, the base skill's slot is used instead.
                if ((int)skillSlot > _BaseIdxThreshold)
                {
                    SkillSystem.ActiveSkill skill = _SkillManager.GetActiveSkill(atkType, skillSlot);
                    int baseIdx = skill._Data._ASkill_Base_Idx;

                    if (baseIdx > 0)
                    {
                        SkillSystem.ActiveSkill baseSkill = _SkillManager.GetActiveSkill(baseIdx);
                        skillSlot = baseSkill.GetSlotNum();
                    }
                }

                const int _SkillBeginIndex = 1;
                const int _SkillEndIndex = _SkillBeginIndex + (_BaseIdxThreshold - 1);  //현재 기준으로 1, 2, 3만 받는다.
                const ePassiveSkillRunTerm _SkillTermBeginIndex = ePassiveSkillRunTerm.skill_01;
                // Only slots 1 to 3 map to skill terms; slot value 2, for example, gives skill_01
                // + 1, the term right after skill_01.
                if ((int)skillSlot >= _SkillBeginIndex && (int)skillSlot <= _SkillEndIndex)
                {
                    ePassiveSkillRunTerm term = _SkillTermBeginIndex + ((int)skillSlot - _SkillBeginIndex);
                    RunPassiveTerm(term);
                }

                break;
        }

        RunPassiveTerm(ePassiveSkillRunTerm.hit);
    }

    public void RunPassiveTermsWhenAttacked()
    {
        // The target's attacked passives run before damage is computed (see ApplyAttack), and
        // never once it is dead.
        if (IsDead()) return;

        RunPassiveTerm(ePassiveSkillRunTerm.attacked);
    }

    private void RunPassiveTerm(ePassiveSkillRunTerm term, Unit target = null)
    {
        _SkillManager.RunPassiveTerm(term, target);
    }

    public string GetName()
    {
        return _UnitName.ToString();
    }

    public bool isRunning()
    {
        // Reports whether the GameObject is active in the hierarchy, not whether the AI runs.
        return gameObject.activeInHierarchy;
    }

    public GameObject GetGameObject()
    {
        return gameObject;
    }

    public void Copy(Unit source)
    {
        // Copies identity from source, then builds this unit as a monster with the source's
        // monster skill level and a client AI, and takes over the source's facing value.
        SetValues(source._UnitType, source._Status, source._UnitRole, source._UnitElement);

        InitForBattle();
        CreateMonsterSkillManagerAndStat(source._SkillManager._SkillLevelForMonster, true);
        SetupClientAI();
        _unitDir = source._unitDir;
    }

    public bool IsGround()
    {
        return _physics.IsGround();
    }

    public override GameObject GetLastPlatform()
    {
        return _physics.GetLastPlatform();
    }

    public void PlatformColliderOff()
    {
        // Drop-through works only while on a platform. The platform collider is disabled for 0.1
        // s, ground checks and the layer are locked, and the jump state is forced;
        // PlatformColliderOn undoes the locks.
        if (_IsInPlatform == false) return;
        _unitPlatformCollider.gameObject.SetActive(false);
        this.StartSafeCoroutine(PlatformColliderOn(0.1f));
        _physics.SetupGround(false);
        _physics._LockCheckGround = true;
        SetLockLayer(true);
        ChangeState(eUnitStateType.jump, true);
    }

    IEnumerator PlatformColliderOn(float time)
    {
        yield return new WaitForSeconds(time);

        _unitPlatformCollider.gameObject.SetActive(true);
        _physics._LockCheckGround = false;
        SetLockLayer(false);
    }

    public void SetWaveNumber(int wave)
    {
        _waveNumber = wave;
    }

    public void SetInputSkillSlot(eSkillSlot[] slots)
    {
        _inputSkillSlot = slots;
    }

    public DataForm.ActiveSkill GetActiveSkillData()
    {
        // Skill data for whatever attack the current state represents; null when there is no
        // current state.
        UnitState state = GetCurrentState();
        if (state == null) return null;

        eAtkType atkType = state.GetAtkType();
        eSkillSlot slot = state.GetSkillSlotType();

        return GetActiveSkillData(atkType, slot);
    }

    public SkillSystem.ActiveSkill GetActiveSkill(eAtkType atkType, eSkillSlot slot)
    {
        return _SkillManager.GetActiveSkill(atkType, slot);
    }

    public DataForm.ActiveSkill GetActiveSkillData(eAtkType atkType, eSkillSlot slot)
    {
        return _SkillManager.GetActiveSkillData(atkType, slot);
    }

    public bool CanUseActiveSkill(eAtkType atkType, eSkillSlot slot)
    {
		eBattleModeType battleModeType = BattleManager.GetBattleModeType();
        return _SkillManager.CanUseActiveSkill(atkType, slot, battleModeType );
    }

    ////////////////////////////////////////////////////////
    // floor 충돌체 이슈 확인함수.
    public bool IsPlatformColliderOnMyHead()
    {
        // Line cast of 3.5 units straight up against the platform layer.
        int layer = LayerMask.GetMask(eLayerType.BGPlatformCol.ToString());

        float height = transform.position.y + 3.5f; //높을 수록 점프대를 발견하지 못하는 것
        Vector2 dest = new Vector2(transform.position.x, height);

        return Physics2D.Linecast(transform.position, dest, layer).collider != null;
    }

    public override bool IsOnPlatformCollider()
    {
        return _physics.IsOnPlatform();
    }

    public GameObject GetPlatformGroundCollider()
    {
        return _physics.GetLastPlatform();
    }

    void SetMass(float mass)
    {
        _Rigidbody.mass = mass;
    }

    private float GetWeightDefault()
    {
        return GetTableBaseStatsData().Unit_Weight;
    }

    void SetMassByRate(float rate)
    {
        // Mass is the table Unit_Weight times the rate.
        SetMass(GetWeightDefault() * rate);
    }


    public void SetMassDefault()
    {
        SetMass(GetWeightDefault());
    }

    public void SetMassWhenPush()
    {
        float rate = GameData.GetBalanceTableValueByFloat(Balance.MoveWeightReduceAmount);
        SetMassByRate(rate);
    }

    public void SetMassWhenJump()
    {
        // Jumping units weigh 10 times their table weight.
        float rate = 10f;
        SetMassByRate(rate);
    }

    public void Test_ChangeNextGrade(string tag)
    {
        // Re-runs the graphic-related init steps after a grade change, giving the hit boxes the
        // passed tag.
        InitSpine();
        InitWeaponAndFlip();
        InitBoxControl(_AniControl.GetSpineObject());
        InitHitbox(tag);
        InitSocketTrans();
    }
    public void Test_ChangeNextGradeWeapon()
    {
        InitShotTransformInWeapon();
    }
    public override void InitSocketTrans()
    {

        // Rebuilds the socket map from the named children for every type from head_follow up to
        // max.
        _socketTransDic.Clear();
        for (int i = (int)eBuffPositionType.head_follow; i < (int)eBuffPositionType.max; i++)
        {
			eBuffPositionType type = (eBuffPositionType)i;
            //접근 문자열: "Graphic/unitName//socket/typeName"
            string typeString = type.ToString();
            string path = string.Format("{0}/{1}/{2}/{3}"
                , ConstValues.ObjectName._nameGraphic
                , _UnitName.ToString()
                , ConstValues.ObjectName._nameSocket
                , typeString);

            Transform socketTrans = transform.Find(path);

            // When the unit has hit boxes, body_follow is replaced by a new GameObject placed
            // under the body hit box's parent.
            if (type == eBuffPositionType.body_follow && IsHaveHitbox())
            {
                GameObject follow = new GameObject();
                follow.ResetTransform(GetHitBoxTransBody().parent.gameObject);

                follow.transform.position = Vector3.zero;
                follow.transform.localPosition = Vector3.zero;

                follow.gameObject.name = type.ToString();
                socketTrans = follow.transform;
            }

            // Sockets that are not found are left out of the map.
            if (null != socketTrans)
            {
                _socketTransDic.Add(type, socketTrans);
            }

        }
    }

    public override int GetSocketTransCount()
    {
        return _socketTransDic.Count;
    }

    public void SetActiveSocketTransAll(bool active)
    {
		for(int i = (int)eBuffPositionType.head_follow; i < (int)eBuffPositionType.max; ++i)
        {
			SetActiveSocketTrans((eBuffPositionType)i, active);
        }
    }

	public void SetActiveSocketTrans(eBuffPositionType type, bool active)
    {
        // GetSocketTrans falls back to the unit's own transform, so for a type without a socket
        // this activates or deactivates the whole unit object.
        Transform trans = GetSocketTrans(type);
        trans.gameObject.SetActive(active);
    }

    public override Transform GetSocketTrans(eBuffPositionType type)
    {
        if (_socketTransDic.ContainsKey(type))
        {
            return _socketTransDic[type];
        }

        return _Transform;
    }

    /// <summary>
    /// Per-direction dash state indexed by eUnitDir: whether a dash window is open, and its
    /// remaining time.
    /// </summary>
    bool[] _dashCondition = new bool[(int)eUnitDir.max];
    float[] _dashTerm = new float[(int)eUnitDir.max];

    public bool _DashConditionRight { get { return _dashCondition[(int)eUnitDir.right]; } }
    public bool _DashConditionLeft { get { return _dashCondition[(int)eUnitDir.left]; } }

    public static float ConvertToVectorX(eUnitDir dir)
    {        
        // none gives 0, left gives -1 and every other value gives 1.
        if (dir == eUnitDir.none)
        {
            return 0f;
        }

        return (dir == eUnitDir.left) ? Vector2.left.x : Vector2.right.x;
    }

    public static eUnitDir ConvertToDir(float x)
    {
        // Inverse of ConvertToVectorX: 0 gives none, exactly -1 gives left, and any other value
        // gives right.
        if (x == 0f)
        {
            return eUnitDir.none;
        }

        return ((x == Vector2.left.x) == true) ? (eUnitDir.left) : (eUnitDir.right);
    }

    public static bool AmIPlayer(eUnitName name)
    {
        return AmIPlayer(FindUnitType(name));
    }

    public static eUnitType FindUnitType(eUnitName name)
    {
        return GameData.GetTable<DataTable.Stats>().FindUnitType(name);
    }

    public static eUnitRole UnitNameToRoleType(eUnitName name)
    {
        eUnitRole role = GameData.GetTable<DataTable.Stats>().UnitNameToRoleType(name);

        // Roles the table reports as none default to dealer.
        if (role == eUnitRole.none) role = eUnitRole.dealer;
        return role;
    }

    private bool CheckValueInViewport(float value, float gap = 0f)
    {
        // An inclusive range widened by gap on both sides; gap 0.1 accepts -0.1 to 1.1.
        float min = 0f - gap;
        float max = 1f + gap;

        return (value >= min && value <= max);
    }

    public enum eViewPortDirect
    {
        OutLeft = 0,
        OutRight,
        OutUp,
        OutDown,
        In
    }

    public eViewPortDirect CheckViewportX()
    {
        // The body socket's viewport X below 0 means left of the screen and above 1 right,
        // otherwise in; Y is not checked.
        var viewportPoint = ConvertCameraViewport();

        if (viewportPoint.x < 0)
            return eViewPortDirect.OutLeft;

        if (viewportPoint.x > 1)
            return eViewPortDirect.OutRight;

        return eViewPortDirect.In;
    }

    public bool CheckPosInViewport(float gapx = 0f,float gapy = 0f)
    {
        var viewPortPoint   = ConvertCameraViewport();
        
        bool isX = CheckValueInViewport(viewPortPoint.x, gapx);
        bool isY = CheckValueInViewport(viewPortPoint.y, gapy);

        return isX && isY;
    }

    public Vector3 ConvertCameraViewport()
    {
        var camera = GetMainCamera();

        var viewport = camera.WorldToViewportPoint(GetSocketTransBody().position);

        return viewport;
    }

    public Vector3 ConvertCameraViewportFromUnitBottomPosition()
    {
        var camera = GetMainCamera();

        var viewport = camera.WorldToViewportPoint(GetSocketTransBottom().position);

        return viewport;
    }

    public Vector2 GetPVPMainCameraSize()
    {
        var camera = GetMainCamera();

        // Height is twice the PvP camera size and width is height × aspect; size 5 at 16:9 gives
        // about 17.8 by 10.
        float height = SingletonScene<CameraDirecter>.Instance.GetPVPCamSize() * 2;
        float width = height * camera.aspect;

        return new Vector2(width, height);
    }

    private Camera GetMainCamera()
    {
        return _CameraDirecter.GetMainCamera();
    }

    public bool IsHomePlayer()
    {
        return IsHomeTeam() && _UnitType == eUnitType.hero;
    }

    public bool IsAwayPlayer()
    {
        return IsAwayTeam() && _UnitType == eUnitType.hero;
    }

    public virtual void BattleModeEvent(eBattleEvent msg)
    {
        // Forwards battle events to overridable hooks; other events are ignored.
        switch (msg)
        {
            case eBattleEvent.stage_start: OnStageStart(); break;
            case eBattleEvent.wave_clear: OnWaveClear(); break;
            case eBattleEvent.stage_clear: OnStageClear(); break;
            case eBattleEvent.wave_start: OnWaveStart(); break;
        }
    }

    public virtual void OnWaveStart()
    {
        // During a wave, fast movement is locked and the mode reset to default, and clearing the
        // wave unlocks it; stage start behaves as a wave clear and stage clear as a wave start.
        SetMoveDefault();
        _moveFastLock = true;
    }

    public virtual void OnWaveClear()
    {
        _moveFastLock = false;
    }

    public virtual void OnStageStart()
    {
        OnWaveClear();
    }

    public virtual void OnStageClear()
    {
        OnWaveStart();
    }

    private bool _moveFastLock;
    private Vector3 _originalParentScale;
    private GameObject _polyMorph;

    public void SetMoveFast()
    {
        // Ignored while an active wave holds the lock.
        if (_moveFastLock) return;
        _moveMethod = MoveFast;
    }

    public void SetMoveDefault()
    {
        _moveMethod = MoveDefault;
    }

    public void SetMoveFollow()
    {
        _moveMethod = MoveFollow;
    }

    public virtual float GetNextAttackTimeRate(eAtkType atkType, eSkillSlot slot)
    {
        return 1f;
    }

    public virtual float GetAniCutTimeRate(eAtkType atkType, eSkillSlot slot)
    {
        return 1f;
    }

    public virtual float GetCancelAttackTimeRate(eAtkType atkType, eSkillSlot slot)
    {
        return 0f;
    }

    public List<Unit> SearchTarget(eTarget targetType, eTargetCondition condition, bool checkViewport = false)
    {
        // Enemy searches use the opposite team and everything else the unit's own team, then the
        // result narrows to one unit.
        eTeamType teamType = (targetType == eTarget.enemy) ? this.GetReverseTeamType() : _UnitTeamType;

        List<Unit> targets = _UnitManager.GetUnits(teamType, checkViewport); //필터(Filter)
        return SearchTarget(targets, condition);
    }

    public List<Unit> SearchTarget(List<Unit> targets, eTargetCondition condition)
    {
        // With more than one candidate, the list is sorted by condition and only the first unit
        // kept: lowest current HP, nearest on X, or lowest role value among dealer and range_fix
        // units. Other conditions keep the first unit in incoming order.
        if (targets.Count > 1)
        {
            Comparison<Unit> func = null;

            switch (condition)
            {
                case eTargetCondition.low_hp: func = SortHPlow; break;
                //무조건 자기 자신으로부터 가장 가까운 타겟을 찾는 조건
                case eTargetCondition.near: func = SortNear; break;
                case eTargetCondition.role_range:
                    // This filter builds a new list; every other condition sorts and trims the
                    // list that was passed in.
                    targets = targets.FindAll(x => x._UnitRole == eUnitRole.dealer || x._UnitRole == eUnitRole.range_fix);
                    if (targets.Count == 0) return targets;
                    func = SortRole;
                    break;
            }

            if (func != null)
            {
                targets.Sort(func);
            }

            targets.RemoveRange(1, targets.Count - 1);
        }

        return targets;
    }

    public Unit SearchTargetNear(List<Unit> targets)
    {
        return GameUtils.SearchTargetNear(this, targets);
    }

    private int SortHPlow(Unit x, Unit y)
    {
        int xHp = x._HPCurrent;
        int yHp = y._HPCurrent;

        return SortAscending(xHp, yHp);
    }

    private int SortNear(Unit x, Unit y)
    {
        // Distance is horizontal only; vertical separation is ignored.
        float xDistance = Mathf.Abs(transform.position.x - x.transform.position.x);
        float yDistance = Mathf.Abs(transform.position.x - y.transform.position.x);

        return SortAscending(xDistance, yDistance);
    }

    private int SortRole(Unit x, Unit y)
    {
        int xRole = (int)x._UnitRole;
        int yRole = (int)y._UnitRole;

        return SortAscending(xRole, yRole);
    }

    private int SortAscending(float x, float y)
    {
        return x.CompareTo(y);
    }

    private int SortDescending(float x, float y)
    {
        return -x.CompareTo(y);
    }

    private int SortAscending(int x, int y)
    {
        return x.CompareTo(y);
    }

    private int SortDescending(int x, int y)
    {
        return -x.CompareTo(y);
    }

    protected virtual void InitSpine()
    {
        // Finds the graphic transform if needed and initialises the animation control on the
        // tagged sprite child. It then applies the unit-specific flip for player, NPC and
        // monster-group types and locates the shoot bone.
        if (null == _UnitGraphic)
        {
            SetupGraphicTransform();
        }
        Transform spineTrans = BLUtils.FindChildWithTagRecursively(_UnitGraphic, ConstValues.Tags._unitsprite);
        _aniControl = GetComponent<AnimationControl>();
        _AniControl.Init(this, spineTrans.gameObject);

        if (AmIPlayer() || AmINPC() || AmIMonsterGroup())
        {
            GameUtils.InitUnitFlip(_Transform, _UnitName);
        }

        InitShootTransform();
    }

    void InitShadow()
    {
        _shadow = BLUtils.FindChildRecursively(_UnitGraphic, "shadow");
    }

    void SetupShadow()
    {
        // Places the shadow at the bottom socket and stretches it on X to the collider diameter.
        if (null == _shadow) return;

        Vector3 bottomPos = GetSocketTransBottom().position;
        _shadow.position = new Vector3(bottomPos.x, bottomPos.y);

        float colliderRadius = _BoxController.GetColliderRadius();
        float size = colliderRadius * 2;
        _shadow.localScale = new Vector3(size,1,1);
    }

    void SetupGraphicTransform()
    {
        _UnitGraphic = transform.Find(ConstValues.ObjectName._nameGraphic);
    }

    void SetupStartDirection()
    {
        eUnitDir dir = (_UnitType == eUnitType.hero) ? eUnitDir.right : eUnitDir.left;
        LookAt(dir);
    }

    public void Flip(bool force = false)
    {
        // Without force, direction-fixed states and _CanTurnDir block the flip.
        if (force || (GetCurrentState().IsDirectionFixState() == false && _CanTurnDir))
        {
            _IsTowardRight = !_IsTowardRight;
        }
    }

    public void LooAtAttacker()
    {
        // _damageDir.x points away from the attacker, so its negation faces the unit toward it.
        LookAt(_damageDir.x * -1);
    }

    public void LookAt(float Direction)
    {
        eUnitDir dir = ConvertToDir(Direction);
        LookAt(dir);
    }

    public void LookAt(eUnitDir dir)
    {
        // none and max are not directions and leave facing unchanged.
        switch (dir)
        {
            case eUnitDir.none:
            case eUnitDir.max:
                return;
        }

        if (IsSameDirection(dir)) return;
        _IsTowardRight = (dir == eUnitDir.right);
    }

    public eUnitDir Looking()
    {
        return (_IsTowardRight == true) ? eUnitDir.right : eUnitDir.left;
    }

    public bool IsSameDirection(eUnitDir dir)
    {
        return (_IsTowardRight == true && dir == eUnitDir.right) ||
            (_IsTowardRight == false && dir == eUnitDir.left);
    }

    public void FlipGraphic()
    {
        // Mirrors the graphic by negating its X scale; _unitDir is not touched here.
        if (null == _UnitGraphic) SetupGraphicTransform();
        Vector3 scale = _UnitGraphic.localScale;
        scale.x = scale.x * -1;
        _UnitGraphic.localScale = scale;
    }

    public override void AnimationEvent(Spine.AnimationState state, int trackIndex, Spine.Event e)
    {
        // Animation events go to the current state; its return value is not used.
        if (false == GetCurrentState().AnimationEventHandle(e))
        {
        }
    }

    public void OnFlip()
    {
        Flip(true);
    }

    public void SetupOriginalScale()
    {
        _originalParentScale = _LocalScale;
    }

    public void SetupOriginalScale(float scaleSize)
    {
        _originalParentScale = _LocalScale;
    }

    public void SetScaleTo(float scaleSize)
    {
        // Tweens to the original scale times scaleSize over 0.5 s with ease-out; particle scales
        // refresh when the tween finishes.
        Vector3 toScale = new Vector3(_originalParentScale.x, _originalParentScale.y, _originalParentScale.z) * scaleSize;
        SetScaleTo(toScale, UITweener.Method.EaseOut, 0.5f);
    }

    public void RestoreScaleTo()
    {
        SetScaleTo(_originalParentScale, UITweener.Method.EaseIn, 0.1f);
    }

    void SetScaleTo(Vector3 toScale, UITweener.Method tweenMehotd, float duration, float upValue = 0f)
    {
        // A positive upValue also launches the unit upward at that speed.
        TweenScale tween = TweenScale.Begin(gameObject, duration, toScale);
        tween.method = tweenMehotd;
        tween.SetOnFinished(() => { UpdateParticleEffectScale(); });

        if (upValue > 0)
        {
            SetVelocity(Vector3.up * upValue);
        }
    }

    public void SetScaleImmediate(float scaleSize)
    {
        transform.localScale = new Vector3(_originalParentScale.x, _originalParentScale.y, _originalParentScale.z) * scaleSize;
        UpdateParticleEffectScale();
    }

    void UpdateParticleEffectScale()
    {
        if (_Effector == null) return;

        _Effector.ForeachActivatedEffects((effectBase) =>
        {
            effectBase.SetScale();
        });
    }

    public void SetTimeScale(float timeScale)
    {
        _AniControl.SetTimeScale(timeScale);
    }

    public void RestoreTimeScale()
    {
        _AniControl.RestoreTimeScale();
    }

    public void ResetAnimation()
    {
        _AniControl.ResetAnimation();
    }

    void SetTimeScale(eUnitAnimation animation, float timeScale)
    {
        // Only changes the time scale while that animation is playing.
        if (_AniControl.IsPlaying(animation))
        {
            _AniControl._currentSkeletonAni.timeScale = timeScale;
        }
    }

    public void RestoreMoveTimeScale()
    {
        SetTimeScale(eUnitAnimation.run, AnimationControl.GetMoveAnimationTimeScale(this));
    }

    public void ShowDectectionMark()
    {
        if (AmIDisturb()) return;

        GameObject self = SingletonScene<BuffIconRes>.Instance.GetDetection(this);
        if (null == self) return;

        UIBattleInfo battleInfo = BattleManager.GetUIBattleInfo();
        if (null != battleInfo)
        {
            self.gameObject.SetActive(true);
            battleInfo._hud.SetFollowTarget(self.gameObject, GetSocketTransHead());
        }
    }

    public bool CanPlayCemetery()
    {
        // The cemetery effect plays for dead players and for dead units with _ShowCemetery set.
        return IsDead() && (AmIPlayer() || _ShowCemetery);
    }

    public void PlayCemeteryEffect()
    {
        // Plays the hero or monster death effect, runs the dead callback and freezes the corpse's
        // rigidbody.
        if (CanPlayCemetery())
        {
            _Effector.PlayEffectWithManage(AmIMonster() != true ? ConstValues.EffectCommon._effHeroDead : ConstValues.EffectCommon._effMonDead, 0f, 1f);
            OnDeadCallback();
            StopColliderAll(true);
        }
    }

    public void PlayLevelUpEffect()
    {
        _Effector.PlayEffect(ConstValues.EffectCommon._effMobaLevelUp, 0f, 1f);
    }

    bool IsRealHide()
    {
        // Hiding is real only for units outside the controllable player's team; a controllable
        // player must exist.
        Unit inputPlayer = _UnitManager.GetControllablePlayer();

        return _UnitTeamType != inputPlayer._UnitTeamType;
    }

    public void StartHideBody()
    {
        // Own-team units fade to 0.5 alpha; other-team units fade to 0 and also hide their buff
        // icons, UI indicators and weapon effects.
        float hideMinAlpha = 0.5f;
        float hideDuration = 0.4f;

        if (IsRealHide())
        {
            hideMinAlpha = 0f;
            _BuffManager.HideIconAll();

            UIBattleInfo battleinfo = BattleManager.GetUIBattleInfo();
            if (battleinfo != null)
                battleinfo.HideUIIndicators(this);

            SetupWeaponEffectActive(false);
        }

        _AniControl.FadeTo(hideMinAlpha, hideDuration, 0f);
    }

    public void StopHideBody()
    {
        if (IsRealHide())
        {
            _BuffManager.ShowIconAll();

            UIBattleInfo battleinfo = BattleManager.GetUIBattleInfo();
            if (battleinfo != null)
                battleinfo.ShowUIIndicators(this);

            SetupWeaponEffectActive(true);
        }

        _AniControl.FadeTo(1f, 0f, 0f);
    }

    public void SetupPolyMorph()
    {
        // The polymorph sprite is created once from the balance table. When it is not shown, the
        // unit's own graphics are hidden, the skeleton animation switches to the polymorph and
        // standing is forced.
        if (null == _polyMorph)
        {
            eUnitName polymorphName = (eUnitName)GameData.GetBalanceTableValueByInt(Balance.Polymorph_Monster_Idx);
            _polyMorph = EntityFactory.CreateAndAttachSprite(polymorphName, this.gameObject);
            _polyMorph.transform.localScale = Vector3.one;
            _polyMorph.SetActive(false);
        }

        if (false == _polyMorph.activeSelf)
        {
            _AniControl.SetAlphaAll(0f);
            SetupWeaponEffectActive(false);
            SetHeadEffectActive(false);

            _polyMorph.SetActive(true);
            _AniControl.SetupSkeletonAnimation(_polyMorph);
            BLUtils.HideChilds(_polyMorph.transform);

            ChangeState_Standing(true);
        }
    }

    public void RestorePolyMorph()
    {
        // Destroys the polymorph sprite, restores the original animation control and alpha, and
        // stands the unit up if alive; the next SetupPolyMorph creates a new sprite.
        DestroyPolyMorph();
        _AniControl.RestoreAnimationControl();
        _AniControl.SetAlphaAll(1f);

        SetHeadEffectActive(true);

        SetupWeaponEffectActive(true);

        if (IsAlive())
        {
            ChangeState_Standing(true);
        }
    }

    void DestroyPolyMorph()
    {
        if(null!= _polyMorph)
        Destroy(_polyMorph);
    }

    void SetHeadEffectActive(bool isActive)
    {
        Transform headEffect = BLUtils.FindChildRecursively(_UnitGraphic, "head_effect");

        if (headEffect != null)
        {
            headEffect.gameObject.SetActive(isActive);
        }
    }

    /////////////////////////////////////////////////////////////////////////
    // 입력계
    public enum eHitedMotionType
    {
        /// <summary>
        /// Sent as a byte in AttackInfo.motionType, so these numeric values are part of the network
        /// format.
        /// </summary>
        none = 0,
        interaction = 1,
        hit = 2,

        max = 3,
    }

    public void InitInputHandler()
    {
        _inputHandler = new UnitInputHandler();
        _inputHandler.Init(this);
    }

    public UnitInputHandler GetInputHandler()
    {
        return _inputHandler;
    }

    void UpdateDashCondition(float dt)
    {
        // Counts down every direction's dash window each tick.
        for (int i = 0; i < (int)eUnitDir.max; ++i)
        {
            CheckDashCondition(ref _dashCondition[i], ref _dashTerm[i], dt);
        }
    }

    void UpdateNormalAttackDelay(float dt)
    {
        // The delay does not count down during hit stop and stops at 0.
        if (_hitStop.IsPlaying()) return;
        if (IsLeftNormalAtkDelay() == false) return;

        SetNormalAtkDelay(Mathf.Max(0.0f, GetNormalAtkDelay() - dt));
    }

    public bool IsLeftNormalAtkDelay()
    {
        return GetNormalAtkDelay() > 0.0f;
    }

    public void SetNormalAtkDelay()
    {
        // The next delay is a uniform random value between the AtkDelay_Min and AtkDelay_Max
        // stats.
        float nextDelay = UnityEngine.Random.Range(_stat.GetTotalStatValue(eProperty.AtkDelay_Min), _stat.GetTotalStatValue(eProperty.AtkDelay_Max));
        SetNormalAtkDelay(nextDelay);
    }

    public void ClearNormalAtkDelay()
    {
        SetNormalAtkDelay(0);
    }

    float _normalAttackDelay = 0.0f;
    public float GetNormalAtkDelay()
    {
        return _normalAttackDelay;
    }

    void SetNormalAtkDelay(float delay)
    {
        _normalAttackDelay = delay;
    }

    public void ResetDash(ref bool condition, ref float term)
    {
        // Opens a 0.2 s dash window for one direction.
        condition = true;
        term = 0.2f;
    }

    public void CheckDashCondition(ref bool condition, ref float term, float dt)
    {
        // Counts down only while the timer is not negative; once it drops below 0 the window
        // closes and stays closed. With 0.2 and ticks of 0.15 it reads 0.05, then -0.1, and the
        // flag turns false.
        if (term >= 0f)
        {
            term = term - dt;

            if (term < 0f)
            {
                condition = false;
            }
        }
    }

    IInputReceiver GetCurStateAsInputReceiver()
    {
        // The current state seen as an input receiver; states get the first say on every input.
        return GetCurrentState();
    }

    int _canJumpCount = 0;
    int _canJumpAttackCount = 0;

    public bool CanJump()
    {
        // Needs a jump left and a non-zero move speed.
        return _canJumpCount > 0 && IsZeroSpeed() == false;
    }

    public bool CanJumpAttack()
    {
        return _canJumpAttackCount > 0;
    }

    public void UseJumpCount()
    {
        _canJumpCount--;
    }

    public void UseJumpAttackCount()
    {
        _canJumpAttackCount--;
    }

    public void RestoreJumpProperty()
    {
        _canJumpCount = GetMaxJumpCount();
        _canJumpAttackCount = GetMaxJumpAttackCount();
    }

    public int GetMaxJumpCount()
    {
        // A second jump is allowed only when the double-jump percent is non-zero.
        return GetDoubleJumpPercent() != 0 ? ConstValues.Game.Physics._jumpCount : 1;
    }

    public int GetMaxJumpAttackCount()
    {
        return 1;
    }

    public float CalcVelocityY()
    {
        float jumpHeight = _stat.GetTotalStatValue(eProperty.JumpHeight);
        // The first-jump percent applies while no jump has been spent, the double-jump percent
        // after that, both applied to the JumpHeight stat.
        float percent = _canJumpCount != GetMaxJumpCount() ? GetDoubleJumpPercent() : GetJumpPercent();

        return BLUtils.GetPercentValue(jumpHeight, percent);
    }

    private delegate bool InputDelegate();

    public bool InputMoveStartProc(eUnitDir dir)
    {
        // The pattern for the handlers below: the current state handles the input first, and when
        // it returns false the unit applies its default. Handlers return true even when the input
        // is blocked, so the input still counts as consumed.
        if (CanUseMoveInput() == false) return true;

        IInputReceiver stateInput = GetCurStateAsInputReceiver();
        InputDelegate stateToInput = (dir == eUnitDir.right) ? stateInput.InputRightStart : stateInput.InputLeftStart;

        if (stateToInput())
        {
        }
        else
        {
            // An unhandled press opens the dash window for that direction.
            ResetDash(ref _dashCondition[(int)dir], ref _dashTerm[(int)dir]);
        }

        return true;
    }

    public bool InputMoveProc(eUnitDir dir)
    {
        if (CanUseMoveInput() == false) return true;

        IInputReceiver stateInput = GetCurStateAsInputReceiver();
        InputDelegate stateToInput = (dir == eUnitDir.right) ? stateInput.InputRight : stateInput.InputLeft;

        // When the state does not take the input and the unit is grounded, or has the suicide
        // role, it turns if allowed and reserves the current move mode's state.
        if (stateToInput())
        {
        }
        else if (CanMoveOnGround())
        {
            if (_CanTurnDir)
            {
                _IsTowardRight = (dir == eUnitDir.right);
            }

            _moveMethod();
        }

        return true;
    }

    private void MoveDefault()
    {
        SetReserveMoveState(eUnitStateType.move);
    }

    private void MoveFast()
    {
        SetReserveMoveState(eUnitStateType.fastmove);
    }

    private void MoveFollow()
    {
        SetReserveMoveState(eUnitStateType.followmove);
    }

    /// <summary>
    /// One of MoveDefault, MoveFast or MoveFollow; InitForNormal sets the default.
    /// </summary>
    System.Action _moveMethod;

    void SetReserveMoveState(eUnitStateType type)
    {
        // Units with zero move speed never enter a move state.
        if (IsZeroSpeed()) return;
        SetReserveState(type);
    }

    private bool CanMoveOnGround()
    {
        return IsGround() || IsRoleSuicide();
    }

    private bool IsZeroSpeed()
    {
        return 0f == GetMoveSpeed();
    }

    public virtual bool InputLeftStart()
    {
        return InputMoveStartProc(eUnitDir.left);
    }

    public virtual bool InputRightStart()
    {
        return InputMoveStartProc(eUnitDir.right);
    }

    public virtual bool InputLeft()
    {
        return InputMoveProc(eUnitDir.left);
    }

    public virtual bool InputRight()
    {
        return InputMoveProc(eUnitDir.right);
    }

    public virtual bool InputNoDirection()
    {
        if (CanUseMoveInput() == false) return true;

        // With no direction pressed and the state not handling it, grounded units reserve
        // standing.
        if (false == GetCurStateAsInputReceiver().InputNoDirection())
        {
            if (IsGround()) SetReserveState_Standing();
        }

        return true;
    }

    public virtual bool InputJump()
    {
        if (CanUseJumpInput() == false || CanUseMoveInput() == false) return true;

        InputDelegate stateToInput = GetCurStateAsInputReceiver().InputJump;

        if (!stateToInput())
        {
            // The default jump reserves jump_start only when CanJump allows it.
            if (CanJump()) SetReserveState(eUnitStateType.jump_start);
        }

        return true;
    }

    public virtual bool ReleaseJump()
    {
        if (CanUseJumpInput() == false || CanUseMoveInput() == false) return true;

        InputDelegate stateToInput = GetCurStateAsInputReceiver().ReleaseJump;

        if (!stateToInput())
        {
        }

        return true;
    }

    public virtual bool InputAttackNormal()
    {
        // Blocked while actions are blocked or the normal-attack delay is still running.
        if (CanUseActionInput() == false) return true;

        if (IsLeftNormalAtkDelay()) 
            return true;

        InputDelegate stateToInput = GetCurStateAsInputReceiver().InputAttackNormal;

        if (!stateToInput())
        {
            SetReserveState(eUnitStateType.attack_normal);
        }

        return true;
    }

    bool InputAttackSkill(eSkillSlot skillSlot)
    {
        if (CanUseActionInput() == false || CanUseSkillIput() == false) return true;

        // The skill manager check uses eBattleModeType.Non before the state is asked.
        if (_SkillManager.CanUseActiveSkill(eAtkType.skill, skillSlot, eBattleModeType.Non) == false) return true;

        InputDelegate stateToInput = GetInputSkillDelegate(skillSlot);
        if (false == stateToInput())
        {
            // The state type is attack_skill01 offset by slot − 1.
            eUnitStateType type = CalcStateType(eAtkType.skill, skillSlot);
            _SkillManager.UseSkill(skillSlot, eAtkType.skill, type);
        }

        return true;
    }

    private InputDelegate GetInputSkillDelegate(eSkillSlot skillSlot)
    {
        InputDelegate[] delegates =
        {
            GetCurStateAsInputReceiver().InputAttackSkill01,
            GetCurStateAsInputReceiver().InputAttackSkill02,
            GetCurStateAsInputReceiver().InputAttackSkill03,
        };

        // Slot value 1 maps to index 0, so only slots 1 to 3 are valid here.
        int index = (int)skillSlot - 1;
        return delegates[index];
    }

    public virtual bool InputAttackSkill01()
    {
        return InputAttackSkill(eSkillSlot.slot01);
    }

    public virtual bool InputAttackSkill02()
    {
        return InputAttackSkill(eSkillSlot.slot02);
    }

    public virtual bool InputAttackSkill03()
    {
        return InputAttackSkill(eSkillSlot.slot03);
    }

    public bool ReleaseAttackSkill(int index)
    {
        if (CanUseActionInput() == false || CanUseSkillIput() == false) return true;

        InputDelegate[] delegates =
        {
            GetCurStateAsInputReceiver().ReleaseAttackSkill01,
            GetCurStateAsInputReceiver().ReleaseAttackSkill02,
            GetCurStateAsInputReceiver().ReleaseAttackSkill03,
        };

        // Index 0 to 2 stands for skill buttons 1 to 3.
        InputDelegate stateToInput = delegates[index];

        if (false == stateToInput())
        {
        }

        return true;
    }

    public virtual bool ReleaseAttackSkill01()
    {
        return ReleaseAttackSkill(0);
    }

    public virtual bool ReleaseAttackSkill02()
    {
        return ReleaseAttackSkill(1);
    }

    public virtual bool ReleaseAttackSkill03()
    {
        return ReleaseAttackSkill(2);
    }

    public virtual bool InputDown()
    {
        InputDelegate stateToInput = GetCurStateAsInputReceiver().InputDown;

        if (false == stateToInput())
        {
            if (CanUseMoveInput() == false) return true;
            if (CanJump() == false) return true;

            // The default down input drops through the platform when movement and jumping are both
            // allowed.
            PlatformColliderOff();
        }

        return true;
    }

    public virtual bool InputJumpSkill()
    {
        InputDelegate stateToInput = GetCurStateAsInputReceiver().InputJumpSkill;
        return stateToInput();
    }

    public virtual bool InputMultiDown()
    {
        // The jump skill takes priority; down is tried only when the state does not take the jump
        // skill.
        return InputJumpSkill() || InputDown();
    }

    public virtual bool InputBeforeHero()
    {
        // Hero switching and auto-play only act where a PvE battle UI exists.
        UIBattleInfoPve info = BattleManager.GetUIBattleInfo_Pve();
        if (info != null)
        {
            info.BtnBeforeHero();
        }
        return true;
    }

    public virtual bool InputNextHero()
    {
        UIBattleInfoPve info = BattleManager.GetUIBattleInfo_Pve();
        if (info != null)
        {
            info.BtnNextHero();
        }
        return true;
    }

    public virtual bool InputAutoCombat()
    {
        UIBattleInfoPve info = BattleManager.GetUIBattleInfo_Pve();
        if (info != null)
        {
            info.BtnAutoPlay();
        }
        return true;
    }

    public virtual bool InputCommand()
    {
        return true;
    }

    public virtual bool InputMenu()
    {
        return true;
    }

    /// <summary>
    /// _CheckDead false lets HP sit at 0 without entering the dead state; _ApplyDamage false makes
    /// this unit's attacks show damage without lowering the target's HP.
    /// </summary>
    public bool _CheckDead { private get { return _checkDead; } set { _checkDead = value; } }
    public bool _ApplyDamage { private get { return _applyDamage; } set { _applyDamage = value; } }

    public override bool IsLastAttack()
    {
        return _IsLastAttack;
    }

    public override bool AmIControllablePlayer()
    {
        // False when no unit manager is registered.
        return _UnitManager != null ? _UnitManager.IsControllablePlayer(_EntityID) : false;
    }

    private void UpdateComboUI(Unit attacker, eDamageType damageType)
    {
        // The combo count rises only for hits by the living controllable player, excluding dot and
        // reflection.
        if (attacker == null || attacker.IsDead()) return;
        if (attacker.AmIControllablePlayer() == false) return;
        if (damageType == eDamageType.dot || damageType == eDamageType.reflection) return;

        UIBattleInfo battleUI = BattleManager.GetUIBattleInfo();

        if (null != battleUI)
        {
            battleUI._comboManager.UpdateCombo();
        }
    }

    public virtual void CheckDead(Unit attacker = null)
    {
        // Forces the dead state when HP is 0 and death checks are enabled.
        if (CheckDeadHP())
        {
            ChangeState(eUnitStateType.dead, true);
        }
    }

    public bool CheckDeadHP()
    {
        if (_CheckDead == false)
        {
            return false;
        }
        return CheckDeadHp(_HPCurrent);
    }

    protected virtual void AfterDamageProc(bool checkDead = true, Unit attacker = null)
    {
        if (checkDead == true)
        {
            CheckDead(attacker);
        }
    }

    /// <summary>
    /// Starts empty; InitPhysics points it at the physics step.
    /// </summary>
    System.Action _onFixedUpdate = () => { };

    /// <summary>
    /// Weapon objects by slot; SetWeaponScale and the weapon visibility methods iterate over it.
    /// </summary>
    Dictionary<EnumWeaponType, GameObject> _weaponDic = new Dictionary<EnumWeaponType, GameObject>();

    ////////////////////////////////////////////////////////
    // 아이템. AttackOperation에 의해 공격을 실행된 경우
    public override bool OnAttack(AttackOperation attackOP, Actor target, bool applyBuff = true, eHitboxType hitboxType = eHitboxType.none)
    {
        bool ret = false;
        bool applyCollide = false;

        // Locally owned units resolve the hit fully; other units only report whether the target
        // qualifies and apply nothing.
        if (_isMine)
        {
            ret = OnAttackCore(attackOP, target, applyBuff, applyCollide);
        }
        else
        {
            ret = IsTarget(target, attackOP._AttackApplyTeam, applyCollide, attackOP._ProjectileAttackFlag);
        }

        return ret;
    }

    /// <summary>
    /// Returns true when damage landed or when any buff was recorded for the network, even if the
    /// target was not valid for damage; non-attack skills ignore wooden boxes.
    /// </summary>
    bool OnAttackCore(AttackOperation attackOP, Actor target, bool applyBuff, bool applyDeath)
    {
        //가속화 요청에 의한 버프기 형태의 일부 소환체를 제외하고, 아군 타겟이면서, 대미지, 넉백, 디버프, 버프류가 전혀 없는 경우 무시된다.
        bool isAttackType = attackOP._Skill.IsAttackType();
        bool isTargetWooden = target.AmIWoodenBox();
        
        if (!isAttackType)
        {
            if (isTargetWooden)
            {
                return false;
            }
        }

        // Allocates a fresh buff list that the later steps write into.
        _attackResultInfo.Clear();

        bool attackSuccess = false;
        bool isTarget = IsTarget(target, attackOP._AttackApplyTeam, applyDeath, attackOP._ProjectileAttackFlag);

        if (isTarget)
        {
            attackSuccess = ApplyAttack(attackOP, target);
        }

        // The buff step runs for valid targets and for operations that buff enemies or the caster.
        if (isTarget || attackOP.HasBuffToEnemy() || attackOP.HasBuffToMe())
        {
            // A target that is not valid receives buffs only when the skill buffs the caster.
            if (attackOP.HasBuffToMe() == false && isTarget == false)
            {
                applyBuff = false;
            }
            eHitedMotionType  hitmotionType = LastAttackProc(attackOP, target, attackSuccess, applyBuff); //LastAttack = CollisionDetect
			if(isTarget)
				NetworkSendAttackInfoProc(attackOP, target, hitmotionType);
            else if(attackOP.HasBuffToMe() && this == target)
            {
                NetWorkSendMeBuff(attackOP, target);
            }    
            // Any recorded buff makes the attack count as successful.
            if (_attackResultInfo._buffInfoList.Count > 0)
                return true;
        }


        return attackSuccess;
    }

    public override float[] GetTotalStatValue()
    {
        return _stat.GetTotalStatValueAll();
    }

    bool ApplyAttack(AttackOperation attackOP, Actor target)
    {
        // Non-unit targets handle the operation themselves and count as hit. A unit target must be
        // an enemy: its attacked passives run, damage is computed, hit effects and damage apply
        // when OnAttackedProc reports damage, reflection comes back to this unit, and
        // attack-triggered next skills are checked. Any enemy unit returns true, even at 0 damage.
        Unit targetAsUnit = target as Unit;

        if (null == targetAsUnit)
        {
            target.OnDamage(attackOP);
        }
        else
        {
            if (!IsEnemy(attackOP._Attacker, targetAsUnit, attackOP._ProjectileAttackFlag))
            {
                return false;
            }

            //공격을 당하는 경우에만 작동하게끔 수정.
            targetAsUnit.RunPassiveTermsWhenAttacked();

            DamageResult damageResult = attackOP._DamageResult;
            CalcDamageAll(damageResult, targetAsUnit);

            Unit attacker = attackOP._Attacker as Unit;
            DataForm.ActiveSkill atkInfo = attackOP._SkillData;

            //어택으로 온 경우만.
            if (targetAsUnit.OnAttackedProc(attacker,
                atkInfo,
                damageResult._DamagePhysical,
                damageResult._DamageMagic,
                damageResult._Critical))
            {
                // The operation's own callback fires only for damaging hits.
                if (attackOP._Callback != null)
                {
                    attackOP._Callback(targetAsUnit);
                }
                PlayHitSuccessEffect(atkInfo._Hit_Success_Eff);

                // A critical zooms the camera; otherwise a kill does.
                if (damageResult._Critical)
                {
                    PlayCameraEffect(eCamZoomEffectType.Critical);
                }
                else if (targetAsUnit.IsDead())
                {
                    PlayCameraEffect(eCamZoomEffectType.KillTarget);
                }
                ApplyHitStop(atkInfo, targetAsUnit);
                targetAsUnit.CalcDamageDirection(attacker);
                targetAsUnit.OnDamage(damageResult, _ApplyDamage);
                RunPassiveTermsWhenAttack(damageResult._AtkType, damageResult._SkillSlot, damageResult._Critical);
            }

            // Reflected damage hits this unit with the reflection type, which UpdateComboUI skips
            // and which triggers no damaged passives.
            if (damageResult._ReflectDamage > 0)
            {
                OnDamage(eDamageType.reflection, damageResult._ReflectDamage, targetAsUnit);
            }

            CheckReserveNextSkill(eNextCondition.attack, attackOP._SkillData._ASkill_Idx);
        }
        return true;
    }

    eHitedMotionType LastAttackProc(AttackOperation attackOP, Actor target, bool attackSucess, bool applyBuff = true)
    {
        if (!(target is Unit)) return eHitedMotionType.none;

        Unit targetAsUnit = target as Unit;

        eHitedMotionType hitedMontionType = eHitedMotionType.none;

        // Interaction only happens on the operation's last attack, and only when the attack
        // succeeded.
        bool isLastAttack = attackOP.IsLastAttack();

        if (IsSameProjectile(attackOP, target))
        {
            //연속 투사체 스킬의 경우 마지막 B가 발사된 경우, B-B 투사체 쌍의 B의 A에 대한 캐시 이슈가 있어서 머그 효과가 발생하지 않는 문제가 있었으나 이를 보정함
            isLastAttack = false;
        }

        DataForm.ActiveSkill atkInfo = attackOP._SkillData;

        if (isLastAttack)
        {
            hitedMontionType = (attackSucess == false) ? hitedMontionType : ApplyInteraction(atkInfo, targetAsUnit);
        }

        if (applyBuff)
        {
            //611스킬 4번째 작두타기 스킬의 경우 FlyTornado 효과가 있고 1, 2, 3은 DownTornado 효과가 있으므로 버프가 달라야 한다는 것
            bool reserve = BuffManager.IsInteractionType(hitedMontionType);
            // runPreMyBuff is true for every hit before the last.
            var buffList = targetAsUnit.AddBuffs(attackOP, reserve, !isLastAttack);

            if (reserve)
            {
                targetAsUnit.SetupReservedBuffList(buffList);
            }

            // The applied buffs are recorded for the network and, when the skill chains by input,
            // kept as state buffs.
            SetupNetWorkBuffList(buffList);
            SetupStateBuffs(atkInfo._ASkill_Next_Type, buffList);
        }

        return hitedMontionType;
    }

    private bool OnAttackedProc(Unit attacker, DataForm.ActiveSkill skillData, int physicalDamage, int magicDamage, bool critical)
    {
        // Target-side reaction: a non-zero total flashes the body and plays the hit effect. A zero
        // total from a skill with effectives against another team shows Miss, and a player in a
        // guild boss stage also gets the awake-shield UI. The target effect, the attacker's
        // last-damage record and passives, and the attacked next-skill check always run.
        int totalDamage = physicalDamage + magicDamage;
        bool isDamaged = 0 != totalDamage;

        if (isDamaged)
        {
            ChangeBodyColor_Hit(attacker);
            PlayDamageEffect(attacker, skillData._Shot_Eff, skillData._Sound_Idx);
        }
        else if (skillData._effectiveList.Count > 0 && attacker._UnitTeamType != _UnitTeamType)
        {
            ShowTextMiss(attacker);

            if (SingletonScene<BattleManager>.Instance.IsGuildBossStage())
            {
                UIBattleInfo battleInfo = BattleManager.GetUIBattleInfo();
                if (AmIPlayer() && null != battleInfo)
                {
                    battleInfo.SetAwakeShild();
                }
            }
        }

        PlayTargetEffect(attacker, skillData._Target_Eff);
        attacker.SetupLastDamageInfo(GetDamageType(critical), physicalDamage, magicDamage);
        attacker.RunPassiveTermsWhenAttack(skillData._Atk_Type_Idx, skillData._Skill_Slot_Num, critical);
        CheckNextSkillStateAttacked();
        return isDamaged;
    }

    private void ApplyHitStop(DataForm.ActiveSkill skillData, Unit target)
    {
        // In PvP moba, normal and jump attacks between players skip hit stop; otherwise the
        // attacker stops for _Hit_Stop and the target for _Enemy_Stop.
        if (skillData.IsNormalOrJumpAttack() && AmIPlayer() && target.AmIPlayer() && BattleManager.IsStageType_PvpMoba())
        {
            return;
        }

        ApplyHitStopMe(skillData);
        target.ApplyHitStopEnemy(skillData);
    }

    //IEffectEvent
    private void PlayCameraEffect(eCamZoomEffectType type)
    {
        PlayCameraEffect(this, type);
    }

    private void PlayCameraEffect(Actor actor, eCamZoomEffectType type)
    {
        // The same index drives both the zoom and the shake.
        int index = (int)type;

		IEffectEvent iEffect = actor as IEffectEvent; //Bridge 코드...
        iEffect.OnCameraZoom(index);
        iEffect.OnCameraShake(index);
    }

    public void PlayDamageEffect(Unit attacker, string effectName, int soundIndex = 0)
    {
        // Per-team optimisation flags can switch damage effects off for home or away attackers;
        // attackers of any other team always play them.
        switch (attacker._UnitTeamType)
        {
            case eTeamType.home: if (false == SingletonMono<BattleOptimization>.Instance.GetOptimizationFlag(eOptimizationFlagType.Skill_DamageEffect_Home)) { return; } break;
            case eTeamType.away: if (false == SingletonMono<BattleOptimization>.Instance.GetOptimizationFlag(eOptimizationFlagType.Skill_DamageEffect_Away)) { return; } break;
        }

        PlayEffect(attacker, effectName, soundIndex);
    }
    public void PlayTargetEffect(Unit attacker, string effectName, int soundIndex = 0)
    {
        // Target effects have a single global optimisation flag.
        if (false == SingletonMono<BattleOptimization>.Instance.GetOptimizationFlag(eOptimizationFlagType.Skill_TargetEffect))
        {
            return;
        }
        PlayEffect(attacker, effectName, soundIndex);
    }
    private void PlayEffect(Unit attacker, string effectName, int soundIndex = 0)
    {
        EffectBase effectBase = PlayEffect(effectName, soundIndex, attacker);

        if (null != effectBase)
        {
            SetupEffectPosition(attacker, effectBase.gameObject, GetCurrentState().GetDamageEffectTrans());
        }
    }

    private void SetupEffectPosition(Unit attacker, GameObject go, Transform parent)
    {
        // The effect is moved under the EffectManager, and its X scale is mirrored against the
        // attacker's facing.
        go.transform.parent = SingletonScene<EffectManager>.Instance.transform;
        go.transform.localScale = new Vector3(-attacker.GetDirectionX() * go.transform.localScale.x, go.transform.localScale.y, go.transform.localScale.z);
        // With a damage transform from the state the effect sits there; otherwise it goes to the
        // hit box, refined by the attacker's recorded hit position and angle when they are
        // non-zero.
        if (parent != null)
        {
            go.transform.position = parent.position;
        }
        else
        {
            BoxCollider2D collider = GetHitboxCollider();
            go.transform.position = collider.transform.position;

            DamageEffectControl effectControl = attacker._Effector._activatedEffectControl;
            if (effectControl != null)
            {
                Vector2 hitPos = effectControl.GetHitPosition(collider);
                if (hitPos != Vector2.zero)
                {
                    go.transform.position = hitPos;
                }

                float angle = effectControl.GetAngle();
                if (angle != 0f)
                {
                    go.transform.localEulerAngles = new Vector3(go.transform.localEulerAngles.x, go.transform.localEulerAngles.y, angle);
                }

            }
        }
    }

    public EffectBase PlayEffect(string effectName, int soundIndex = 0, Unit attackerForSound = null)
    {
        // The sound comes from attackerForSound when given, so that unit's volume rules apply;
        // nothing plays when the effect could not be created.
        EffectBase effectBase = _Effector.PlayEffect(effectName, 0, 1);

        if (null == effectBase) return null;

        if (null != attackerForSound)
        {
            attackerForSound.PlaySound(soundIndex);
        }
        else
        {
            PlaySound(soundIndex);
        }

        return effectBase;
    }

    ////////////////////////////////////////////////////////

    protected void ChangeBodyColor_Hit(Unit attacker)
    {
        // Only hits from the controllable player flash the body, and only once InitDamageColor has
        // run.
        if (null == attacker || false == attacker.AmIControllablePlayer()) return;

        if (_damageColor != null)
        {
            float hitDuration = 0.5f;
            float hitAppearance = 0.3f;
            _damageColor.SetupHit(hitDuration, hitAppearance);
        }
    }

    private void ChenageBodyColor_Team(Color32 color, float time)
    {
        if (_damageColor != null)
        {
            _damageColor.SetupColor(color, time, true);
        }
    }

    ////////////////////////////////////////////////////////

    EnumInteractionType GetInteractionType(DataForm.ActiveSkill skill)
    {
        return skill._Interacton_Type;
    }

    float GetInteractionTime(DataForm.ActiveSkill skill)
    {
        return skill._Interaction_Time;
    }

    float GetInteractionAngle(DataForm.ActiveSkill skill)
    {
        return skill._Interaction_Angle;
    }

    float GetInteractionForce(DataForm.ActiveSkill skill)
    {
        float force = skill._Interaction_Force;
        
        if (force != 0)
        {
            float rangeRate = GetInteractionForceRange();
            // Force is re-rolled within ± the range rate: 100 with a 0.2 range draws from
            // _Random.Next(80, 120).
            int minForce = (int)(force - force * rangeRate);
            int maxForce = (int)(force + force * rangeRate);
            force = _Random.Next(minForce, maxForce);
        }

        return force;
    }

    float GetInteractionForceRange()
    {
        return GameData.GetBalanceTableValueByFloat(DataForm.Balance.Interaction_Force_Random_Range);
    }

    float GetInteractionRate(DataForm.ActiveSkill skill)
    {
        return skill._Interaction_Rate;
    }

    bool CanApplyInateraction(DataForm.ActiveSkill skillData, Unit target)
    {
        // Checks in order: dead target, suicide attacker, player-versus-player normal attacks
        // (refused in PvP moba, otherwise allowed only on the last combo hit), random resistance,
        // armor resistance, then Blockade, ImmuneInteraction, all-immunity and states that reject
        // move input.
        if (target.IsDead()) return false;

        if (IsRoleSuicide()) return false;

        if (IsIgnoreResistInteraction_Cheat()) return true;

        if (skillData.IsNormalOrJumpAttack() && AmIPlayer() && target.AmIPlayer()) {
            if (BattleManager.IsStageType_PvpMoba()) return false;

            //Player의 나머지 애니메이션이 모드 재생 되고, 마지막 애니 시점이 아니라면
            if (!IsLastNormalAttackCombo(skillData)) return false;
		

		}

        if (CheckResistInteraction(target)) return false;

        if (CheckResistInteractonByArmor(target, skillData)) return false;

		if(target.IsCondition(eUnitCondition.Blockade) || target.IsCondition(eUnitCondition.ImmuneInteraction) || target.IsHaveBuff(eActionType.all_immunity))
				return false;

        // A target in stun, shake or freeze rejects interaction unless the skill's attack level is
        // 999, which first strips the buffs tied to that state.
        if (target.IsStateCanNotUseMoveInput())
        {
            //특수상화 핸들
            if (skillData._Skill_Atk_Level == 999)
            {
                eUnitStateType stateType = target.GetCurrnetStateType();
                target.RemoveBuffs(stateType);
                return true;
            }

            return false;
        }

        return true;
    }

    bool IsIgnoreResistInteraction_Cheat()
    {
        return false;
    }

    bool CheckResistInteraction(Unit target)
    {
        // The target's Shot_Disregard_Per from the stats table is the value of the resistance
        // roll.
        int per = target.GetShotDisregardPer();
        return _Random.IsInNext100(per);
    }

    int GetShotDisregardPer()
    {
        return GetTableBaseStatsData().Shot_Disregard_Per;
    }

    bool CheckResistInteractonByArmor(Unit target, DataForm.ActiveSkill skillData)
    {
        eUnitStateType atkStateType = eUnitStateType.none;

        switch (skillData._Atk_Type_Idx)
        {
            case eAtkType.skill: atkStateType = eUnitStateType.attack_skill01; break;
            case eAtkType.normal: atkStateType = eUnitStateType.attack_normal; break;
            case eAtkType.jump: atkStateType = eUnitStateType.jump_attack; break;
            case eAtkType.jump_skill: atkStateType = eUnitStateType.jump_skill01; break;
        }

        if (atkStateType != eUnitStateType.none)
        {
            // Finds the attacker's state for the skill as the first state of its type offset by
            // slot − 1; without one, the current state's attack level is used.
            eUnitStateType skillStateType = atkStateType + ((int)skillData._Skill_Slot_Num - 1);
            UnitState unitState = _StateManager.FindState(skillStateType);

            if (unitState != null)
            {
                return CheckResistInteractonByArmor(unitState.GetAttackLevel(), target);
            }
        }

        return CheckResistInteractonByArmor(target);
    }

    bool CheckResistInteractonByArmor(Unit target)
    {
        int atkLv = GetCurrentState().GetAttackLevel();
        return CheckResistInteractonByArmor(atkLv, target);
    }

    bool CheckResistInteractonByArmor(int attackLevel, Unit target)
    {
        int defenceLevel = target.GetCurrentState().GetArmorLevel();
        // Resistance is how far the armor level exceeds the attack level, floored at 0: armor 5
        // against attack 3 rolls with 2, and an attack level at or above the armor rolls with 0.
        int resition = Mathf.Max(0, defenceLevel - attackLevel);
        return _Random.IsInNext100(resition);
    }

    eHitedMotionType ApplyInteraction(DataForm.ActiveSkill skillData, Unit target)
    {
        if (!CanApplyInateraction(skillData, target)) return eHitedMotionType.none;

        // An interaction needs a type, a target below the no-interaction weight, a successful rate
        // roll and the target's acceptance; otherwise a plain hit motion is tried.
        if (GetInteractionType(skillData) != EnumInteractionType.none && target.IsNoInteractionWeight() == false
            && _Random.IsInNext100(GetInteractionRate(skillData))
            && target.OnRecieveInteraction(this, skillData))
        {
            return eHitedMotionType.interaction;
        }

        if (ApplyHitMotion(target, skillData._ASkill_Idx))
        {
            return eHitedMotionType.hit;
        }

        return eHitedMotionType.none;
    }

    bool ApplyHitMotion(Unit target, int skillID)
    {
        if (target.IsDead()) return false;

        // Targets with ImmuneHitMotion keep their current state.
        if (target.IsCondition(eUnitCondition.ImmuneHitMotion)) return false;

        target.OnHitMotion(this, skillID);
        return true;
    }

    public void ApplyInteraction(Unit attacker, eHitedMotionType hitedMontionType, int skillID)
    {
        // Replays a received motion type on this unit.
        if (hitedMontionType == eHitedMotionType.none) return;

        switch (hitedMontionType)
        {
            case eHitedMotionType.hit: OnHitMotion(attacker, skillID); break;
            case eHitedMotionType.interaction: OnRecieveInteraction(attacker, skillID); break;
        }
    }

    private float _JumpPercent { get; set; }
    private float _DoubleJumpPercent { get; set; }

    private float _Gravity { get; set; }

    private bool _IsInPlatform { get; set; }

    public void OnPlatformEnter(GameObject platform)
    {
        UIHUD hud = GetUIHud();
        if (null != hud)
        {
            hud.ShowPlatformDownMark(this);
        }

        // Being on a platform shows the drop-down mark and is what PlatformColliderOff checks.
        _IsInPlatform = true;
    }

    public void OnPlatformExit()
    {
        UIHUD hud = GetUIHud();
        if (null != hud)
        {
            hud.HidePlatformDownMark(this);
        }

        _IsInPlatform = false;
    }

    UIHUD GetUIHud()
    {
        UIBattleInfo info = BattleManager.GetUIBattleInfo();
        return info == null ? null : info._hud;
    }

    public Vector2 GetDirVector()
    {
        return _IsTowardRight ? Vector2.right : Vector2.left;
    }

    public Vector2 GetBackDirVector()
    {
        return _IsTowardRight ? Vector2.left : Vector2.right;
    }

    public float GetJumpMass()
    {
        return _stat.GetTotalStatValue(eProperty.JumpMass);
    }

    public void SetColliderActive(bool value)
    {
        // Ignored while the layer is locked, and enabling is refused for dead units.
        if (IsLockLayer()) return;
        if (value && IsDead()) return;

        _BoxController.SetColliderActive(value);
    }

    public void SetTrigger(bool value)
    {
        GetComponent<BoxCollider2D>().isTrigger = value;
    }

    public Share.Standard.NGame.NLogic.NGroup.E_Team.Enum GetUnitTeamColor()
    {
        return _UnitTeamColor;
    }

    public eTeamType GetUnitTeamType()
    {
        return _UnitTeamType;
    }

    private void SetupJumpInfo(float jumpPer, float doubleJumpPer, float gravity)
    {
        _JumpPercent = jumpPer;
        _DoubleJumpPercent = doubleJumpPer;
        _Gravity = gravity;
    }

    private void SetupPathFinding(bool isPVP)
    {
        // Writes one shared value, not a per-unit one: -3 outside PvP and -4 in PvP, so the last
        // hero setup call decides it.
        ConstValues.Game.Physics._PathFindingUpStairHeight = isPVP == false ? -3f : -4f;
    }

    public void SetupJumpInfoHero()
    {
        // The three jump setups (hero, networked hero, monster) each read their own balance
        // values; only the hero variants touch path finding.
        float jumpPer = GameData.GetBalanceTableValueByFloat(DataForm.Balance.Jump_Percent_First);
        float doubleJumpPer = GameData.GetBalanceTableValueByFloat(DataForm.Balance.Jump_Percent_Second);
        float gravity = GameData.GetBalanceTableValueByFloat(DataForm.Balance.Jump_Gravity);

        SetupJumpInfo(jumpPer, doubleJumpPer, gravity);
        SetupPathFinding(false);
    }


    public void SetupJumpInfoNetworkHero()
    {
        float jumpPer = GameData.GetBalanceTableValueByFloat(DataForm.Balance.Jump_Percent_First_Pvp);
        float doubleJumpPer = GameData.GetBalanceTableValueByFloat(DataForm.Balance.Jump_Percent_Second_Pvp);
        float gravity = GameData.GetBalanceTableValueByFloat(DataForm.Balance.Jump_Gravity_Pvp);

        SetupJumpInfo(jumpPer, doubleJumpPer, gravity);
        SetupPathFinding(true);
    }

    public void SetupJumpInfoMob()
    {
        float jumpPer = GameData.GetBalanceTableValueByFloat(DataForm.Balance.Monster_Jump_Percent_First);
        float doubleJumpPer = GameData.GetBalanceTableValueByFloat(DataForm.Balance.Monster_Jump_Percent_Second);
        float gravity = GameData.GetBalanceTableValueByFloat(DataForm.Balance.Monster_Jump_Gravity);

        SetupJumpInfo(jumpPer, doubleJumpPer, gravity);
    }

    public virtual float GetJumpPercent()
    {
        return _JumpPercent;
    }

    public virtual float GetDoubleJumpPercent()
    {
        return _DoubleJumpPercent;
    }

    public virtual float GetGravity()
    {
        return _Gravity;
    }

    public void PlaySoundAttack(int index)
    {
        PlaySound(index);
    }

    public void PlaySoundMove()
    {
        PlaySoudByControllablePlayer(GetTableBaseStatsData().Hero_Move_Sound);
    }

    public void PlaySoundJump()
    {
        PlaySoudByControllablePlayer(GetTableBaseStatsData().Hero_Jump_Sound);
    }

    public void PlaySoundShot()
    {
        PlaySoudByControllablePlayer(GetTableBaseStatsData().Hero_Shot_Sound);
    }

    public void PlaySoundEmptyMana()
    {
        PlaySoudByControllablePlayer(GetTableBaseStatsData().Hero_EmptyMana_Sound);
    }

    public void PlaySoundDead()
    {
        if (AmIDisturb()) return;

        PlaySound(GetTableBaseStatsData().Hero_Death_Sound);
    }

    public void PlaySoundWin()
    {
        // Only the controllable player speaks on a win: the non-zero clear voices are collected
        // and one is chosen, and when it plays, the win voice sound plays as well.
        if (AmIControllablePlayer() == false) return;

        ArrayList list = new ArrayList();
        AddSoundList(GetTableBaseStatsData().Hero_Clear_Sound_1,ref list);
        AddSoundList(GetTableBaseStatsData().Hero_Clear_Sound_2,ref list);
        AddSoundList(GetTableBaseStatsData().Hero_Clear_Sound_3,ref list);

        if (list.Count > 0)
        {
            int random = _Random.Next(0, list.Count - 1);
            if (PlaySoudByControllablePlayer((int)list[random]))
            {
                PlaySound((int)eSoundID.WinVoice);
            }
        }
    }

    private static void AddSoundList(int idx, ref ArrayList list)
    {
        // A sound index of 0 means none is configured.
        if (idx != 0) list.Add(idx);
    }

    public void PlayDashSound()
    {
        PlaySound(GetTableBaseStatsData().Hero_Dash_Sound);
    }

    public void PlayRecovryHPSound()
    {
        PlaySoudByControllablePlayer((int)eSoundID.recover_hp);
    }

    private bool PlaySoudByControllablePlayer(int index)
    {
        // Reports whether the sound was played, which PlaySoundWin relies on.
        if (AmIControllablePlayer() == false) return false;

        PlaySound(index);

        return true;
    }

    public void PlaySound(eSoundID soundID)
    {
        PlaySound((int)soundID);
    }

    public void PlaySound(int index)
    {
        // Indices of 0 or below mean no sound.
        if (index <= 0) return;
        SingletonMono<BLAudioPlayer>.Instance.PlaySound(index, GetVolumeSoundFx(index));
    }

    public float GetVolumeSoundFx(int soundIdx)
    {
        float leaderSoundVolume = GameData.GetBalanceTableValueByFloat(DataForm.Balance.Hero_Leader_Sound_Volume);
        float bossVolume = GameData.GetBalanceTableValueByFloat(DataForm.Balance.Boss_Sound_Volume);

        float followerVolume = GameData.GetBalanceTableValueByFloat(DataForm.Balance.Hero_Follower_Sound_Volume);
        float enemyVolume = GameData.GetBalanceTableValueByFloat(DataForm.Balance.Enemy_Sound_Volume);
        const float TUTORIAL_VOLUME = 0.5f;

        // The win voice plays at a fixed 0.5 and Destroy_Mob units at boss volume. Otherwise the
        // controllable player uses the leader volume, other units are silent off screen, and in
        // view they use follower, boss or enemy volume by type.
        if ((int)eSoundID.WinVoice == soundIdx)
        {
            return TUTORIAL_VOLUME;
        }

        if (this.AmIDestroyer())
        {
            return bossVolume;
        }

        float volume = 0F;
        if (AmIControllablePlayer())
        {
            volume = leaderSoundVolume;
        }
        else
        {
            bool isInViewPort = CheckPosInViewport();
            if(isInViewPort == true )
            {
                if (AmIPlayer())
                {
                    volume = followerVolume;
                }
                else if (AmIBoss())
                {
                    volume = bossVolume;
                }
                else
                {
                    volume = enemyVolume;
                }
            }
        }
        return volume;
    }

    /////////////////////////////////////////////////////////////////////////
    // 상태 관리
    private StateManager _stateManager;

    public StateManager _StateManager
    {
        get { return _stateManager; }
        private set { _stateManager = value; }
    }

    public bool _IsReservedNextSkill { get; set; }

    protected virtual void InitStates()
    {
        // Creates the state manager, registers the common states and sets both the current and the
        // reserved state to standing.
        _StateManager = new StateManager(this);
        AddCommonStates();
        SetCurrentState_Standing();
        SetReserveState_Standing();
    }

    protected virtual void InitSkillState()
    {
        // Adds attack states for every eAtkType from skill up to max; when normal is reached it
        // goes to AddNormalAttackStates.
        for (eAtkType atkType = eAtkType.skill; atkType < eAtkType.max; ++atkType)
        {
            AddAttackStates(atkType);
        }
    }

    protected void AddNormalAttackStates()
    {
        // One state per combo hit: hit i uses state attack_normal + i and slot01 + i, unless a
        // subclass adds its own through DoAddNormalAttackState.
        int comboMax = _SkillManager.CalcMaxComboNormalAttack();

        for (int i = 0; i < comboMax; ++i)
        {
            eUnitStateType stateType = eUnitStateType.attack_normal + i;

            if (!DoAddNormalAttackState(i, comboMax, stateType))
            {
                AddState(new UnitStateNormalAttack(this, i, comboMax, stateType, eSkillSlot.slot01 + i));
            }
        }

        // IsLastNormalAttackCombo compares slots against this count.
        _NormalAttackComboMax = comboMax;
    }

    protected virtual bool DoAddNormalAttackState(int comboIndex, int comboMax, eUnitStateType stateType)
    {
        return false;
    }

    protected void AddAttackStates(eAtkType atkType)
    {
        // Skill-type states try a state chosen by next-input condition, then a unit-specific
        // state, then the generic UnitStateSkill.
        if (atkType == eAtkType.normal)
        {
            AddNormalAttackStates();
            return;
        }

        eUnitStateType startStateType = CalcStartStateType(atkType);
        List<SkillSystem.ActiveSkill> skillList = _SkillManager.GetActiveSkillList(atkType);

        foreach (SkillSystem.ActiveSkill skill in skillList)
        {
            eSkillSlot slot = skill._Data._Skill_Slot_Num;
            eUnitStateType stateType = CalcStateType(startStateType, slot);
            eNextCondition nextCondition = skill._Data._ASkill_Next_Type;

            switch (atkType)
            {
                case eAtkType.skill:
                    if (!AddSkillState(nextCondition, stateType, slot) && !AddSkillState(_UnitName, stateType, slot))
                    {
                        AddState(new UnitStateSkill(this, stateType, slot));
                    }
                    break;

                case eAtkType.jump_skill:
                    AddState(new UnitStateJumpSkill(this, stateType, slot));
                    break;

                case eAtkType.jump:
                    // Jump attacks register the single jump_attack state for every slot.
                    AddState(new UnitStateJumpAttack(this, eUnitStateType.jump_attack, slot));
                    break;
            }
        }
    }

    protected void ResetSkillState()
    {
        // Rebuilds the skill states after the skill list changes.
        RemoveSkillStates();
        AddAttackStates(eAtkType.skill);
    }

    protected void RemoveState(eUnitStateType type)
    {
        _StateManager.RemoveState(type);
    }

    protected void RemoveSkillStates()
    {
        _StateManager.RemoveSkillStates();
    }

    protected void AddState(UnitState state)
    {
        _StateManager.AddState(state);
    }

    protected virtual void AddCommonStates()
    {
        AddState(new UnitStateAction(this, eUnitStateType.start, eUnitAnimation.start, false));
        AddState(new UnitStateStanding(this, eUnitStateType.standing));
        AddState(new UnitStateMove(this, eUnitStateType.move));
        AddState(new UnitStateNetWorkMove(this, eUnitStateType.network_snapshot_move));
        AddState(new UnitStateJumpStart(this, eUnitStateType.jump_start));
        AddState(new UnitStateJump(this, eUnitStateType.jump));
        AddState(new UnitStateDead(this, eUnitStateType.dead));
        AddState(new UnitStateAction(this, eUnitStateType.stun, eUnitAnimation.stun_ing, true));
        AddState(new UnitStateAction(this, eUnitStateType.shake, eUnitAnimation.hit4, true));
        AddState(new UnitStateActionFreeze(this, eUnitStateType.freeze));
        // The hit and knock states all take the defence level from the unit's base-stats row.
        AddState(new UnitStateActionHit(this, eUnitStateType.damaged, eUnitAnimation.hit, false, GetTableBaseStatsData()._Def_Level));
        AddState(new UnitStateActionHit(this, eUnitStateType.damaged_back, eUnitAnimation.hit2, false, GetTableBaseStatsData()._Def_Level));
        AddState(new UnitStateKnockBack(this, eUnitStateType.knock_back, eUnitAnimation.hit, false, GetTableBaseStatsData()._Def_Level));
        AddState(new UnitStateKnockDown(this, eUnitStateType.knock_down, eUnitAnimation.falling, true, GetTableBaseStatsData()._Def_Level));
        AddState(new UnitStateKnockDown(this, eUnitStateType.knock_down_roll, eUnitAnimation.hit3, false, GetTableBaseStatsData()._Def_Level));
        AddState(new UnitStateKnockDownScreen(this, eUnitStateType.knock_down_screen, eUnitAnimation.hit3, false, GetTableBaseStatsData()._Def_Level));
        AddState(new UnitStateKnockBackShake(this, eUnitStateType.knock_back_shake, eUnitAnimation.hit, false, GetTableBaseStatsData()._Def_Level));
        AddState(new UnitStateActionDowning(this, eUnitStateType.downing, eUnitAnimation.down_ing, false, GetTableBaseStatsData()._Def_Level));
        AddState(new UnitStateDash(this, eUnitStateType.dash));
        AddState(new UnitStateFastMove(this, eUnitStateType.fastmove));
        AddState(new UnitStateFollowMove(this, eUnitStateType.followmove));
        AddState(new UnitStatePositionMove(this, eUnitStateType.positionmove));
    }

    public void AddStateForScenario(eUnitStateType stateType, bool loop = false)
    {
        switch (stateType)
        {
            case eUnitStateType.sc_downing:
                AddState(new UnitStateDowning_Scenario(this, eUnitStateType.sc_downing, eUnitAnimation.down_ing, loop, 0));
                break;
            case eUnitStateType.sc_knock_down:
                AddState(new UnitStateKnockDown_Scenario(this, eUnitStateType.sc_knock_down, eUnitAnimation.hit, loop, 0));
                break;
            case eUnitStateType.sc_knock_down_roll:
                AddState(new UnitStateKnockDownRoll_Scenario(this, eUnitStateType.sc_knock_down_roll, eUnitAnimation.sc_hit1, loop, 0));
                break;
            case eUnitStateType.sc_kncok_down_roll_last:
                AddState(new UnitStateDowned_Scenario(this, eUnitStateType.sc_kncok_down_roll_last, eUnitAnimation.sc_down, loop, 0));
                break;
        }
    }

    public eUnitStateType CalcStateType(eAtkType atkType, eSkillSlot slot)
    {
        return CalcStateType(CalcStartStateType(atkType), slot);
    }

    private eUnitStateType CalcStateType(eUnitStateType startStateType, eSkillSlot slot)
    {
        // Start state plus slot − 1, so attack_skill01 with slot 3 gives the second state after
        // attack_skill01; none stays none.
        if (startStateType == eUnitStateType.none) return eUnitStateType.none;

        return startStateType + ((int)slot - 1);
    }

    private eUnitStateType CalcStartStateType(eAtkType atkType)
    {
        eUnitStateType startStateType = eUnitStateType.none;

        switch (atkType)
        {
            case eAtkType.skill: startStateType = eUnitStateType.attack_skill01; break;
            case eAtkType.normal: startStateType = eUnitStateType.attack_normal; break;
            case eAtkType.jump: startStateType = eUnitStateType.jump_attack; break;
            case eAtkType.jump_skill: startStateType = eUnitStateType.jump_skill01; break;
        }

        return startStateType;
    }

    private bool AddSkillState(eNextCondition nextCondition, eUnitStateType stateType, eSkillSlot skillSlot)
    {
        // Returns true when a condition-specific state was added.
        switch (nextCondition)
        {
            case eNextCondition.input:
                AddState(new UnitStateSkillNextInput(this, stateType, skillSlot));
                return true;
            case eNextCondition.input_move:
                AddState(new UnitStateSkillInputAndMoveable(this, stateType, skillSlot));
                return true;
            case eNextCondition.input_end_pause:
                AddState(new UnitStateSkillNextInputEnd_PauseBuff(this, stateType, skillSlot));
                return true;
            case eNextCondition.input_end_remove:
                AddState(new UnitStateSkillNextInputEnd_RemoveBuff(this, stateType, skillSlot));
                return true;
        }

        return false;
    }

    private bool AddSkillState(eUnitName unitName, eUnitStateType stateType, eSkillSlot skillSlot)
    {
        // Unit-specific skill states by name and slot; false lets the generic state be used.
        switch (unitName)
        {
            case eUnitName.dark_knight2:
            case eUnitName.golden_knight2:
                if (skillSlot == eSkillSlot.slot02)
                {
                    AddState(new MonsterStateRevive(this, stateType, skillSlot));
                    return true;
                }
                break;

            case eUnitName.machina:
                if (skillSlot == eSkillSlot.slot02)
                {
                    AddState(new PlayerStateMachina_Skill02(this, stateType, skillSlot));
                    return true;
                }
                break;

            case eUnitName.teresa:
                if (skillSlot == eSkillSlot.slot01)
                {
                    AddState(new PlayerStateTeresa_Skill01(this, stateType, skillSlot));
                    return true;
                }
                break;

            case eUnitName.zarethan:
                if (skillSlot == eSkillSlot.slot01)
                {
                    AddState(new PlayerStateZarethan_Skill01(this, stateType, skillSlot));
                    return true;
                }
                if (skillSlot == eSkillSlot.slot02)
                {
                    AddState(new PlayerStateZarethan_Skill02Start(this, stateType, skillSlot));
                    return true;
                }
                if (skillSlot == eSkillSlot.slot04)
                {
                    AddState(new PlayerStateZarethan_Skill02End(this, stateType, skillSlot));
                    return true;
                }
                break;

            case eUnitName.keyvenant:
                if (skillSlot == eSkillSlot.slot04)
                {
                    AddState(new UnitStateSkillWarp(this, stateType, skillSlot));
                    return true;
                }
                break;

            case eUnitName.heartbreaker:
            case eUnitName.spellbreaker:
                if (skillSlot == eSkillSlot.slot01)
                {
                    AddState(new UnitStateSkillWarp(this, stateType, skillSlot));
                    return true;
                }
                break;

            case eUnitName.richking_3:
                return SetRichKingState(skillSlot, stateType);
        }

        return false;
    }

    private bool SetRichKingState(eSkillSlot slot, eUnitStateType type)
    {
        // Slots 1 and 2 fall back to the generic state; slots 3 to 7 get dedicated states, and
        // every other slot also reports true.
        switch (slot)
        {
            case eSkillSlot.slot01:
            case eSkillSlot.slot02:
                return false;
            case eSkillSlot.slot03:
                AddState(new UnitStateDisappear(this, type, slot));
                break;
            case eSkillSlot.slot04:
            case eSkillSlot.slot05:
            case eSkillSlot.slot06:
                AddState(new UnitStateDragonBreath(this, type, slot));
                break;
            case eSkillSlot.slot07:
                AddState(new UnitStateAppear(this, type, slot));
                break;
        }

        return true;
    }

    public eUnitStateType GetPrevStateType()
    {
        return GetPrevState() != null ? GetPrevState()._StateType : eUnitStateType.none;
    }

    public UnitState GetPrevState()
    {
        return _StateManager._PrevState;
    }

    public UnitState GetCurrentState()
    {
        return _StateManager._CurrentState;
    }

    public eUnitStateType GetCurrnetStateType()
    {
        return GetCurrentState() != null ? GetCurrentState()._StateType : eUnitStateType.none;
    }

    public bool IsStateType(eUnitStateType stateType)
    {
        return GetCurrnetStateType() == stateType;
    }

    public bool IsMoveState()
    {
        return IsMoveState(GetCurrnetStateType());
    }

    public bool IsDashState()
    {
        return IsStateType(eUnitStateType.dash);
    }

    public static bool IsJumpState(eUnitStateType stateType)
    {
        return stateType == eUnitStateType.jump || eUnitStateType.jump_start == stateType;
    }

    public bool IsJumpStatePrev()
    {
        return IsJumpState(GetPrevStateType());
    }

    public bool IsJumpState()
    {
        return IsJumpState(GetCurrnetStateType());
    }

    public bool IsAttackState()
    {
        return IsAttackState(GetCurrnetStateType());
    }

    public static bool IsAttackState(eUnitStateType stateType)
    {
        // These ranges depend on eUnitStateType declaration order: normal attacks run from
        // attack_normal to just before attack_skill01, skills from attack_skill01 to
        // attack_skill09.
        return eUnitStateType.attack_normal <= stateType && stateType <= eUnitStateType.attack_skill09;
    }

    public static bool IsJumpAttackState(eUnitStateType stateType)
    {
        return eUnitStateType.jump_attack == stateType;
    }

    public static bool IsNormalAttackState(eUnitStateType stateType)
    {
        return eUnitStateType.attack_normal <= stateType && stateType < eUnitStateType.attack_skill01;
    }

    public static bool IsSkillAttackState(eUnitStateType stateType)
    {
        return eUnitStateType.attack_skill01 <= stateType && stateType <= eUnitStateType.attack_skill09;
    }

    public static bool IsMoveState(eUnitStateType stateType)
    {
        // Every state declared from move to positionmove counts as a move state.
        return eUnitStateType.move <= stateType && stateType <= eUnitStateType.positionmove;
    }

    public static bool IsStateCanUseMoveInput(eUnitStateType stateType)
    {
        return !IsStateCanNotUseMoveInput(stateType);
    }

    public static bool IsStateCanNotUseMoveInput(eUnitStateType stateType)
    {
        // Stun, shake and freeze are the states that reject move input.
        switch (stateType)
        {
            case eUnitStateType.stun:
            case eUnitStateType.shake:
            case eUnitStateType.freeze:
                return true;
        }

        return false;
    }

    public bool IsStateCanNotUseMoveInput()
    {
        return IsStateCanNotUseMoveInput(GetCurrnetStateType());
    }

    public bool IsStateCanUseMoveInput()
    {
        return IsStateCanUseMoveInput(GetCurrnetStateType());
    }

    public void SetCurrentState(eUnitStateType type)
    {
        _StateManager.SetCurrentState(type);
    }

    public UnitState GetReservedState()
    {
        return _StateManager._ReserveState;
    }

    public bool SetReserveState_Scenario(eUnitStateType type, bool force = false, bool loop = false)
    {
        // Scenario states are created on demand; an existing action state only has its loop flag
        // updated.
        UnitState state = _StateManager.FindState(type);

        if (state == null)
        {
            AddStateForScenario(type, loop);
        }
        else
        {
            UnitStateAction stateAction = state as UnitStateAction;
            if (stateAction != null)
            {
                stateAction.SetLoop(loop);
            }
        }

        return SetReserveState(type, force);
    }

    public bool SetReserveState(eUnitStateType type, bool force = false, bool endAni = false, object param = null)
    {
        return _StateManager.SetReserveState(type, force, endAni, param);
    }

    public UnitState FindState(eUnitStateType type)
    {
        return _StateManager.FindState(type);
    }

    protected bool ChangeState(bool force = false)
    {
        // A successful change ends any animation-driven move.
        bool changed = _StateManager.ChangeState(force);

        if (_UseAniVectorMove)
        {
            if (changed)
            {
                _UseAniVectorMove = false;
            }
        }

        return changed;
    }

    public bool ChangeState(eUnitStateType type, bool force = false, bool endAni = false)
    {
        return _stateManager.ChangeState(type, force, endAni);
    }

    public void SetStateCallBack(System.Action<eUnitStateType, sbyte> cb)
    {
        _StateManager._onChangedCallback = cb;
    }

    private void CheckNextSkillStateDamaged()
    {
        CheckNextSkillState(eNextCondition.damaged);
    }

    private void CheckNextSkillStateAttacked()
    {
        CheckNextSkillState(eNextCondition.attacked);
    }

    private void CheckNextSkillState(eNextCondition checkConditon)
    {
        // Only skill states react to the damaged and attacked next-skill conditions.
        UnitStateSkill skillState = GetCurrentState() as UnitStateSkill;
        if (skillState == null) return;

        CheckReserveNextSkill(checkConditon);
    }

    public override bool CheckReserveNextSkill(eNextCondition checkConditon, int skillIndex = 0)
    {
        // Decides whether the current skill chains into its next one. The flag is cleared first,
        // and the method bails out when the unit is dead or not locally owned, when there is no
        // next skill, when the skill index differs, or when the next condition is non or
        // input_end_*.
        _IsReservedNextSkill = false;

        if (IsDead()) return false;
        if (!_isMine) return false;

        DataForm.ActiveSkill skillData = GetActiveSkillData();
        if (skillData == null || skillData._ASkill_Next_Idx == 0) return false;
        if (skillIndex != 0 && skillData._ASkill_Idx != skillIndex) return false;

        eNextCondition nextCondition = skillData._ASkill_Next_Type;

        switch (nextCondition)
        {
            case eNextCondition.non:
            case eNextCondition.input_end_pause:
            case eNextCondition.input_end_remove:
                return false;
        }

        // An exact match counts, and so do auto matching input or input_move and input matching
        // input_move.
        bool isMatched = checkConditon == nextCondition;

        if (checkConditon == eNextCondition.auto)
        {
            if (nextCondition == eNextCondition.input || nextCondition == eNextCondition.input_move)
            {
                isMatched = true;
            }
        }

        if (checkConditon == eNextCondition.input && nextCondition == eNextCondition.input_move)
        {
            isMatched = true;
        }

        if (isMatched)
        {
            // A missing next skill ends the chain in standing; otherwise the next skill's state is
            // reserved.
            SkillSystem.ActiveSkill nextSkill = _SkillManager.GetNextActiveSkill(GetActiveSkillData()._ASkill_Idx);

            if (nextSkill == null)
            {
                ChangeState_StandingForce();
            }
            else
            {
                eUnitStateType nextStateType = CalcStateType(skillData._Atk_Type_Idx, nextSkill.GetSlotNum());
                SetReserveState(nextStateType);
            }
        }

        _IsReservedNextSkill = isMatched;
        return isMatched;
    }

    public override float GetStateTimeScale()
    {
        return GetCurrentState().GetAniTimeScale();
    }

    private void SetCurrentState_Standing()
    {
        SetCurrentState(eUnitStateType.standing);
    }

    public void SetReserveState_Standing(bool force = false, bool endAni = false, object param = null)
    {
        SetReserveState(eUnitStateType.standing, force, endAni, param);
    }

    public bool ChangeState_Standing(bool force = false, bool endAni = false)
    {
        return ChangeState(eUnitStateType.standing, force, endAni);
    }

    public bool ChangeState_StandingForce()
    {
        return ChangeState_Standing(true);
    }

    public void ChangeState_DeadForce()
    {
        // Kills through the state machine, overriding any change lock.
        _HPCurrent = 0;
        _StateManager._CanChangeState = true;
        _StateManager.ChangeState(eUnitStateType.dead, true, false);
    }

    public static DataForm.BaseStats GetTableBaseStatsData(eUnitName name)
    {
        return GameData.GetTable<DataTable.Stats>().GetData(name);
    }

    public DataForm.BaseStats GetTableBaseStatsData()
    {
        return GetTableBaseStatsData(_UnitName);
    }

    public float GetTableBaseStat(eProperty stat)
    {
        DataForm.BaseStats data = GetTableBaseStatsData();
        return data._BaseStats.GetStatValue(stat);
    }

    public float GetHPPercent()
    {
        return BLUtils.GetPercent(_HPCurrent, _HPMax);
    }

    public void AddActiveEffective(ActiveEffective effective)
    {
        _SkillManager.AddActiveEffective(effective);
    }

    public void RemoveActiveEffective(ActiveEffective effective)
    {
        _SkillManager.RemoveActiveEffective(effective);
    }

    public void RemoveActiveEffectiveAll()
    {
        _SkillManager.RemoveActiveEffectiveAll();
    }

    public float GetActiveEffectiveValue(float currentVal, eSkillEffectiveType actionType)
    {
        return _SkillManager.GetActiveEffectiveValue(currentVal, actionType);
    }

    public float GetPassiveEffectiveValue(float currentVal, eActionType actionType)
    {
        return _SkillManager.GetPassiveEffectiveValue(currentVal, actionType);
    }

    public float GetBuffEffectiveValue(float currentVal, eActionType actionType)
    {
        return _BuffManager.GetBuffEffectiveValue(currentVal, actionType);
    }

    public virtual void OnLevelUp(int unitLevel, int attackLevel = 0, int defLevel = 0, bool isFullHPMP = true)
    {
        SetupLevel(unitLevel, attackLevel, defLevel, isFullHPMP);
    }

    public void SetupLevel(int unitLevel, int attackLevel = 0, int defLevel = 0, bool isFullHPMP = true)
    {
        // Stores the level, lets subclasses rebuild stats (the base DoSetupStat does nothing) and
        // optionally refills HP and MP.
        _UnitLevel = unitLevel;
        DoSetupStat(unitLevel, attackLevel, defLevel, _Status._starIndex, _Status._promotion);

        if (isFullHPMP)
        {
            FullHP();
            FullMP();
        }
    }

    protected virtual void DoSetupStat(int unitLevel, int attackLevel, int defLevel, int star, ePromotion promotion)
    {
    }

    public Dictionary<EnumWeaponType, GameObject> _WeaponDic
    {
        get { return _weaponDic; }
        set { _weaponDic = value; }
    }

    public void InitWeaponAndFlip()
    {
        // Weapon transforms get the unit-specific flip.
        Transform[] weaponTrans = _AniControl.InitWeapon();
        GameUtils.InitWeaponFlip(weaponTrans, _UnitName);

        InitShotTransformInWeapon();
    }

    private void InitShotTransformInWeapon()
    {
    }




    private void InitShootTransform()
    {
        // The first skeleton renderer that has a shoot bone wins.
        SkeletonRenderer[] renderers = gameObject.GetComponentsInChildren<SkeletonRenderer>();

        foreach (var renderer in renderers)
        {
            if (FindShootBone(renderer)) break;
        }
    }

    protected bool FindShootBone(SkeletonRenderer renderer)
    {
        if (null == renderer) return false;

        _shootBone = renderer.skeleton.FindBone(ConstValues.Game.Normal._boneShoot);

        if (_shootBone == null) return false;
        _shootTranform = renderer.transform;

        return true;
    }

    private Spine.Bone _shootBone;
    private Transform _shootTranform;

    public override Vector3 GetWeaponPos()
    {
        // Without a shoot bone the base position is used; otherwise the bone's skeleton
        // coordinates are turned into world space through the renderer's transform.
        if (_shootBone == null) return base.GetWeaponPos();
        return _shootTranform.TransformPoint(new Vector3(_shootBone.WorldX, _shootBone.WorldY));
    }

    public void SetWeaponScale(float scale)
    {
        SetWeaponScale(new Vector3(scale, scale, 1));
    }

    public void RestoreWeaponScale()
    {
        SetWeaponScale(Vector3.one);
    }

    void SetWeaponScale(Vector3 scaleVector)
    {
        // Only slot weapons are scaled, and each keeps its X sign so flipped weapons stay flipped.
        foreach (var pair in _WeaponDic)
        {
            EnumWeaponType type = pair.Key;

            switch (type)
            {
                case EnumWeaponType.SlotBottom:
                case EnumWeaponType.SlotMiddle:
                case EnumWeaponType.SlotTop:
                    float sign = Mathf.Sign(_WeaponDic[type].transform.localScale.x);
                    _WeaponDic[type].transform.localScale = new Vector3(sign * scaleVector.x, scaleVector.y, scaleVector.z);
                    break;
            }
        }
    }

    public void SetActiveWeaponAll(bool show)
    {
        // Shows or hides every weapon in the dictionary.
        foreach (var pair in _WeaponDic)
        {
            pair.Value.SetActive(show);
        }
    }

    public void SetActiveWeapon(EnumWeaponType type, bool show)
    {
        // Unknown weapon types are ignored.
        GameObject go = Find(type);
        if (null == go) return;
        go.SetActive(show);
    }

    public bool GetActiveWeapon(EnumWeaponType type)
    {
        GameObject go = Find(type);
        return null == go ? false : go.activeInHierarchy;
    }

    GameObject Find(EnumWeaponType type)
    {
        return !_WeaponDic.ContainsKey(type) ? null : _WeaponDic[type];
    }

    private void SetupWeaponEffectActive(bool active)
    {
    }
}
