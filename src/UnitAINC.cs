/*
 * Runs the battle and movement AI of one unit by turning decisions into input-handler calls such
 * as left, right, jump, down and attack. Setup must run first: it binds the owner, the FSMOwner,
 * the PathFinder, the AI rule table and the search boxes. Each public NC_ method answers one
 * yes/no question or performs one step, and the steps share state through fields. _target is
 * picked by one step and then read by attack and range checks. _toFollowTarget and
 * _usePositionMove drive path following. _actionProbSub is filled by NC_ActionProbSetup, read by
 * NC_SelectAttackAction, and then run by NC_RunAttack. A PVP part tracks towers, healers and HP
 * thresholds loaded from the arrive table.
 */
using DataForm;
using DataTable;
using FieldObject;
using Model;
using NodeCanvas.StateMachines;
using PVP;
using StaticFunction;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Balance = DataForm.Balance;
using Tower = PVP.Tower;
using UnitAi = DataForm.UnitAi;

public class UnitAINC : MonoBehaviour, IUnitAINC
{
    /// <summary>
    /// Assigned in Setup and read by nearly every method, so every call made before Setup
    /// dereferences null.
    /// </summary>
    public Unit _Owner { get; private set; }
    public eUnitDir _WaveDirection { get; set; }
    /// <summary>
    /// These three fields are set together by the SetupPathFinder overloads. When _usePositionMove
    /// is true, _toFollowPosition is the goal; otherwise _toFollowTarget is the goal.
    /// </summary>
    public Actor _toFollowTarget;
    public Vector3 _toFollowPosition;
    private bool _usePositionMove;
    public ActionType _ActionType { get; set; }
    public bool _IsNorAttDelayLeft { get { return _Owner.IsLeftNormalAtkDelay(); } }
    /// <summary>
    /// Calls the static player delegate on each read, so it throws if no delegate returning a unit
    /// has been installed.
    /// </summary>
    private eUnitRole _MainPlayerRole { get { return Unit.UnitNameToRoleType(_ControllablePlayer._UnitName); } }
    /// <summary>
    /// _TargetRange is the box used for target picking and NC_CheckEnemyInField. _SightRange is
    /// used by SearchEnemyInRange and NC_EnemyUnitInRageCheck. SetupAISight fills both.
    /// </summary>
    public Vector2 _TargetRange { get; set; }
    public Vector2 _SightRange { get; set; }

    private PathFinder _pathFinder;
    private Action _selectedAction;
    private UnitState _prevState;
    /// <summary>
    /// The current target is written by NC_FindAttackTarget, NC_SetTargetHealer, NC_FindByUnitType
    /// and NC_SetTargetTower. It is read by FlipCheck, CheckAction, NC_IsDeadTarget and
    /// NC_IsInRange, and it may be null.
    /// </summary>
    private Actor _target;
    private FSMOwner _fsmOwner;
    /// <summary>
    /// A scratch list reused by FindTargets. Every call clears it, so a list returned earlier
    /// changes under any caller that keeps it.
    /// </summary>
    private List<Unit> _targets = new List<Unit>();
    private List<UnitAi> _aiDataList;
    private eUnitRole _myRole;
    private bool _isEndFormation;
    private float _formationDestX;

    /// <summary>
    /// Stored by SetupStartMode and returned by both non-battle mode getters; nothing else in this
    /// class changes it.
    /// </summary>
    private eAINonBattle _nonBattleMode;
    private eUnitDir _formationDir;
    private bool _isAwaken;
    private bool _canMoveSpeedChange = true;
    /// <summary>
    /// Used in two ways: as an absolute distance in ApproachToPos, where closer than 0.2 means no
    /// input, and as a 20% fraction of the formation distance in NC_IsFrontAllieSameClassTooClose.
    /// </summary>
    private const float _deadZoneDistance = 0.2f;
    /// <summary>
    /// Holds one weight per ActionType slot, indexed by casting the enum to int. It is rebuilt by
    /// SetupActionProb, trimmed by CheckUseSkill and consumed by CheckAction.
    /// </summary>
    private int[] _actionProbSub = new int[7];
    private Transform _wayPoint;
    /// <summary>
    /// Set when a jump was started by SetupCrossJump, so MoveWhileJumping keeps pressing forward
    /// while airborne. ProcessJump resets it on every grounded check.
    /// </summary>
    private bool _checkCrossJump;
    private List<Actor> _actorListInRange = new List<Actor>();
    /// <summary>
    /// Shared by all instances, and it returns null until SetControllablePlayerFunc replaces it.
    /// Each player-relative check dereferences its result.
    /// </summary>
    private static Func<Unit> _getControllablePlayer = () => { return null; };
    /// <summary>
    /// A fixed buffer for BoxCastNonAlloc in GetWayPoint, so at most 10 platform hits are ever
    /// seen.
    /// </summary>
    private RaycastHit2D[] _rayhit = new RaycastHit2D[10];

    /// <summary>
    /// Filled by NC_HasAllyHealer, so that method must succeed before NC_SetTargetHealer copies
    /// this into _target.
    /// </summary>
    private Unit _myHealer;
    private List<eUnitType> _unitTypes = new List<eUnitType>();

    /// <summary>
    /// Filled only by SetMainUnits. CheckTower scans this list, so it stays empty and every tower
    /// check is false until SetMainUnits runs.
    /// </summary>
    private List<Unit> _mainUnits = new List<Unit>();
    private Tower _targetTower;
    private List<Tower> _towers = new List<Tower>();

    /// <summary>
    /// These three radii are vector magnitudes computed in InitTableData. They remain 0 until
    /// InitMobaData or InitDominationData is called.
    /// </summary>
    private float _healRange;
    private float _enemyRange;
    private float _captureRange;
    /// <summary>
    /// These are fractions of max HP, not percentages. The defaults hold until the PVP init methods
    /// overwrite them from the table.
    /// </summary>
    private float _hpLowRate = 0.3f;
    private float _hpMiddleRate = 0.5f;
    /// <summary>
    /// The distance NC_IsInRange compares against. The NC_Set* methods switch it between the enemy,
    /// heal and capture radii.
    /// </summary>
    private float _range = 2f;
    private Vector2 _attackRange = Vector2.zero;

    public UnitAINC()
    {

    }

    /// <summary>
    /// The delegate is static, so installing it once affects every UnitAINC instance.
    /// </summary>
    public static void SetControllablePlayerFunc(Func<Unit> func)
    {
        _getControllablePlayer = func;
    }

    private static Unit _ControllablePlayer
    {
        get { return _getControllablePlayer(); }
    }

    /// <summary>
    /// Order matters. _Owner must be assigned before SetupAIData, which writes
    /// _Owner._NormalAttackHeight, and before SetupAISight, which reads _Owner._UnitType.
    /// </summary>
    public void Setup(Unit owner)
    {
        SetupPathFinder();
        _Owner = owner;
        _WaveDirection = eUnitDir.right;
        // Only looks on this GameObject. Run, Pause, Stop and SetFSM all go through this
        // reference.
        _fsmOwner = transform.GetComponent<FSMOwner>();
        _myRole = Unit.UnitNameToRoleType(_Owner._UnitName);
        SetupAIData(_Owner._UnitName);
        SetupAISight();
        DebugInit();
    }

    /// <summary>
    /// Position mode returns the stored point. Target mode reads the live actor position, so it
    /// throws when _toFollowTarget is null.
    /// </summary>
    private Vector3 GetFollowTargetPosition()
    {
        return _usePositionMove ? _toFollowPosition : _toFollowTarget._Position;
    }

    public void SetFSM(FSM fsm)
    {
        _fsmOwner.behaviour = fsm;
    }

    /// <summary>
    /// Reuses a PathFinder already on the GameObject and adds one only if none exists, so calling
    /// this twice leaves a single component.
    /// </summary>
    private void SetupPathFinder()
    {
        _pathFinder = gameObject.GetComponent<PathFinder>();
        if (null == _pathFinder)
        {
            _pathFinder = gameObject.AddComponent<PathFinder>();
        }
    }

    /// <summary>
    /// Only the first rule's ran_range_y is used. A null or empty rule list leaves
    /// _NormalAttackHeight unchanged.
    /// </summary>
    private void SetupNormalAttackHeight(List<UnitAi> aiList)
    {
        if (null == aiList || 0 == aiList.Count)
        {
            return;
        }
        _Owner._NormalAttackHeight = aiList[0].ran_range_y; //몬스터 AI마다 랜지가 다른경우는 없음 !
    }

    /// <summary>
    /// Heroes use the single-target box for both ranges. Any other unit type keeps that box for
    /// targeting but gets the monster-group box as its sight range.
    /// </summary>
    private void SetupAISight()
    {
        float x = GameData.GetBalanceTableValueByFloat(Balance.Single_Attack_Target_Width);
        float y = GameData.GetBalanceTableValueByFloat(Balance.Single_Attack_Target_Height);
        Vector2 range = new Vector2(x, y);
        _TargetRange = range;
        _SightRange = range;
        if (_Owner._UnitType != eUnitType.hero)
        {
            float x2 = GameData.GetBalanceTableValueByFloat(Balance.LatterAttack_MonsterGroup_Range);
            float y2 = GameData.GetBalanceTableValueByFloat(Balance.LatterAttack_MonsterGroup_Range_Y);
            _SightRange = new Vector2(x2, y2);
        }
    }

