/*
 * Translates on-screen button and virtual joystick input into InputManager actions for the
 * player's unit in battle. Button callbacks pass through CheckBlockControllor, which drops the
 * input while InputManager reports a lock. Movement remembers the current direction, so changing
 * direction starts a new move while repeating the same direction only moves. The joystick subclass
 * finds the touch that hits a collider tagged controllKey, moves and clamps the stick graphic, and
 * each frame steers left or right by comparing the touch x with the stick center. Update must be
 * called every frame so the subclass check runs before InputManager.UpdateMove.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class BattleKeyControlBase
{
    //키 세팅 타입에 따른 분류 enum//

    public enum eControllerType
    {
        button = 0,
        joyStick
    }

    private enum eJumpType
    {
        none = 0,

        stand_jump,
        right_cross_jump,
        left_cross_jump,
        stand_down,
    }

    //키 입력이 유지되는 것을 체크//
    private bool _normalAttackPressing = false;
    private bool _inDownArea = false;
    private bool _inUpArea = false;

    public bool InDownArea { get { return _inDownArea; } set { _inDownArea = value; } }
    public bool InUpArea { get { return _inUpArea; } set { _inUpArea = value; } }

    /// <summary>
    /// eUnitDir.max means no direction is held, so the next left or right press counts as a new
    /// direction and goes through MoveWithStart.
    /// </summary>
    private eUnitDir _currentMoveDir = eUnitDir.max;
    virtual public void Set(Unit player, GameObject joyStick) { }
    public void Update(float dt)
    {
        // The subclass hook runs first, so a direction chosen by the joystick this frame is sent
        // before InputManager.UpdateMove is called.
        UpdateKeyController();
        //Joystick에서 추가 UPDATE//
        //현재는 joystick형태인 경우만 포함//
        SingletonMono<InputManager>.Instance.UpdateMove();
    }

    virtual public void UpdateKeyController() { }

    //기본 공격 유지시 호출. Unit에서 이벤트를 구독중//
    public void WhenNormalAttackPressAttack()
    {
        // Set by BtnAttack and cleared by BtnAttack_Release; while it stays true, each call sends
        // another Attack action, which is how holding the button keeps attacking.
        if (_normalAttackPressing)
            SingletonMono<InputManager>.Instance.Action(InputManager.ACTION.Attack);
    }

    /// <summary>
    /// Maps each of the three skill slots to its press action; any other slot makes the indexer
    /// throw KeyNotFoundException in GetSkillUIButtonAction and BtnSkillPress.
    /// </summary>
    readonly Dictionary<eSkillSlot, InputManager.ACTION> _slotInputPressTable = new Dictionary<eSkillSlot, InputManager.ACTION>(new EnumComparer.SkillSlotComparer())
    {
            {eSkillSlot.slot01, InputManager.ACTION.Skill01},
            {eSkillSlot.slot02, InputManager.ACTION.Skill02},
            {eSkillSlot.slot03, InputManager.ACTION.Skill03},
    };
    /// <summary>
    /// Release counterpart of the press table, used when isPress is false and by BtnSkillRelease.
    /// </summary>
    readonly Dictionary<eSkillSlot, InputManager.ACTION> _slotInputReleaseTable = new Dictionary<eSkillSlot, InputManager.ACTION>(new EnumComparer.SkillSlotComparer())
    {
            {eSkillSlot.slot01, InputManager.ACTION.ReleaseSkill01},
            {eSkillSlot.slot02, InputManager.ACTION.ReleaseSkill02},
            {eSkillSlot.slot03, InputManager.ACTION.ReleaseSkill03},
    };

    public InputManager.ACTION GetSkillUIButtonAction(eSkillSlot slot, bool isPress)
    {
        // For example slot02 with isPress false returns ReleaseSkill02.
        return !isPress ? _slotInputReleaseTable[slot] : _slotInputPressTable[slot];
    }

    /// <summary>
    /// Both branches run inside the lock check, so while input is locked neither InputManager nor
    /// _currentMoveDir changes. Example: with the direction at max, BtnRight calls
    /// MoveWithStart(right) and stores right; a second BtnRight then only calls Move(right).
    /// </summary>
    void MoveControllor(eUnitDir dir)
    {
        //바라보고 있는 방향이 아닌 다른 방향으로 이동때//
        if (dir != _currentMoveDir)
        {
            CheckBlockControllor(() => { _currentMoveDir = dir; MoveWithStart(dir); });
            return;
        }
        // 기존 방향으로 이동키가 입력되면 호출되는 함수//
        CheckBlockControllor(() => { Move(dir); });
    }

    /// <summary>
    /// On a direction change the order is: set the direction, start the move, then move.
    /// </summary>
    void MoveWithStart(eUnitDir dir)
    {
        SingletonMono<InputManager>.Instance.SetDirection(dir);
        SingletonMono<InputManager>.Instance.MoveStart(dir);
        SingletonMono<InputManager>.Instance.Move(dir);
    }

    void Move(eUnitDir dir)
    {
        SingletonMono<InputManager>.Instance.SetDirection(dir);
        SingletonMono<InputManager>.Instance.Move(dir);
    }

    /// <summary>
    /// This is not gated by the lock check, so a release clears the InputManager direction and move
    /// and resets _currentMoveDir to max even while locked, making the next press a fresh start.
    /// </summary>
    void ReleaseDiection()
    {
        SingletonMono<InputManager>.Instance.ReleaseDirection();
        SingletonMono<InputManager>.Instance.ReleaseMove();
        _currentMoveDir = eUnitDir.max;
    }
    //버튼으로 제어되는 모든 버튼에 대한 콜백 함수 정의중//

    public virtual void BtnJump()
    {
        CheckBlockControllor(() =>
        {
            SingletonMono<InputManager>.Instance.Action(InputManager.ACTION.Jump);
        });
    }

    public virtual void BtnJump_Release()
    {
        CheckBlockControllor(() => { SingletonMono<InputManager>.Instance.Action(InputManager.ACTION.ReleaseJump); });
    }

    public virtual void BtnLeft()
    {
        MoveControllor(eUnitDir.left);
    }

    public virtual void BtnRight()
    {
        MoveControllor(eUnitDir.right);
    }

    public virtual void BtnReleaseDirection()
    {
        ReleaseDiection();
    }

    // 일반 공격, 스킬은 누르기만 하면 공격 되지만 일반 공격의 경우
    // 누른 상태가 유지될 경우 계속 공격을 하도록 State확인 프로세스 필요
    // 기본 공격 키가 눌린 상태를 Update상에서 체크하는 작업 수행
    public virtual void BtnAttack()
    {
        // Only raises the flag; the repeated Attack actions come from WhenNormalAttackPressAttack.
        CheckBlockControllor(() => { _normalAttackPressing = true; });
    }

    public virtual void BtnAttack_Release()
    {
        CheckBlockControllor(() => { _normalAttackPressing = false; });
    }

    /// <summary>
    /// Empty hooks here; the joystick subclass overrides them to track the stick areas and move the
    /// stick graphic.
    /// </summary>
    public virtual void BtnStickUp() { }
    public virtual void BtnStickUpRelease() { }
    public virtual void BtnStickDown() { }
    public virtual void BtnStickDownRelease() { }
    public virtual void UpdateJoyStick() { }
    public void BtnPlatformDown()
    {
        CheckBlockControllor(() => { SingletonMono<InputManager>.Instance.Action(InputManager.ACTION.GoDown); });
    }

    public void BtnJumpSkill()
    {
        CheckBlockControllor(() => { SingletonMono<InputManager>.Instance.Action(InputManager.ACTION.JumpSkill); });
    }

    public void BtnMultiDown()
    {
        CheckBlockControllor(() => { SingletonMono<InputManager>.Instance.Action(InputManager.ACTION.MultiDown); });
    }

    private enum eSkillBtnType
    {
        skill01 = 0,
        skill02,
        skill03,
    }

    /// <summary>
    /// Maps press actions back to zero-based slot indices 0 to 2 for TransActionToSlotNum.
    /// </summary>
    readonly Dictionary<InputManager.ACTION, int> _actionTable = new Dictionary<InputManager.ACTION, int>(new EnumComparer.ACTIONComparer())
    {
        { InputManager.ACTION.Skill01,  (int)eSkillBtnType.skill01},
        { InputManager.ACTION.Skill02,  (int)eSkillBtnType.skill02},
        { InputManager.ACTION.Skill03,  (int)eSkillBtnType.skill03},
    };


    /// <summary>
    /// Press and release both go through ActionWithPause with the action mapped for the slot.
    /// </summary>
    public void BtnSkillPress(eSkillSlot slot, Action<InputManager.ACTION> checkSkillStatus)
    {
        ActionWithPause(_slotInputPressTable[slot], checkSkillStatus);
    }

    public void BtnSkillRelease(eSkillSlot slot, Action<InputManager.ACTION> checkSkillStatus)
    {
        ActionWithPause(_slotInputReleaseTable[slot], checkSkillStatus);
    }

    /// <summary>
    /// Returns the zero-based index for Skill01 to Skill03, e.g. Skill02 gives 1, and -1 for any
    /// other action, release actions included.
    /// </summary>
    public int TransActionToSlotNum(InputManager.ACTION act)
    {
        int slotIdx = 0;
        if (!_actionTable.TryGetValue(act, out slotIdx))
            return -1;

        return slotIdx;
    }

    /// <summary>
    /// Runs func only when InputManager is not locked; input that arrives during a lock is dropped,
    /// not queued.
    /// </summary>
    public void CheckBlockControllor(Action func)
    {
        if (SingletonMono<InputManager>.Instance.IsLock())
            return;

        func();
    }

    /// <summary>
    /// The callback receives the action before InputManager does, and both are skipped while
    /// locked.
    /// </summary>
    void ActionWithPause(InputManager.ACTION act, Action<InputManager.ACTION> checkSkillStatus)
    {
        CheckBlockControllor(() =>
        {
            checkSkillStatus(act);
            SingletonMono<InputManager>.Instance.Action(act);
        });
    }
}

/// <summary>
/// Adds nothing to the base, so the button layout uses the base handlers unchanged.
/// </summary>
public class BattleKeyControlButtonType : BattleKeyControlBase//  control conception //
{

}

/// <summary>
/// In the joystick layout, jump or attack pressed while in the down area turns into platform down
/// or jump skill, and holding the up area makes each frame steer left or right from the touch
/// position.
/// </summary>
public class BattleKeyControlJoystickType : BattleKeyControlBase
{
    /// <summary>
    /// These fields belong to this subclass and are set by the BtnStick handlers; the base
    /// InDownArea and InUpArea properties read the base fields, not these.
    /// </summary>
    bool _inDownArea = false;
    bool _inUpArea = false;

    UIModelJoyStick _joyStickUI;
    Unit _player;
    Vector3 _joyStickCenter = Vector3.zero;

    string _checkColliderTag = "controllKey";
    UIBattleInfo _uiInfo;

    /// <summary>
    /// The defaults report no touch and a zero position until Set replaces them, so UpdateJoyStick
    /// and CheckLeftRightMove do nothing before Set.
    /// </summary>
    Func<int> _contorlPanleInTouchOrMouse = () => { return -1; };
    Func<int, Vector2> _getTouchOrMousePosition = (touchIdx) => { return Vector2.zero; };
    public override void Set(Unit player, GameObject joyStick)
    {
        _player = player;
        _joyStickUI = joyStick.GetComponent<UIModelJoyStick>();
        // The separate platform-down key is hidden because here platform down is reached by
        // pressing jump in the down area.
        _joyStickUI._platFormDownKey.SetActive(false);
        _uiInfo = BattleManager.GetUIBattleInfo();
        _contorlPanleInTouchOrMouse = IsControllAreaTouch;
        _getTouchOrMousePosition = GetTouchPosition;
    }

    public override void BtnJump()
    {
        // In the down area jump becomes platform down, and BtnJump_Release ignores the release so
        // no ReleaseJump follows.
        if (_inDownArea)
        {
            BtnPlatformDown();
            return;
        }

        if (_inUpArea)
        {
            // In the up area the held direction is released before jumping.
            base.BtnReleaseDirection();
        }

        base.BtnJump();
    }

    public override void BtnAttack()
    {
        if (_inDownArea)
        {
            BtnJumpSkill();
            return;
        }

        base.BtnAttack();
    }

    public override void BtnLeft()
    {
        base.BtnLeft();
        // After the base move, the stick graphic follows the current control touch.
        UpdateJoyStick();
    }

    public override void BtnRight()
    {
        base.BtnRight();
        UpdateJoyStick();
    }

    public override void BtnJump_Release()
    {
        if (_inDownArea == true)
            return;

        base.BtnJump_Release();
    }

    public override void BtnStickDown()
    {
        _inDownArea = true;
        UpdateJoyStick();
    }

    public override void BtnStickDownRelease()
    {
        _inDownArea = false;
        // Leaving the down area snaps the stick graphic back to its center.
        InitJoyStickCenter();
    }

    public override void BtnStickUp()
    {
        _inUpArea = true;
        UpdateJoyStick();
    }

    public override void UpdateKeyController()
    {
        // Only while the up area is held does each frame choose a direction.
        if (_inUpArea)
            CheckLeftRightMove();
    }

    void CheckLeftRightMove()
    {
        int touchIdx = _contorlPanleInTouchOrMouse();
        if (touchIdx == -1)
            return;

        if (_player.IsJumpState()) // 점프시는 판단 하지 않음(방향 고정)//
            return;

        Vector2 pos = _getTouchOrMousePosition(touchIdx);
        // A touch left of the stick center means left, otherwise right, so a touch exactly on the
        // center counts as right.
        if (_joyStickUI._stickCenter.position.x > pos.x)
            BtnLeft();
        else
            BtnRight();
    }

    public override void BtnStickUpRelease()
    {
        _inUpArea = false;
        // Goes through the overridden BtnReleaseDirection, which also recenters the stick.
        BtnReleaseDirection();
    }

    public override void BtnReleaseDirection()
    {
        base.BtnReleaseDirection();
        InitJoyStickCenter();
    }

    void InitJoyStickCenter()
    {
        _joyStickUI._stickObject.localPosition = _joyStickCenter;
    }

    public override void UpdateJoyStick()
    {
        int touchIdx = _contorlPanleInTouchOrMouse();
        if (touchIdx == -1)
            return;

        UpdateJoyStickPosition(touchIdx);
        // The stick is first placed at the touch, then pulled back inside its range.
        LimitJoyStickMoveArea();
    }

    void UpdateJoyStickPosition(int touchIdx)
    {
        if (null == _uiInfo)
        {
            return;
        }

        _joyStickUI._stickObject.position = _getTouchOrMousePosition(touchIdx);
    }

    void LimitJoyStickMoveArea()
    {
        // The x of _stickMaxRange's local position is the clamp radius, measured from the local
        // origin.
        float radius = _joyStickUI._stickMaxRange.localPosition.x;
        float distanceFromCenter = Mathf.Abs(Vector3.Distance(Vector3.zero, _joyStickUI._stickObject.localPosition));
        float angleFromCenter = Mathf.DeltaAngle(Mathf.Atan2(0, 0) * Mathf.Rad2Deg, Mathf.Atan2(_joyStickUI._stickObject.localPosition.y, _joyStickUI._stickObject.localPosition.x) * Mathf.Rad2Deg);

        // 1. 조이스틱 컨트롤 영역 밖으로 나갔을때 제한을 둡니다//
        if (distanceFromCenter > radius)
        {
            // The stick is pulled back onto the circle along its own angle: radius 100 and local
            // position (0, 150) give an angle of 90 and a new position of about (0, 100).
            double x = radius * System.Math.Cos(angleFromCenter * Mathf.Deg2Rad);
            double y = radius * System.Math.Sin(angleFromCenter * Mathf.Deg2Rad);

            _joyStickUI._stickObject.localPosition = new Vector3((float)x, (float)y, _joyStickUI._stickObject.localPosition.z);
            return;
        }
    }

    /// <summary>
    /// A zero-length cast at the mouse's world point returns every 2D collider found there within
    /// 100 units.
    /// </summary>
    public static RaycastHit2D[] GetMousePositionRaycast2DAll(Camera cam)
    {
        float maxRange = 100f;
        Vector2 mousePos = cam.ScreenToWorldPoint(Input.mousePosition);
        RaycastHit2D[] mousePointArray = Physics2D.RaycastAll(mousePos, Vector2.zero, maxRange);

        return mousePointArray;
    }

    //마우스 클릭으로 테스트 시//
    int IsControllAreaMouse()
    {
        // 마우스 클릭 위치를 레이로 전환해서 colider2D가 붙은 부분을 hitting하는 것을 체크//
        RaycastHit2D[] rayHitted = _uiInfo == null ? null : GetMousePositionRaycast2DAll(_uiInfo.joystickCamera);
        // Returns -1 when there is no UI info or nothing is hit.
        if (rayHitted == null || rayHitted.Length == 0)
            return -1;

        int touchIdx = -1;
        //히팅한 데이터에 colligerTag가 controllKey가 있는 경우 위치 변경 적용//
        for (int i = 0; i < rayHitted.Length; i++)
        {
            if (rayHitted[i].collider.tag.Equals(_checkColliderTag))
            {
                touchIdx = 1;
                break;
            }
        }

        return touchIdx;
    }

    // 터치를 통해 조이스틱 사용시//
    int IsControllAreaTouch()
    {
        //레이 까서 controllParnel위를 찍은게 있는지 확인//
        UIBattleInfo bInfo = BattleManager.GetUIBattleInfo();
        // Scans touches in index order and returns the first whose world point hits a collider
        // tagged controllKey, or -1 if none does; the inner break only leaves the hit loop, so the
        // check after it ends the touch loop.
        if (bInfo == null)
            return -1;

        float maxGroundCheckRayDist = 100f;
        int touchIdx = -1;

        // 모든 터치에 대한 레이 피킹으로 판단 조건 확인 //
        for (int i = 0; i < Input.touchCount; i++)
        {
            Vector2 pos = _getTouchOrMousePosition(i);
            RaycastHit2D[] rayHitted = Physics2D.RaycastAll(pos, Vector2.zero, maxGroundCheckRayDist);
            if (rayHitted == null || rayHitted.Length == 0)
                continue;

            for (int j = 0; j < rayHitted.Length; j++)
            {
                if (rayHitted[j].collider.tag.Equals(_checkColliderTag))
                {
                    touchIdx = i;
                    break;
                }
            }//for : Raycast ray hitted check//

            if (touchIdx != -1)
                break;
        }// for : Every touch check. //

        return touchIdx;
    }

    Vector2 GetTouchPosition(int touchIdx)
    {
        // Converts the touch's screen position to world space with the joystick camera; touchIdx
        // must be below Input.touchCount.
        return _uiInfo.joystickCamera.ScreenToWorldPoint(Input.GetTouch(touchIdx).position);
    }

    Vector2 GetMousePosition(int touchIdx)
    {
        // Ignores touchIdx and reads the mouse, keeping the same signature as GetTouchPosition so
        // it fits _getTouchOrMousePosition.
        return _uiInfo.joystickCamera.ScreenToWorldPoint(Input.mousePosition);
    }
}