    /// <summary>
    /// Run, IsRunning, IsPaused, Pause and Stop forward to the FSMOwner fetched in Setup.
    /// </summary>
    public void Run()
    {
        _fsmOwner.StartBehaviour();
    }

    public bool IsRunning()
    {
        return _fsmOwner.isRunning;
    }

    public bool IsPaused()
    {
        return _fsmOwner.isPaused;
    }

    public void Pause()
    {
        _fsmOwner.PauseBehaviour();
    }

    public void Stop()
    {
        _fsmOwner.StopBehaviour();
    }

    public void SetupStartMode(eAINonBattle mode)
    {
        _nonBattleMode = mode;
    }

    public eAINonBattle GetNonBattleModeType()
    {
        return _nonBattleMode;
    }

    /// <summary>
    /// Loads the rule rows for this unit name from the UnitAi table. SetAIData also refreshes the
    /// normal attack height from them.
    /// </summary>
    public void SetupAIData(eUnitName name)
    {
        List<UnitAi> unitAiTable = GameData.GetTable<DataTable.UnitAi>().GetData(name);
        SetAIData(unitAiTable);
    }

    public void SetAIData(List<UnitAi> data)
    {
        _aiDataList = data;
        SetupNormalAttackHeight(data);
    }


    /// <summary>
    /// Returns true when the ally lies on the side toFollow faces, measured from the owner's x. For
    /// example, if toFollow faces right, the owner is at x 4 and the ally at x 6, the ally counts
    /// as on the direction.
    /// </summary>
    private bool IsAllieOnDirection(Unit toFollow, Unit allie)
    {
        if (toFollow._IsTowardRight != (_Owner._Position.x < allie._Position.x))
        { //ally가 뒤에 있는 경우
            return false;
        }
        return true;
    }

    public void SetupMoveToNextWave()
    {
        _pathFinder.SetupMoveToNextWave();
    }

    /// <summary>
    /// Returns without input in the Daily_Destroyer stage type. Otherwise it heads either to the
    /// path finder's current target or, when a refresh is allowed, to a fresh point far along the
    /// wave direction.
    /// </summary>
    private void MoveToNextWave()
    {
        if (BattleManager.Instance._StageType == eStage_Type.Daily_Destroyer) //핵깨기에선 이동하지않음
            return;
        bool canRefreshPath = _pathFinder.CanRefreshPath();
        Vector3 pos = !canRefreshPath ? _pathFinder.GetCurrentTargetPosition() : CalcMoveToNextWavePos();
        ApproachToPosition(pos);
    }

    private Vector3 CalcMoveToNextWavePos()//위치 조율
    {
        float distance = GetNextCheckDistance();
        float dir = GetWaveDirectionValue();
        return CalcMoveToNextPos(_Owner._Position, dir, distance);
    }

    /// <summary>
    /// A fixed lookahead of 100 units, far enough that the resulting point acts only as a direction
    /// to walk in.
    /// </summary>
    public static float GetNextCheckDistance()
    {
        float nextDistance = 100f;
        return nextDistance;
    }

    /// <summary>
    /// When the target's x is less than the base x, dir is -1. Equal x counts as +1, to the right.
    /// </summary>
    public static Vector3 CalcMoveToNextPos(Vector3 basePosition, Vector3 targetPos)
    {
        float distance = GetNextCheckDistance();
        float dir = (targetPos.x < basePosition.x) ? -1f : 1f;
        return CalcMoveToNextPos(basePosition, dir, distance);
    }

    /// <summary>
    /// Because dir is ±1, dir*dir is 1, so y is kept and z becomes 0. For example, base (5, 2) with
    /// dir -1 and distance 100 gives (-95, 2, 0).
    /// </summary>
    public static Vector3 CalcMoveToNextPos(Vector3 basePosition, float dir, float distance)
    {
        Vector3 posDiff = new Vector3(basePosition.x + (dir * distance), dir * dir * basePosition.y);
        return posDiff;
    }

    private float GetWaveDirectionValue()
    {
        return _WaveDirection == eUnitDir.left ? -1f : 1f;
    }

    private void WakeUpCollideUnit(Unit unit)
    {
        unit.WakeUpForBattlePlayers();
    }

    /// <summary>
    /// Boss filtering runs on the same wide enemy search that SearchTargets uses.
    /// </summary>
    private List<Unit> GetMyEnemyTeamBossList()
    {
        List<Unit> enemyList = SearchTargets(_Owner.GetReverseTeamType());
        return enemyList.FindAll((unit) => { return unit.AmIBoss(); });
    }

    private void RemoveOwner(List<Unit> enemyList)
    {
        enemyList.Remove(_Owner);
    }

    /// <summary>
    /// Appends only the units from addUnits that carry the Inverse condition; entries already in
    /// units are not checked.
    /// </summary>
    private void AddInverseUnit(List<Unit> units, List<Unit> addUnits)
    {
        foreach (Unit unit in addUnits)
        {
            if (unit.IsCondition(eUnitCondition.Inverse))
            {
                units.Add(unit);
            }
        }
    }

    //Execute
    UnitInputHandler GetInputHandler()
    {
        return _Owner.GetInputHandler();
    }

    /// <summary>
    /// The wrappers below only forward to the owner's input handler. InputDoubleJump sends the same
    /// jump input as InputJump, and InputPlatformThrough sends the down input.
    /// </summary>
    private void InputNoDirection()
    {
        GetInputHandler().InputNoDirection();
    }

    private void InputLeft()
    {
        GetInputHandler().InputLeft();
    }

    private void InputRight()
    {
        GetInputHandler().InputRight();
    }

    private void InputJump()
    {
        GetInputHandler().InputJump();
    }

    private void InputDoubleJump()
    {
        GetInputHandler().InputJump();
    }

    private void InputPlatformThrough()
    {
        GetInputHandler().InputDown();
    }

    /// <summary>
    /// The attack and skill inputs call FlipCheck first, so the owner turns toward _target before
    /// the input is queued.
    /// </summary>
    private void InputAttack()
    {
        FlipCheck();
        GetInputHandler().InputAttackNormal();
    }

    private void InputSkill01()
    {
        FlipCheck();
        GetInputHandler().InputAttackSkill01();
    }

    private void InputSkill02()
    {
        FlipCheck();
        GetInputHandler().InputAttackSkill02();
    }

    private void InputSkill03()
    {
        FlipCheck();
        GetInputHandler().InputAttackSkill03();
    }

    /// <summary>
    /// Does nothing during direction-fixed states or without a target. A target at exactly the same
    /// x never causes a flip, because IsRightTargetPosition then returns the current facing.
    /// </summary>
    private void FlipCheck()
    {
        if (_Owner.GetCurrentState().IsDirectionFixState() || null == _target)
            return;
        bool isRightTarget = IsRightTargetPosition(_Owner._Position, _target._Position);
        if (_Owner._IsTowardRight != isRightTarget)
            _Owner.Flip(false);
    }

    //디버깅 용도
    protected virtual void DebugInit()
    {

    }
    protected virtual void DebugSaveIndex(int num)
    {

    }
    protected virtual void DebugClearIndex()
    {

    }
    protected virtual void DebugSaveProb(int sum, int prob, int[] actionSum)
    {

    }
    protected virtual void DebugSaveAction(ActionType type)
    {

    }

    /// <summary>
    /// Rebuilds the action weights from scratch. Each rule whose CheckAI passes adds its normal
    /// attack, three skill and retreat weights to the matching slots, so several passing rules sum
    /// their weights.
    /// </summary>
    private void SetupActionProb()
    {
        DebugClearIndex();
        // Creates a new zeroed array of the same length rather than clearing in place.
        _actionProbSub = Enumerable.Repeat(0, _actionProbSub.Length).ToArray();
        for (int i = 0; i < _aiDataList.Count; i++)
        {
            UnitAi data = _aiDataList[i];
            if (CheckAI(data))
            {
                _actionProbSub[(int)ActionType.normalAttack] += data.normalattack;
                _actionProbSub[(int)ActionType.skill01] += data.askill01;
                _actionProbSub[(int)ActionType.skill02] += data.askill02;
                _actionProbSub[(int)ActionType.skill03] += data.askill03;
                _actionProbSub[(int)ActionType.retreat] += data.retreat;
                DebugSaveIndex(i);
            }
        }
    }

    //현재 상태에서 다음 일반 공격이 가능한지 확인
    private bool CheckAI_NormalAttack()
    {
        // Considers only rules tied to a normal attack step, that is, those with a nonzero
        // normalattack_type. It returns true at the first such rule that passes CheckAI.
        for (int i = 0; i < _aiDataList.Count; i++)
        {
            UnitAi data = _aiDataList[i]; //일반 공격이 아닌 AI는  스킵
            if (0 == data.normalattack_type)
            {
                continue;
            }
            //일반 공격이라면 
            if (CheckAI(data))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// A rule passes in three stages: the combo-state gate, the range box count, and the attribute
    /// test. Failing any stage returns false.
    /// </summary>
    private bool CheckAI(UnitAi aiData)
    {
        // A rule bound to a normal attack state applies only when that state is the next combo
        // step, is not the step already playing, and the current state allows chaining.
        eUnitStateType AIstate = (eUnitStateType)aiData.normalattack_type;
        if (eUnitStateType.none != AIstate)
        {
            UnitState curState = _Owner.GetCurrentState();
            if (AIstate == curState._StateType)
            {
                return false;
            }
            if (curState.GetNextNormalAttack() != AIstate)
            {
                return false;
            }
            if (!curState.CanNextNormalAttack())
            {
                return false;
            }
        }

        bool bResult = false;
        AITargetSort targetType = aiData.target;
        List<Unit> targets = FindTargets(targetType);
        // Rules that target the owner skip the range box and go straight to the attribute test.
        bool inRange = targetType == AITargetSort.me ? true : IsThereTargetInRange(targets, aiData);

        if (inRange)
        {
            bResult = CheckAttribute(targets,
                                    aiData.att_attribute, aiData.att_condition, aiData.att_compare, aiData.att_value,
                                    aiData.att_compare2, aiData.att_targetcnt);
        }
        return bResult;
    }

    /// <summary>
    /// Builds the candidate list for a rule target group. allie_all keeps the owner, while allie
    /// removes it. An unknown group yields an empty list.
    /// </summary>
    private List<Unit> FindTargets(AITargetSort targetsort)
    {
        List<Unit> targetList = null;
        List<Unit> targets = _targets;
        targets.Clear();

        switch (targetsort)
        {
            case AITargetSort.me:
                targets.Add(_Owner);
                break;
            case AITargetSort.allie:
            case AITargetSort.allie_all:
                targetList = GetMyTeamList();
                // Remove deletes one occurrence, namely the owner that GetMyTeamList appended.
                if (targetsort == AITargetSort.allie)
                    RemoveOwner(targetList);
                break;
            case AITargetSort.enemy:
                targetList = GetEnemyTeamList();
                break;
            case AITargetSort.boss:
                targetList = GetMyEnemyTeamBossList();
                break;
        }
        if (null != targetList && 0 < targetList.Count)
        {
            targets.AddRange(targetList);
        }
        return targets;
    }

    private bool IsThereTargetInRange(List<Unit> targets, UnitAi aiData)
    {
        List<Actor> actorList = SearchTargetInRange(targets, aiData);
        return actorList.Count > 0;
    }

    /// <summary>
    /// Builds the rule's box from its centre offset and size, both relative to the owner's centre,
    /// and counts the candidates inside it.
    /// </summary>
    private List<Actor> SearchTargetInRange(List<Unit> targets, UnitAi aiData)
    {
        Vector2 offset = new Vector2(aiData.ran_cent_x, aiData.ran_cent_y);
        Vector2 boxSize = new Vector2(aiData.ran_range_x, aiData.ran_range_y);
        return SearchTargetInRange(targets, offset, boxSize, aiData.ran_compare, aiData.ran_value);
    }

    private List<Actor> SearchTargetInRange(List<Unit> targets, Vector2 boxPosition, Vector2 boxSize, AICompareSymbol comp, int rangeInCountValue)
    {
        int count = 0;
        Vector2 ownerPos = GetRangePositionCenter(_Owner); // 오너 정중앙
        List<Actor> result = _actorListInRange;
        result.Clear();

        for (int i = 0; i < targets.Count; i++)
        {
            // The x offset is mirrored by the owner's facing. If GetDirectionX returns -1, an
            // offset of 2 from an owner centre at x 10 puts the box at x 8.
            float posX = ownerPos.x + (boxPosition.x * _Owner.GetDirectionX());
            float posY = ownerPos.y + boxPosition.y;
            Vector2 boxPos = new Vector2(posX, posY);

            Unit target = targets[i];
            Vector2 targetPos = GetRangePositionCenter(target);
            // The Contains check keeps a unit listed twice in targets from being counted twice.
            if (IsInRange(boxPos, boxSize, targetPos) && !result.Contains(target))
            {
                result.Add(target);
                count++;
            }
        }

        //옳지 않으면 리스트 비우기
        bool bResult = CompareSymbol(comp, count, rangeInCountValue);
        // The count must satisfy the rule's comparison, for example at least 2 units in the box.
        // Otherwise the list is emptied, which makes IsThereTargetInRange false.
        if (!bResult)
        {
            result.Clear();
        }
        return result;
    }

    /// <summary>
    /// Returns the body socket position. When the body and bottom sockets are 2 or more units apart
    /// vertically, it returns the point halfway up the body socket's local offset instead.
    /// </summary>
    private Vector2 GetRangePositionCenter(Unit unit)
    {
        float offset = 2f;
        Vector2 posBody = unit.GetSocketTransBody().position;
        Vector2 posbottom = unit.GetSocketTransBottom().position;
        Transform transBody = unit.GetSocketTransBody();

        Vector2 prevPosBody = new Vector2(transBody.localPosition.x, transBody.localPosition.y); //기존위치 저장
        // The socket is moved to half its local height only to read the world position there, and
        // it is moved back immediately. Dropping the restore would leave the socket displaced for
        // animation and other readers.
        transBody.localPosition = new Vector2(transBody.localPosition.x, (transBody.localPosition.y / 2)); //중앙위치
        Vector2 pivotPosBody = new Vector2(transBody.position.x, transBody.position.y); //중앙 pivot 저장
        transBody.localPosition = new Vector2(prevPosBody.x, prevPosBody.y); //기존위치로 변경

        bool isUseBottomPos = Mathf.Abs(posBody.y - posbottom.y) >= offset; // 몸이랑 바닥이 너무 차이나서 개체 발 기준으로 계산 여부
        Vector2 result = isUseBottomPos ? pivotPosBody : posBody;
        return result;
    }

    private bool IsInRange(Vector2 boxPosition, Vector2 boxSize, Vector2 targetPos)
    {
        return IsInRange(boxPosition.x, boxSize.x, targetPos.x) &&
                IsInRange(boxPosition.y, boxSize.y, targetPos.y);
    }

    /// <summary>
    /// Inclusive on both edges. For example, start 5 and size 4 accept values from 3 to 7.
    /// </summary>
    private bool IsInRange(float start, float size, float value)
    {
        double offset = size * 0.5;
        return ((start - offset <= value) && (value <= start + offset));
    }

    /// <summary>
    /// Counts the targets whose attribute passes the first comparison, then compares that hit count
    /// with targetCount. For example, if 2 of 3 targets are under 50 percent HP and the count rule
    /// is greaterEqual 1, the check passes.
    /// </summary>
    private bool CheckAttribute(List<Unit> targets,
                                AIAttribute att_attribute, AIAttributeCondition attCon, AICompareSymbol symbol, int attValue,
                                AICompareSymbol countsymbol, int targetCount)
    {
        if (AIAttribute.non == att_attribute) //속성을 체크할 필요가 없는경우
        {
            return true;
        }
        int hitCount = 0;
        for (int i = 0; i < targets.Count; i++)
        {
            Unit unit = targets[i];
            int result = GetAttribute(unit, att_attribute, attCon);
            int right = attValue;
            if (true == CompareSymbol(symbol, result, right))
            {
                hitCount++;
            }
        }
        return CompareSymbol(countsymbol, hitCount, targetCount);
    }

    /// <summary>
    /// Only hp is mapped, as the integer HP percent. Any other attribute reads 0.
    /// </summary>
    private int GetAttribute(Unit target, AIAttribute att, AIAttributeCondition condition)
    {
        switch (att)
        {
            case AIAttribute.hp:
                return (int)target.GetHPPercent();
        }
        return 0;
    }

    /// <summary>
    /// less and lessEqual also require a positive left value, so a count of 0 or an HP of 0 fails
    /// them. Any other symbol, including non, returns false.
    /// </summary>
    private bool CompareSymbol(AICompareSymbol compare, int leftValue, int rightValue)
    {
        switch (compare)
        {
            case AICompareSymbol.greater: return (leftValue > rightValue);
            case AICompareSymbol.greaterEqual: return (leftValue >= rightValue);
            case AICompareSymbol.lessEqual: return ((0 < leftValue && leftValue <= rightValue));
            case AICompareSymbol.less: return ((0 < leftValue && leftValue < rightValue));
            case AICompareSymbol.equal: return (leftValue == rightValue);
        }
        return false;
    }

    /// <summary>
    /// Any string other than the five operators, including null, maps to non.
    /// </summary>
    public static AICompareSymbol ParseCompareSymbol(string value)
    {
        switch (value)
        {
            case ">": return AICompareSymbol.greater;
            case ">=": return AICompareSymbol.greaterEqual;
            case "<=": return AICompareSymbol.lessEqual;
            case "<": return AICompareSymbol.less;
            case "==": return AICompareSymbol.equal;
            case "non": return AICompareSymbol.non;
        }
        return AICompareSymbol.non;
    }

    /// <summary>
    /// False when the current state is not a UnitStateSkill.
    /// </summary>
    public bool NC_IsMoveableSkill()
    {
        UnitStateSkill curState = _Owner.GetCurrentState() as UnitStateSkill;
        return curState != null ? curState.IsMoveableSkill() : false;
    }

    /// <summary>
    /// Each helper returns true on a failing condition: other is behind, other is farther than
    /// range, or the vertical extents do not overlap. A unit at exactly the owner's x passes the
    /// direction test.
    /// </summary>
    public static bool CheckInFrontRange(Unit owner, Unit other, float range)
    {
        if (CheckTowardRight(owner._IsTowardRight, owner._Position, other._Position))
            return false;
        if (CheckDistance(owner._Position, other._Position, range))
            return false;
        if (CheckHeight(owner, other))
            return false;
        return true;
    }

    private static bool CheckTowardRight(bool isTowardRight, Vector2 ownerPos, Vector2 otherPos)
    {
        return isTowardRight ? ownerPos.x > otherPos.x : ownerPos.x < otherPos.x;
    }

    private static bool CheckDistance(Vector2 ownerPos, Vector2 otherPos, float range)
    {
        return Vector2.Distance(otherPos, ownerPos) > range;
    }
    /// <summary>
    /// True when the owner's head is below the other's feet or the owner's feet are above the
    /// other's head, meaning the two body spans do not overlap.
    /// </summary>
    private static bool CheckHeight(Unit owner, Unit other)
    {
        return  owner.GetSocketTransHead().position.y < other.GetSocketTransBottom().position.y ||
                owner.GetSocketTransBottom().position.y > other.GetSocketTransHead().position.y;
    }
    
    /// <summary>
    /// Appends the owner after the search, so allie_all rules always include the owner.
    /// </summary>
    private List<Unit> GetMyTeamList()
    {
        eTeamType allieType = _Owner._UnitTeamType;
        List<Unit> units = SearchTargets(allieType);
        units.Add(_Owner);
        return units;
    }

    private List<Unit> GetEnemyTeamList()
    {
        eTeamType enemyType = _Owner.GetReverseTeamType();
        List<Unit> enemyList = SearchTargets(enemyType);
        return enemyList;
    }

    /// <summary>
    /// Searches with a fixed radius of 1280 and front set to false, so units on both sides are
    /// returned.
    /// </summary>
    private List<Unit> SearchTargets(eTeamType temaType)
    {
        return GameUtils.SearchTargetsHalfRange(_Owner, temaType, 1280f, false);
    }

    private Unit SearchNearTarget(eTeamType temaType)
    {
        return SearchNearTarget(_Owner, temaType, 1280f, false);
    }

    /// <summary>
    /// Narrows the half-range search to its nearest unit through GameUtils.SearchTargetNear.
    /// </summary>
    public Unit SearchNearTarget(Unit owner, eTeamType temaType, float range, bool front = true)
    {
        List<Unit> units = GameUtils.SearchTargetsHalfRange(owner, temaType, range, front);
        return GameUtils.SearchTargetNear(owner, units);
    }

    private Unit SearchEnemyInRange()
    {
        return SearchEnemy(_SightRange);
    }

    private bool IsEnemiesInField(Vector2 range)
    {
        return null != SearchEnemy(range);
    }

    /// <summary>
    /// SearchEnemy returns one enemy inside the box, or null, and SearchEnemies returns all of
    /// them. IsEnemiesInField only tests the single result for null.
    /// </summary>
    private Unit SearchEnemy(Vector2 range)
    {
        eTeamType enemyType = _Owner.GetReverseTeamType();
        return GameUtils.SearchTarget(_Owner, range, enemyType);
    }

    private List<Unit> SearchEnemies(Vector2 range)
    {
        eTeamType enemyType = _Owner.GetReverseTeamType();
        return GameUtils.SearchTargets(_Owner, range, enemyType);
    }

    //region NC._Action
    public static bool _IsHeroDungeon { get; set; }

    public eAINonBattle GetAINonBattleMode()
    {
        return _nonBattleMode;
    }

    public eAINonBattle NC_GetAINonBattleMode()
    {
        return GetAINonBattleMode();
    }

    /// <summary>
    /// Close means horizontally within the absolute formation offset plus 0.5. For an offset of
    /// -1.5, the player must be less than 2 units away in x.
    /// </summary>
    public bool NC_PlayerInClose()
    {
        float value = GetFormationData(_myRole, _MainPlayerRole);
        return IsTargetInRange(_ControllablePlayer._Position, Mathf.Abs(value) + 0.5f);
    }

    /// <summary>
    /// Compares x only and uses a strict less-than; height is ignored.
    /// </summary>
    private bool IsTargetInRange(Vector2 target, float range)
    {
        return Mathf.Abs(target.x - _Owner._Position.x) < range;
    }

    private float GetFormationData(eUnitRole myType, eUnitRole followTargetType)
    {
        return GameData.GetTable<HeroFormation>().GetData(myType, followTargetType);
    }

    /// <summary>
    /// A blocked owner reports a nice position so it stops trying to move. Otherwise the check sets
    /// _toFollowTarget to the player, which NC_MoveToNicePosition needs.
    /// </summary>
    public bool NC_CheckStayInNicePosition()
    {
        if (_Owner.IsBeingBlock())
        {
            return true;
        }

        _toFollowTarget = _ControllablePlayer;
        float dist = _Owner._Position.x - _ControllablePlayer._Position.x;
        float value = GetFormationData(_myRole, _MainPlayerRole);
        // The signed offset is mirrored by the player's facing. If the value is 1.5 and the player
        // faces right at x 10, an owner at x 8 gives 1.5 < 2, which is true, while an owner at x 9
        // gives 1.5 < 1, which is false.
        return (_toFollowTarget._IsTowardRight) ? value < -dist : value < dist;
    }

    public bool NC_IsAttackState()
    {
        return _Owner.IsAttackState();
    }

    /// <summary>
    /// Compares by reference with the state saved in NC_RunAttack, so true means the state has not
    /// changed since the selected action ran.
    /// </summary>
    public bool NC_PrevStateCheck()
    {
        return _Owner.GetCurrentState() == _prevState;
    }

    /// <summary>
    /// True at 10 or more units of horizontal distance from the player.
    /// </summary>
    public bool NC_IsFarFromPlayer()
    {
        return !IsTargetInRange(_ControllablePlayer._Position, 10f);
    }

    public bool NC_IsHeroDungeon()
    {
        return _IsHeroDungeon;
    }

    public bool NC_IsAlive()
    {
        return _Owner.IsAlive();
    }

    /// <summary>
    /// For 2 seconds after NC_MoveFast this reports true regardless of distance. After that it is a
    /// horizontal distance check of 3.84 against the player.
    /// </summary>
    public bool NC_IsInScreenRange()
    {
        if (false == _canMoveSpeedChange)
        {
            return true;
        }
        float screenOffset = 3.84f;
        return IsTargetInRange(_ControllablePlayer._Position, screenOffset);
    }

    public bool NC_CanUseNormalAttackChain()
    {
        return _Owner.GetCurrentState().CanNextNormalAttack();
    }

    public bool NC_IsNextNormalAttackAvailable()
    {
        return _Owner.GetCurrentState().IsHaveNextNormalAttack();
    }

    public bool NC_CheckEnemyInField()
    {
        return IsEnemiesInField(_TargetRange);
    }

    public bool NC_EnemyUnitInRageCheck()
    {
        return IsEnemiesInField(_SightRange);
    }

    public bool NC_UnitTowardOnRight()
    {
        return _Owner._IsTowardRight;
    }

    public bool NC_AmIMonster()
    {
        return _Owner.AmIMonsterGroup();
    }

    /// <summary>
    /// Needs a current target and is false for the range_fix role. Otherwise it is true when any
    /// same-role ally facing the same way is within the formation distance.
    /// </summary>
    public bool NC_IsFrontAllieSameClassOn()
    {
        if (null == _target)
            return false;
        if (eUnitRole.range_fix == _Owner._UnitRole)
            return false;
        return null != SearchNearSameTeamClass();
    }

    /// <summary>
    /// The ally is too close when the x gap between the two is not within 20% of the formation
    /// distance. With a distance of 2, the tolerance given to AlmostEquals is 0.4.
    /// </summary>
    public bool NC_IsFrontAllieSameClassTooClose()
    {
        Unit allie = SearchNearSameTeamClass();
        if (null == allie)
            return false;

        float distance = GameData.GetBalanceTableValueByFloat(Balance.Monster_Formation_Distance);
        float diff = BLUtils.CalcSubtractHighLow(allie._Position.x, _Owner._Position.x);
        float deadZone = distance * _deadZoneDistance;
        bool isSafety = BLUtils.AlmostEquals(distance, diff, deadZone);
        return !isSafety;
    }

    /// <summary>
    /// Returns the first unit in search order with the owner's role and the owner's facing. This is
    /// not necessarily the nearest one.
    /// </summary>
    private Unit SearchNearSameTeamClass()
    {
        Unit result = null;
        float distance = GameData.GetBalanceTableValueByFloat(Balance.Monster_Formation_Distance);
        List<Unit> units = GameUtils.SearchTargetsHalfRange(_Owner, _Owner._UnitTeamType, distance);
        foreach (Unit unit in units)
        {
            if (unit._UnitRole != _Owner._UnitRole)
            {
                continue;
            }
            float ownerDir = _Owner.GetDirectionX(), unitDir = unit.GetDirectionX(); //Owner 방향 , 다른 Unit의 방향
            // Facing is compared with Mathf.Approximately, because GetDirectionX returns floats.
            if (false == Mathf.Approximately(unitDir, ownerDir))
            {
                continue;
            }
            result = unit;
            break;
        }
        return result;
    }

    /// <summary>
    /// Passes false to IsWallOn, where the private IsWallOn helper passes true, so this checks the
    /// side opposite the one used for front checks.
    /// </summary>
    public bool NC_IsWallOnBack()
    {
        return _Owner.IsWallOn(false, eLayerType.BGGroundCol);
    }

    public bool NC_IsCondition(eUnitCondition condition)
    {
        return _Owner.IsCondition(condition);
    }

    /// <summary>
    /// While the owner is still moving, it reports true. The recorded arrival flag is consulted
    /// only once move speed is 0 or less.
    /// </summary>
    public bool NC_IsToFormationEnd()
    {//이것은 가는 중 일수도 있으니 이동이 멈춰졌을때에만 한자리에서 있어야함
        return 0 >= _Owner.GetMoveSpeed() ? _isEndFormation : true;
    }

    public bool NC_IsMoveStateOfControlPlayer()
    {
        return _ControllablePlayer._StateManager.IsCurrentStateType(eUnitStateType.move);
    }

    /// <summary>
    /// Clears the awaken flag, stops horizontal input, and turns to match the follow target's
    /// facing if one is set.
    /// </summary>
    public void NC_Idle()
    {
        _isAwaken = false;
        InputMove(eUnitDir.none);
        if (_toFollowTarget != null && _toFollowTarget._IsTowardRight != _Owner._IsTowardRight)
        {
            _Owner.Flip(false);
        }
    }

    /// <summary>
    /// Does nothing until _toFollowTarget is set, normally by NC_CheckStayInNicePosition.
    /// </summary>
    public void NC_MoveToNicePosition()
    {//적당한 위치를 찾아서 다가간다. 

        if (null == _toFollowTarget)
        {
            return;
        }

        float value = GetFormationData(_myRole, _ControllablePlayer._UnitRole);
        // The table offset assumes a right-facing player, so it is negated for a left-facing one.
        // With an offset of -1.5 and a player at x 10, the goal is x 8.5 when the player faces
        // right and x 11.5 when it faces left.
        if (false == _toFollowTarget._IsTowardRight)
        {
            value *= -1;
        }
        MoveToPosition(_ControllablePlayer._Position.x + value);
    }

    /// <summary>
    /// Moves toward the x chosen by NC_CalcFormationPos with a 0.5 tolerance, hops over blocks on
    /// the way, and turns to the stored formation direction once arrived.
    /// </summary>
    public void NC_MoveToFormation()
    {
        _isEndFormation = MoveToPosition(_formationDestX, 0.5f); //왼쪽 오른쪽
        JumpFrontWall();
        if (_isEndFormation)
        {
            _Owner.LookAt(_formationDir);
        }
    }

    //포메이션을 위한 좌표
    private bool MoveToPosition(float posX, float offset = 0f)
    {//계산 한 좌표에 제대로 멈출 수 있도록 한다.
        // With a posX of 5 and an offset of 0.5, the owner moves right below 4.5, moves left above
        // 5.5, and otherwise stops and returns true. A wall in front also stops it and counts as
        // arrived.
        if (false == IsWallOn() && false == IsWallOn(eLayerType.BGWall))
        {//오차범위를 고려하여 가고자하는 목적지 좌표까지 간다.
            if (_Owner._Position.x < posX - offset)
            {
                InputMove(eUnitDir.right);
                return false;
            }
            else if (offset + posX < _Owner._Position.x)
            {
                InputMove(eUnitDir.left);
                return false;
            }
        }
        InputMove(eUnitDir.none);
        return true;
    }

    public void NC_ApprochToPlayer()
    {
        ApproachToTarget(_ControllablePlayer);
    }

    public void NC_SetupMoveToNextWave()
    {
        SetupMoveToNextWave();
    }

    public void NC_MoveToNextWave()
    {
        MoveToNextWave();
    }

    /// <summary>
    /// Picks the nearest enemy inside _TargetRange, which may be null, and overwrites any target
    /// chosen earlier.
    /// </summary>
    public void NC_FindAttackTarget()
    {
        _target = SearchTargetNear(_Owner.GetReverseTeamType());
    }

    private Unit SearchTargetNear(eTeamType teamType)
    {
        return GameUtils.SearchTargetNear(_Owner, _TargetRange, teamType);
    }

    /// <summary>
    /// Ignored during attack states. Otherwise it approaches the target with the run-away flag,
    /// which ApproachToPosProc uses only on the waypoint branch.
    /// </summary>
    public void NC_RunAway(float runTime)
    {
        if (_Owner.IsAttackState())
            return;
        NC_ApproachToAttackTarget(true);
    }

    public void NC_ApproachToAttackTarget(bool flipDir = false)
    {
        if (null == _target)
        {
            return;
        }
        ApproachToTarget(_target, flipDir);
    }

    public void NC_ActionProbSetup()
    {
        SetupActionProb();
    }

    /// <summary>
    /// Must run before NC_RunAttack, because that method invokes _selectedAction, which stays null
    /// until this is called at least once.
    /// </summary>
    public void NC_SelectAttackAction()
    {
        _selectedAction = SelectAttackAction();
    }

    private Action SelectAttackAction()
    {
        _ActionType = CheckAction();
        switch (_ActionType)
        {
            // Move and retreat produce the no-direction input, so they only release horizontal
            // movement here.
            case ActionType.move:
            case ActionType.retreat:
                return new Action(InputNoDirection);
            case ActionType.normalAttack: return InputAttack;
            case ActionType.skill01: return InputSkill01;
            case ActionType.skill02: return InputSkill02;
            case ActionType.skill03: return InputSkill03;
            // Exit, reached when there is no target, reserves the standing state and still returns
            // a no-direction action, so NC_RunAttack has something to call.
            case ActionType.exit:
                _Owner.SetReserveState(eUnitStateType.standing, false, false);
                break;
        }
        return new Action(InputNoDirection);
    }

    /// <summary>
    /// Totals the weights, drops the weights of unusable skills, pads the total to 100 with a dummy
    /// share, and rolls. A roll in the dummy share, or a zero total, falls back to a normal attack
    /// if one can chain, and otherwise to move.
    /// </summary>
    private ActionType CheckAction()
    {
        // Without a target no roll happens, and SelectAttackAction turns this result into the
        // standing reservation.
        if (null == _target) return ActionType.exit;
        int sum = 0;
        int i;
        for (i = 0; i < _actionProbSub.Length; i++)
        {
            sum += _actionProbSub[i];
        }
        //생성된 합계 중 활성화 되지 않은 스킬은 제외
        sum = CheckUseSkill(sum);

        ActionType result = ActionType.none;

        if (0 < sum)
        {
            // When the enabled weights total less than 100, the gap is added to sum as a dummy
            // weight (ActionType.none is -1 and has no slot), so the total becomes 100.
            if (100 > sum)//스킬 쿨타임 중 또는 OFF, null일 경우는 dummy값에서 따로 계산
            {//100이면 더미준다고해도 항상 선택됨...
                int dummy = 100 - sum;
                sum += dummy;
            }
            // Random.Next's upper bound is exclusive, so probResult lies in 0..sum-1. With weights
            // 30/20 and a dummy of 50, sum is 100, so a roll past 50 picks no action.
            int probResult = _Owner._Random.Next(0, sum);
            DebugSaveProb(sum, probResult, _actionProbSub);
            int nowProb = 0;
            // Slots with weight 0 are skipped. If the nonzero slots in index order hold 30 and 20,
            // a roll from 0 to 30 picks the first and a roll from 31 to 50 picks the second.
            for (i = 0; i < _actionProbSub.Length; i++)
            {
                int value = _actionProbSub[i];
                if (0 == value)
                    continue;
                nowProb += _actionProbSub[i];
                if (probResult <= nowProb)
                {
                    ActionType typeValue = (ActionType)i;
                    // A roll in the dummy's share matches no slot, so the result stays none.
                    if (ActionType.none != typeValue)
                    {
                        result = (ActionType)i;
                        break;
                    }
                }
            }
        }

        if (ActionType.normalAttack == result)
        {
            // If the owner is in the jump state and has a jump attack animation, the rolled normal
            // attack is downgraded to move when the random check with 70 passes.
            if (Jumping() && IsHaveJumpAttackAni() && _Owner._Random.IsInNext100(70))
            {
                result = ActionType.move;
            }
        }
        else if (ActionType.none == result)
        {
            // Only an unpicked roll reaches this. CheckAI_NormalAttack decides between continuing
            // a normal attack combo and just moving.
            bool bResult = CheckAI_NormalAttack(); //확률로 뽑혀진 스킬이 없으면 일반 공격 가능 확인
            if (false == bResult)
            {
                result = ActionType.move;
            }
            else
            {
                result = ActionType.normalAttack;
            }
        }
        DebugSaveAction(result);
        return result;
    }

    private bool IsHaveJumpAttackAni() { return _Owner._AniControl.IsHaveJumpAttackAni(); }

    //유격전(AI)에서 사용 못하는 스킬 확률에서 제거
    private int CheckUseSkill(int sum)
    {
        // Removes each skill the owner cannot use right now from both the total and its slot, so
        // the roll can neither land on that skill nor count its weight.
        int result = sum;
        for (int skillNo = 0; skillNo < 3; skillNo++)
        {
            // This depends on the three skill slots following q in eSkillSlot, and on skill01
            // through skill03 being consecutive in ActionType.
            eSkillSlot slot = eSkillSlot.q + skillNo;
            if (false == _Owner.CanUseActiveSkill(eAtkType.skill, slot))
            {
                int index = (int)ActionType.skill01 + skillNo;
                result -= _actionProbSub[index];
                _actionProbSub[index] = 0;
            }
        }
        return result;
    }

    /// <summary>
    /// Saves the current state before acting, so NC_PrevStateCheck can later tell whether the
    /// action changed it.
    /// </summary>
    public void NC_RunAttack()
    {
        _prevState = _Owner.GetCurrentState();
        _selectedAction();
    }

    public bool NC_IsDeadTarget()
    {
        if (null == _target)
        {
            return true;
        }
        return _target.IsDead();
    }

    /// <summary>
    /// Teleports the owner 0.9 units above the player's position and forces it into standing.
    /// </summary>
    public void NC_PlaceToPlayer()
    {
        _Owner._Position = _ControllablePlayer._Position + new Vector3(0, 0.9f); //플레이어 개체 위치 앞에서 소환
        _Owner.ChangeState_StandingForce();
    }

    public void NC_MoveStop()
    {
        InputMove(eUnitDir.none);
    }

    public void NC_MoveRight()
    {
        InputMove(eUnitDir.right);
    }

    public void NC_MoveLeft()
    {
        InputMove(eUnitDir.left);
    }

    public void NC_WaveBattleEnd()
    {
    }

    public void NC_WakeUp()
    {
        _Owner.WakeUpForBattle();
    }

    public void NC_MonsterWakeUp()
    {
        MonsterWakeUp();
    }

    /// <summary>
    /// Wakes the owner for battle and sets the awaken flag on every other monster the unit manager
    /// holds, through their _AI.
    /// </summary>
    public void MonsterWakeUp()
    {
        _Owner.WakeUpForBattle();
        foreach (Unit unit in Unit._UnitManager._Monsters)
        {
            if (unit == _Owner)
            {
                continue;
            }
            unit._AI.SetAwaken();
        }
    }

    public bool NC_IsAwaken()
    {
        return _isAwaken;
    }

    public void SetAwaken()
    {
        _isAwaken = true;
    }

    /// <summary>
    /// Marks the speed as locked and schedules MoveDelay after 2 seconds. Unity's Invoke looks the
    /// method up by its string name, so renaming MoveDelay breaks the unlock.
    /// </summary>
    public void NC_MoveFast()
    {
        _Owner.SetMoveFast();
        _canMoveSpeedChange = false;
        Invoke("MoveDelay", 2.0f);
    }

    private void MoveDelay()
    {
        _canMoveSpeedChange = true;
    }

    public void NC_MoveSpeedDefault()
    {
        _Owner.SetMoveDefault();
    }

    public void NC_MoveFollow()
    {
        _Owner.SetMoveFollow();
    }

    /// <summary>
    /// Records the current facing for NC_MoveToFormation. The destination is the owner's own x when
    /// no same-class ally is found.
    /// </summary>
    public void NC_CalcFormationPos()
    {
        _formationDir = _Owner.Looking();
        Unit nearSameClass = SearchNearSameTeamClass();
        if (null == nearSameClass)
        {
            _formationDestX = _Owner._Position.x;
        }
        else
        {
            UnitColliderBox box = nearSameClass._BoxController;
            // The goal stops one collider radius short of the ally on the approach side. For an
            // ally box at x 10 with radius 0.5 and a direction of 1, the goal is x 9.5.
            _formationDestX = box.GetBoxPosition().x - (box.GetColliderRadius() * _Owner.GetDirectionX()); //다른 유닛의 위치에서 애가 진행하는 방향, 쪽의 반지름 만큼을 뺴줘서 포메이션 유지
        }
    }

    /// <summary>
    /// On screen means within cameraFieldOfViewSizeHalf horizontally; height is ignored.
    /// </summary>
    private bool EnemyInScreen(Actor target)
    {
        float distance = Mathf.Abs(_Owner._Position.x - target._Position.x);
        const float cameraFieldOfViewSizeHalf = 6.4f;
        return (distance <= cameraFieldOfViewSizeHalf);
    }

    private void ApproachToTarget(Actor target, bool isRunAway = false)
    {
        SetupPathFinder(target);
        ApproachToPosProc(isRunAway, target);
    }

    private void ApproachToPosition(Vector2 targetPos)
    {
        SetupPathFinder(targetPos);
        ApproachToPosProc();
    }

    /// <summary>
    /// Switches to position mode. GetFollowTargetPosition then returns targetPos, and the follow
    /// target is cleared.
    /// </summary>
    private void SetupPathFinder(Vector2 targetPos)
    {
        _usePositionMove = true;
        _toFollowPosition = targetPos;
        _toFollowTarget = null;
        _pathFinder.SetupPathFinder(_Owner, targetPos);
    }
    /// <summary>
    /// Switches to target mode. A null target still clears the position and the follow target, but
    /// leaves the path finder's own setup unchanged.
    /// </summary>
    private void SetupPathFinder(Actor target)
    {
        _usePositionMove = false;
        _toFollowPosition = Vector3.zero;
        _toFollowTarget = target;
        if (null == target)
        {
            return;
        }
        _pathFinder.SetupPathFinder(_Owner, target);
    }

    /// <summary>
    /// There are two branches. When the path finder offers a waypoint path, the owner walks to the
    /// nearest waypoint or a run-away point and jumps up or drops down as needed. Otherwise it
    /// walks straight at its waypoint or goal, jumping over blocks, and clears the waypoint once it
    /// stands on it.
    /// </summary>
    private void ApproachToPosProc(bool isRunAway = false, Actor target = null)
    {
        Vector3 targetPos = Vector3.zero;
        if (_pathFinder.CanUseWayPointPath())
        {//목표물 방향에 목표물이 없는 플랫폼이 어느정도 근접했을때.
            // Running away replaces the path finder goal with a point away from the target, so the
            // next update also uses that point.
            if (isRunAway && null != target)
            {
                targetPos = CalcRunAwayPosition(target);
                _pathFinder.SetupPathFinder(_Owner, (Vector2)targetPos);
            }
            else
            {
                targetPos = _pathFinder.GetNearestWaypoint();
            }
            ApproachToPos(targetPos);
            CheckJumpStatus(targetPos);
            CheckDropOnPlatform(targetPos);
        }
        else
        {//바로 지상으로 진입이 가능하다.
            // A stored waypoint platform takes priority over the follow goal until
            // CheckArriveOnWayPoint clears it.
            targetPos = (null != _wayPoint) ? _wayPoint.transform.position : GetFollowTargetPosition();
            ApproachToPos(targetPos);
            // In position mode SetupWayPoint returns before it reads target, so passing a null
            // _toFollowTarget is harmless there.
            SetupWayPoint(_toFollowTarget);
            ProcessJump(() => { return false; });
            MoveWhileJumping();
            CheckArriveOnWayPoint();
        }
    }

    private Vector3 CalcRunAwayPosition(Actor target)
    {
        bool isRightTarget = IsRightTargetPosition(_Owner._Position, target._Position);
        return _pathFinder.CalcRunAwayPosition(target, isRightTarget);
    }

    /// <summary>
    /// Sends no input while the owner is in the jump state, and none within 0.2 units of the goal.
    /// </summary>
    private void ApproachToPos(Vector2 pos)
    {
        if (Jumping())
            return;
        float distance = Vector3.Distance(_Owner._Position, pos);
        if (distance < _deadZoneDistance)
        {
            return;
        }
        bool isRightTarget = IsRightTargetPosition(_Owner._Position, pos);
        InputMove(isRightTarget ? eUnitDir.right : eUnitDir.left);
    }

    /// <summary>
    /// An exact x tie returns the current facing, so callers never flip or reverse because of it.
    /// </summary>
    private bool IsRightTargetPosition(Vector2 own, Vector2 target)
    {
        if (own.x == target.x)
        {
            return _Owner._IsTowardRight;
        }
        return own.x < target.x;
    }

    /// <summary>
    /// No jump is made when IsWallOn reports BGGroundCol in front. Otherwise it jumps only when
    /// grounded and blocked.
    /// </summary>
    private void JumpFrontWall()
    {
        if (IsWallOn(eLayerType.BGGroundCol))
        {//낭떠러지로 달려간다.
            return;
        }
        if (JumpAble())
        {
            if (IsExistGroundWallMyFront())
            {
                InputJump();
            }
        }
    }

    /// <summary>
    /// Presses down through the platform only if a goal exists, the owner stands on a platform, and
    /// the goal is more than 1 unit lower.
    /// </summary>
    private void CheckDropOnPlatform(Vector3 target)
    {
        if (IsExistFollowTarget() && IsStayPlatform() && IsTargetDownStairs(target))
        {
            InputPlatformThrough(); //타겟이 내 높이보다 어느정도 낮을때 플랫폼을 지나간다.
        }
    }

    private void CheckJumpStatus(Vector2 target)
    {
        if (IsTargetUpStairs(target))
        {
            ProcessJump(() => { return IsNeedCrossJump(target); });
        }
        MoveWhileJumping();
    }

    /// <summary>
    /// The goal counts as up the stairs only if it is at least 1 unit higher and ground geometry
    /// lies on the straight line to it. A goal 2 units up with open air between returns false.
    /// </summary>
    private bool IsTargetUpStairs(Vector2 target)
    {
        float heightLimit = 1f;
        bool isHeightOverLimit = (heightLimit <= target.y - _Owner._Position.y);

        bool isObjectOnLine = false;
        if (isHeightOverLimit)
        {
            isObjectOnLine = null != (Physics2D.Linecast(_Owner._Position, target, GameUtils.GetGroundLayerMask()).collider);
        }
        return (false == isHeightOverLimit) ? false : isObjectOnLine;
    }

    /// <summary>
    /// Never true when the goal is the follow goal itself, only for an intermediate point such as a
    /// waypoint.
    /// </summary>
    private bool IsNeedCrossJump(Vector3 targetPos)
    {
        if (targetPos == GetFollowTargetPosition())
        {
            return false;
        }
        // A cross jump is needed when the angle falls within -140 to -100, -75 to -25, or 120 to
        // 160 degrees.
        float angle = BLUtils.CalculateAngleBetweenTwoVector(_Owner._Position, targetPos);
        return (-45 <= angle && angle <= -25) ||
                (120 <= angle && angle <= 160) ||
                (-75 <= angle && angle <= -25) ||
                (-140 <= angle && angle <= -100);
    }

    /// <summary>
    /// Runs only when grounded and in target mode. A target that is not on a platform clears the
    /// waypoint. An on-screen target that is too high to jump to gets the nearest platform as the
    /// waypoint.
    /// </summary>
    private void SetupWayPoint(Actor target)
    {
        if (false == _Owner.IsGround() || _usePositionMove)
        {
            return;
        }
        if (false == target.IsOnPlatformCollider())
        {
            _wayPoint = null;
            return;
        }
        if (EnemyInScreen(target) && (false == CanJumpToGo(target)))
        {
            _wayPoint = GetWayPoint();
        }
    }

    /// <summary>
    /// Only a grounded, non-jumping owner jumps. A block in front or a needed cross jump triggers a
    /// jump that keeps pushing forward. A platform overhead triggers a plain jump with no forward
    /// push.
    /// </summary>
    private void ProcessJump(Func<bool> needCrossJump)
    {
        if (JumpAble())
        {
            _checkCrossJump = false;
            if (IsExistGroundWallMyFront() || needCrossJump())
            {
                SetupCrossJump();
            }
            else if (IsExistPlatformOnMyOverHead())
            {
                InputJump();
            }
        }
    }

    private bool IsExistGroundWallMyFront()
    {
        return _Owner.IsBeingBlock();
    }

    private void MoveWhileJumping()
    {
        if (Jumping() && _checkCrossJump)
        {
            InputMove(_Owner._IsTowardRight ? eUnitDir.right : eUnitDir.left);
        }
    }

    private void SetupCrossJump()
    {
        _checkCrossJump = true;
        InputJump();
    }

    private void InputMove(eUnitDir dir)
    {
        switch (dir)
        {
            case eUnitDir.left:
                InputLeft();
                break;
            case eUnitDir.right:
                InputRight();
                break;
            default:
                InputNoDirection();
                break;
        }
    }

    /// <summary>
    /// In position mode a goal always exists; otherwise a goal exists only when _toFollowTarget is
    /// set.
    /// </summary>
    private bool IsExistFollowTarget()
    {
        return (_usePositionMove || (null != _toFollowTarget));
    }

    private bool IsStayPlatform()
    {
        return _Owner.IsOnPlatformCollider();
    }

    private bool IsWallOn(eLayerType layerType = eLayerType.BGGroundCol)
    {
        return _Owner.IsWallOn(true, layerType);
    }

    private bool IsExistPlatformOnMyOverHead() { return _Owner.IsPlatformColliderOnMyHead(); }

    /// <summary>
    /// Jumping means the current state is a UnitStateJump, and JumpAble additionally needs ground
    /// contact.
    /// </summary>
    private bool Jumping()
    {
        return _Owner.GetCurrentState() is UnitStateJump;
    }

    private bool JumpAble()
    {
        return (_Owner.IsGround() && (false == Jumping()));
    }

    /// <summary>
    /// True when the goal is more than 1 unit below. For an owner at y 3, a goal at y 1.5 counts
    /// and a goal at y 2 does not.
    /// </summary>
    private bool IsTargetDownStairs(Vector3 target)
    {
        return _Owner._Position.y > target.y + 1f;
    }

    /// <summary>
    /// Clears the waypoint once the owner's platform ground object is the waypoint's own
    /// GameObject.
    /// </summary>
    private void CheckArriveOnWayPoint()
    {
        if (null == _wayPoint)
        {
            return;
        }
        var platformGround = _Owner.GetPlatformGroundCollider();
        if (_wayPoint.gameObject == platformGround)
        {
            _wayPoint = null;
        }
    }

    //waypoint 계산
    private Transform GetWayPoint()
    {
        // Searches a box 12.8 units wide and one jump height tall, centred on the owner, for
        // platform colliders.
        Transform nearWayPoint = null;
        Vector2 boxPos = new Vector2(_Owner._Transform.position.x, _Owner._Transform.position.y);
        Vector2 boxSize = new Vector2(12.8f, ConstValues.Game.Physics._jumpHeight);

        int layerMask = LayerMask.GetMask(new string[] { eLayerType.BGPlatformCol.ToString() });
        RaycastHit2D[] hitInfo = _rayhit;
        // A zero direction with a distance of 0 makes the cast an overlap test. Hits beyond the
        // 10-entry buffer are dropped.
        int hitcount = Physics2D.BoxCastNonAlloc(boxPos, boxSize, 0, Vector2.zero, hitInfo, 0, layerMask);
        if (0 >= hitcount)
        {
            return null;
        }

        nearWayPoint = hitInfo[0].transform;  // 발판 체크

        // Starts from hit 0 and takes the first later hit whose x is closer to the owner, then
        // stops, so the result can differ from the overall closest.
        for (int i = 0; i < hitcount; i++)
        {
            if (Mathf.Abs(_Owner._Position.x - nearWayPoint.position.x) > Mathf.Abs(_Owner._Position.x - hitInfo[i].transform.position.x))
            {
                nearWayPoint = hitInfo[i].transform;
                break;
            }
        }
        return nearWayPoint;
    }

    /// <summary>
    /// A target with no recorded last platform is treated as unreachable by jumping.
    /// </summary>
    private bool CanJumpToGo(Actor target)
    {
        if (null == target.GetLastPlatform())
        {
            return false;
        }
        // A target that stands on a platform at most 3.6 units above the owner counts as reachable
        // by jumping.
        float jumpHalf = 3.6f;
        return jumpHalf >= target._Position.y - _Owner._Position.y;
    }

    /// <summary>
    /// Table values are percentages. An HP_Value_MOBA of 30 gives a low-HP rate of 0.3.
    /// </summary>
    public void InitMobaData()
    {
        Hero_PVP_Arrive_Table pvpData = InitTableData();
        _hpLowRate = pvpData.HP_Value_MOBA * 0.01f;
    }

    public void InitDominationData()
    {
        Hero_PVP_Arrive_Table pvpData = InitTableData();
        _hpLowRate = pvpData.HP_Value_Domination1 * 0.01f;
        _hpMiddleRate = pvpData.HP_Value_Domination2 * 0.01f;
    }

    /// <summary>
    /// Also sets the PVP attack box. Each range becomes the length of its x and y pair, so x 3 with
    /// y 4 gives a radius of 5.
    /// </summary>
    private Hero_PVP_Arrive_Table InitTableData()
    {
        _attackRange = new Vector2(GameData.GetBalanceTableValueByFloat(Balance.Multi_Attack_Target_Width), GameData.GetBalanceTableValueByFloat(Balance.Multi_Attack_Target_Height));
        Hero_PVP_Arrive_Table pvpData = GameData.GetTable<HeroPVPArrive>().GetData(_Owner._UnitName);

        _enemyRange = new Vector2(pvpData.Arrive_Enemy_x, pvpData.Arrive_Enemy_y).magnitude;
        _healRange = new Vector2(pvpData.Arrive_Heal_x, pvpData.Arrive_Heal_y).magnitude;
        _captureRange = new Vector2(pvpData.Arrive_capture_x, pvpData.Arrive_capture_y).magnitude;
        return pvpData;
    }

    /// <summary>
    /// NC_SetRange, NC_SetTowerType and NC_SetGuardianType select the enemy radius. The healer and
    /// tower setters select their own radii.
    /// </summary>
    public void NC_SetRange()
    {
        _range = _enemyRange;
    }

    /// <summary>
    /// Uses the healer found by the last successful NC_HasAllyHealer, which is null if none was
    /// found.
    /// </summary>
    public void NC_SetTargetHealer()
    {
        _range = _healRange;
        _target = _myHealer;
    }

    public void NC_FindByUnitType(bool isEnemy)
    {
        _target = FindTargetByUnitType(isEnemy);
    }

    public bool NC_CheckTargetAlive()
    {
        return (null != _target && _target.IsAlive());
    }

    private Unit FindTargetByUnitType(bool isEnemy)
    {
        eTeamType team = isEnemy ? _Owner.GetReverseTeamType() : _Owner._UnitTeamType;
        // Finds units of the chosen team inside _TargetRange whose type is in _unitTypes, then
        // takes the nearest. With _unitTypes empty, nothing matches and the target becomes null.
        List<Unit> units = GameUtils.SearchTargets(_Owner, _TargetRange, team, unit =>
         {
             return _unitTypes.Exists(type => { return type == unit._UnitType; });
         });
        return GameUtils.SearchTargetNear(_Owner, units);
    }

    public bool NC_CheckEnemyInFieldForPVP()
    {
        return IsEnemiesInField(_attackRange);
    }

    /// <summary>
    /// Strictly above the threshold passes. At the default rate of 0.3, an HP of 30 out of 100
    /// fails.
    /// </summary>
    public bool NC_CheckHP()
    {
        return _hpLowRate < GetHPRate();
    }

    public bool NC_CheckHalfHP()
    {
        return _hpMiddleRate < GetHPRate();
    }

    /// <summary>
    /// Both values are converted to float before dividing, so the result is a fraction of max HP
    /// rather than an integer.
    /// </summary>
    private float GetHPRate()
    {
        float hp = _Owner._HPCurrent;
        float hpMax = _Owner._HPMax;
        return hp / hpMax;
    }
    //테이블에 있는 값에 따라 체크하고 타입저장하고 행동
    public void NC_SetTowerType()
    {
        // Restricts NC_FindByUnitType to the two turret types and uses the enemy radius.
        _range = _enemyRange;
        _unitTypes.Clear();
        _unitTypes.Add(eUnitType.bottomturret);
        _unitTypes.Add(eUnitType.topturret);
    }

    public void NC_SetGuardianType()
    {
        _range = _enemyRange;
        _unitTypes.Clear();
        _unitTypes.Add(eUnitType.guardian);
    }

    public bool NC_CheckProredteGurdian()
    {
        return false;
    }

    public bool NC_CheckTower(bool isEnemy)
    {
        eTeamType team = isEnemy ? _Owner.GetReverseTeamType() : _Owner._UnitTeamType;
        return CheckTower(team);
    }

    /// <summary>
    /// True when a living top or bottom turret of the given team is in _mainUnits. Guardians are
    /// stored there but never counted here.
    /// </summary>
    private bool CheckTower(eTeamType team)
    {
        return _mainUnits.Exists(unit => { return (team == unit._UnitTeamType && !unit.IsDead()) ? (unit._UnitType == eUnitType.bottomturret || unit._UnitType == eUnitType.topturret) : false; });
    }

    /// <summary>
    /// Rebuilds the list from every loaded Guardian and DefenceTower. Scanning the whole scene
    /// costs time, so call this at setup rather than every frame.
    /// </summary>
    public void SetMainUnits()
    {
        _mainUnits.Clear();
        var guardians = FindObjectsOfType<Guardian>();
        foreach (var guardian in guardians)
        {
            _mainUnits.Add(guardian);
        }
        var turrets = FindObjectsOfType<DefenceTower>();
        foreach (var turret in turrets)
        {
            _mainUnits.Add(turret);
        }
    }

    /// <summary>
    /// Keeps only PVP Tower objects that also carry a FieldObject.Tower component on the same
    /// GameObject.
    /// </summary>
    public void SetTowers()
    {
        _towers.Clear();
        var tempTowers = FindObjectsOfType<Tower>();
        foreach (var tower in tempTowers)
        {
            if (null == tower.GetComponent<FieldObject.Tower>())
                continue;
            _towers.Add(tower);
        }
    }

    /// <summary>
    /// With no target, this reports in range, so callers proceed without a distance check.
    /// </summary>
    public bool NC_IsInRange()
    {
        if (null == _target)
        {
            return true;
        }
        return _range >= Vector2.Distance(_Owner._Position, _target._Position);
    }

    /// <summary>
    /// Picks the nearest UnitPlayer ally, other than the owner, that has a heal skill and is within
    /// 1000 units. On equal distance the later one wins because the test uses &gt;=.
    /// </summary>
    public bool NC_HasAllyHealer()
    {
        List<Unit> allies = Unit._UnitManager.FindUnits(_Owner._UnitTeamType);
        List<Unit> healers = allies.FindAll(unit =>
        {
            UnitPlayer player = unit as UnitPlayer;
            return (null != player && player != _Owner && player.HasHealSkill());
        });
        if (0 == healers.Count)
        {
            return false;
        }
        // Cleared only after at least one healer exists. When no healer is found, the early return
        // leaves the previous healer stored.
        _myHealer = null;
        float minLength = 1000;
        foreach (Unit unit in healers)
        {
            float length = Vector2.Distance(_Owner._Position, unit._Position);
            if (minLength >= length)
            {
                minLength = length;
                _myHealer = unit;
            }
        }
        return null != _myHealer;
    }

    /// <summary>
    /// False until a target tower has been found. True when that tower's team colour matches the
    /// owner's.
    /// </summary>
    public bool NC_IsSameTowerColor()
    {
        return null != _targetTower && _Owner._UnitTeamColor == _targetTower._Team;
    }

    /// <summary>
    /// True when any tracked tower is held by a team that is neither None nor the owner's colour.
    /// </summary>
    public bool NC_IsBeingEnemyTower()
    {
        return _towers.Exists(t =>
        {
            return (Share.Standard.NGame.NLogic.NGroup.E_Team.Enum.None != t._Team && t._Team != _Owner._UnitTeamColor);
        });
    }

    /// <summary>
    /// Keeps the current target and range when no tower has been found. Otherwise it aims at the
    /// tower's actor with the capture radius.
    /// </summary>
    public void NC_SetTargetTower()
    {
        if (null == _targetTower)
        {
            return;
        }
        _range = _captureRange;
        _target = _targetTower._TowerActor;
    }

    /// <summary>
    /// NC_FindEnemyTower searches towers held by another colour, and NC_FindNoneTower searches
    /// unowned towers. Both store the nearest one in _targetTower.
    /// </summary>
    public void NC_FindEnemyTower()
    {
        FindTower(_towers.FindAll(t =>
        {
            return (Share.Standard.NGame.NLogic.NGroup.E_Team.Enum.None != t._Team && t._Team != _Owner._UnitTeamColor);
        }));
    }

    public void NC_FindNoneTower()
    {
        FindTower(_towers.FindAll(t =>
        {
            return Share.Standard.NGame.NLogic.NGroup.E_Team.Enum.None == t._Team;
        }));
    }

    /// <summary>
    /// Resets the choice first, then keeps the nearest tower within 1000 units. If every candidate
    /// is farther, _targetTower ends null.
    /// </summary>
    private void FindTower(List<Tower> towers)
    {
        _targetTower = null;
        float maxLength = 1000;
        foreach (Tower tower in towers)
        {
            float length = Vector2.Distance(_Owner._Position, tower._Position);
            if (maxLength >= length)
            {
                maxLength = length;
                _targetTower = tower;
            }
        }
    }
}
