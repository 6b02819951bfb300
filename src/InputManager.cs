/*
 * Turns gamepad input into character commands for a battle scene and offers the same commands to
 * other callers. A responder object is bound into a table that maps each ACTION value to one of
 * its handler methods. Move and Action look up that table and invoke the entry. Each frame, Update
 * reads the pad only when input is unlocked, a pad is flagged as connected, no scenario dialogue
 * is set and the battle scene has a battle control UI; the press pass runs before the release
 * pass. Direction state (_UnitDir, _PressedDirBtn) is shared by the pad code, SetupLock and
 * UpdateMove.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class InputManager : SingletonMono<InputManager>
{
	/// <summary>
	/// Set by Lock and SetupLock. Within this class only GamePadInput and IsLock read it, so Move,
	/// Action and UpdateMove still reach the responder while locked.
	/// </summary>
	private bool _lockInput;

	private bool _pressedBtn;

	/// <summary>
	/// Written only by CheckForControllers, and only when the joystick list changes between empty
	/// and non-empty; GamePadInput ignores the pad while this is false.
	/// </summary>
	private bool _connectedGamePad;

	private bool _pressedMenuKey;

	private Coroutine _checkGamePad;

	/// <summary>
	/// Together with _UnitDir this is the held-direction state: SetDirection sets both,
	/// ReleaseDirection clears both, and UpdateMove and CurrentPressingDirection read them.
	/// </summary>
	public bool _PressedDirBtn
	{
		get
		{
			return _pressedBtn;
		}
		set
		{
			_pressedBtn = value;
		}
	}

	public eUnitDir _UnitDir
	{
		get
		{
			return _unitDir;
		}
		set
		{
			_unitDir = value;
		}
	}

	public UnitInputHandler _InputResponder
	{
		get
		{
			return _responder;
		}
		private set
		{
			_responder = value;
		}
	}

	public bool _IsLockEditorInput { get; set; }

	/// <summary>
	/// A single instance is reused by every iteration of the controller poll instead of a new one
	/// being created each second.
	/// </summary>
	private WaitForSeconds checkControllerWaitTime = new WaitForSeconds(1f);

	private string _joystickName = "None";

	public enum ACTION
	{
		LeftStart,
		RightStart,
		Left,
		Right,
		Stop,
		Attack,
		Skill01,
		Skill02,
		Skill03,
		Jump,
		GoDown,
		ReleaseSkill01,
		ReleaseSkill02,
		ReleaseSkill03,
		ReleaseJump,
		JumpSkill,
		MultiDown,
		BeforeHero,
		NextHero,
		AutoCombat,
		Command,
		Menu
	}

	public delegate void UnitInputEvent();

	/// <summary>
	/// _isLeftPad, _isRightPad, _isLeft, _isRight and _isJump are latched: the press pass sets them
	/// only while they are false, and GamePadPressUp clears them. While one stays set, its start
	/// command is sent again every frame.
	/// </summary>
	private bool _isLeft;

	private bool _isRight;

	private bool _isUp;

	private bool _isDown;

	private bool _isLeftPad;

	private bool _isRightPad;

	private bool _isJump;

	private bool _isFire;

	private bool _isFireA;

	private bool _isSkill1;

	private bool _isSkill2;

	private bool _isSkill3;

	private bool _isGoDown;

	private bool _isJumpSkill;

	private bool _isMultiDown;

	private bool _isDown_Holding;

	private bool _isAutoCombat;

	private bool _isBeforeHero;

	private bool _isNextHero;

	private eUnitDir _unitDir = eUnitDir.right;

	private bool _isLeftUp;

	private bool _isRightUp;

	private bool _isLeftPadUp;

	private bool _isRightPadUp;

	private bool _isJumpUp;

	private float _rightStick_h;

	private float _rightStick_v;

	private float _leftStick_h;

	private float _leftStick_v;

	private ScenarioDialogue _scenarioDialogue;

	/// <summary>
	/// Starts as the shared dummy handler so the table is never built from a null responder;
	/// SetupResponder also falls back to it.
	/// </summary>
	private UnitInputHandler _responder = _dummy;

	private static UnitInputHandlerDummy _dummy = new UnitInputHandlerDummy();

	/// <summary>
	/// Rebuilt by SetupResponder. Each value is a delegate bound to the responder that was current
	/// at registration, so a new responder takes effect only after re-registration.
	/// </summary>
	private Dictionary<ACTION, UnitInputEvent> _inputRepository = new Dictionary<ACTION, UnitInputEvent>(new EnumComparer.ACTIONComparer());

	/// <summary>
	/// Polls the joystick names once a second, forever. It reacts only to transitions: it records
	/// the first name on connect and resets the name to "None" once the list is empty.
	/// </summary>
	private IEnumerator CheckForControllers()
	{
		while (true)
		{
			string[] controllers = Input.GetJoystickNames();
			if (!_connectedGamePad && controllers.Length > 0)
			{
				_connectedGamePad = true;
				_joystickName = controllers[0];
				Debug.Log("Connected");
			}
			else if (_connectedGamePad && controllers.Length == 0)
			{
				_connectedGamePad = false;
				_joystickName = "None";
				Debug.Log("Disconnected");
			}
			yield return checkControllerWaitTime;
		}
	}

	/// <summary>
	/// The direction is set after locking, so _PressedDirBtn stays true and UpdateMove keeps
	/// sending that direction while pad reading is blocked.
	/// </summary>
	public void SetupLock(eUnitDir dir)
	{
		Lock();
		SetDirection(dir);
	}

	public void SetupUnLock()
	{
		UnLock();
		ReleaseDirection();
	}

	public void CloseInputResponder()
	{
		SetupResponder(_dummy);
	}

	public void SetUp()
	{
		SetupResponder(_dummy);
	}

	/// <summary>
	/// A null target falls back to the dummy. The table is cleared before RegisterAction because
	/// Dictionary.Add throws on a key that is already present. Any running controller-poll
	/// coroutine is then stopped.
	/// </summary>
	public void SetupResponder(UnitInputHandler target)
	{
		_InputResponder = target;
		if (_InputResponder == null)
		{
			_InputResponder = _dummy;
		}
		_IsLockEditorInput = false;
		_pressedMenuKey = false;
		ClearInputRepository();
		RegisterAction();
		if (_checkGamePad != null)
		{
			StopCoroutine(_checkGamePad);
		}
	}

	/// <summary>
	/// Move and Action do the same lookup and invoke. GetAction returns null for an ACTION with no
	/// entry, and RegisterAction adds every value except Command.
	/// </summary>
	public void Move(ACTION act)
	{
		GetAction(act)();
	}

	public void Action(ACTION act)
	{
		GetAction(act)();
	}

	/// <summary>
	/// Only eUnitDir.right maps to Right; any other value, including none, maps to Left.
	/// </summary>
	public void Move(eUnitDir dir)
	{
		Move((dir != eUnitDir.right) ? ACTION.Left : ACTION.Right);
	}

	public void MoveStart(eUnitDir dir)
	{
		Move((dir != eUnitDir.right) ? ACTION.LeftStart : ACTION.RightStart);
	}

	public void ReleaseMove()
	{
		Move(ACTION.Stop);
	}

	private UnitInputEvent GetAction(ACTION act)
	{
		UnitInputEvent value;
		if (!_inputRepository.TryGetValue(act, out value))
		{
			return null;
		}
		return value;
	}

	private void ClearInputRepository()
	{
		_inputRepository.Clear();
	}

	private void RegisterAction()
	{
		UnitInputHandler inputResponder = _InputResponder;
		_inputRepository.Add(ACTION.LeftStart, inputResponder.InputLeftStart);
		_inputRepository.Add(ACTION.RightStart, inputResponder.InputRightStart);
		_inputRepository.Add(ACTION.Left, inputResponder.InputLeft);
		_inputRepository.Add(ACTION.Right, inputResponder.InputRight);
		_inputRepository.Add(ACTION.Stop, inputResponder.InputNoDirection);
		_inputRepository.Add(ACTION.Attack, inputResponder.InputAttackNormal);
		_inputRepository.Add(ACTION.Skill01, inputResponder.InputAttackSkill01);
		_inputRepository.Add(ACTION.Skill02, inputResponder.InputAttackSkill02);
		_inputRepository.Add(ACTION.Skill03, inputResponder.InputAttackSkill03);
		_inputRepository.Add(ACTION.Jump, inputResponder.InputJump);
		_inputRepository.Add(ACTION.GoDown, inputResponder.InputDown);
		_inputRepository.Add(ACTION.JumpSkill, inputResponder.InputJumpSkill);
		_inputRepository.Add(ACTION.MultiDown, inputResponder.InputMultiDown);
		_inputRepository.Add(ACTION.ReleaseSkill01, inputResponder.ReleaseAttackSkill01);
		_inputRepository.Add(ACTION.ReleaseSkill02, inputResponder.ReleaseAttackSkill02);
		_inputRepository.Add(ACTION.ReleaseSkill03, inputResponder.ReleaseAttackSkill03);
		_inputRepository.Add(ACTION.ReleaseJump, inputResponder.ReleaseJump);
		_inputRepository.Add(ACTION.BeforeHero, inputResponder.InputBeforeHero);
		_inputRepository.Add(ACTION.NextHero, inputResponder.InputNextHero);
		_inputRepository.Add(ACTION.AutoCombat, inputResponder.InputAutoCombat);
		_inputRepository.Add(ACTION.Menu, inputResponder.InputMenu);
	}

	private void Update()
	{
		GamePadInput();
	}

	/// <summary>
	/// Each call re-sends the continuous Left or Right command while a direction is held, and does
	/// nothing otherwise.
	/// </summary>
	public void UpdateMove()
	{
		if (_PressedDirBtn)
		{
			Move(_UnitDir);
		}
	}

	public bool IsDown()
	{
		return _isDown_Holding;
	}

	private void GamePadInput()
	{
		// Order matters because of short-circuiting. GamePadPressInScenario reads dialogue
		// buttons, so it runs only when the earlier checks pass, and a set dialogue blocks all
		// battle input.
		if (_InputResponder != null && !_lockInput && _connectedGamePad && !GamePadPressInScenario())
		{
			if (SingletonScene<BattleManager>.Instance._UIBattleControl != null)
			{
				GamePadPressBattleScene();
				GamePadPressUp();
			}
		}
	}

	private void GamePadPressBattleScene()
	{
		_leftStick_h = Input.GetAxis("HorizontalG");
		_leftStick_v = Input.GetAxis("VerticalG");
		if (!_isLeftPad)
		{
			_isLeftPad = Input.GetButtonDown("Dpad_Left_J");
		}
		if (!_isRightPad)
		{
			_isRightPad = Input.GetButtonDown("Dpad_Right_J");
		}
		if (!_isLeft)
		{
			// Horizontal stick values beyond ±0.5 count as left or right, and vertical values
			// beyond ±0.75 count as up or down. For example, h = -0.6 latches _isLeft.
			_isLeft = _leftStick_h < -0.5f;
		}
		if (!_isRight)
		{
			_isRight = _leftStick_h > 0.5f;
		}
		if (!_isJump)
		{
			// Jump comes from R1, D-pad up or the stick pushed above 0.75, and stays latched until
			// GamePadPressUp releases it.
			_isJump = Input.GetButtonDown("R1_J") || Input.GetButtonDown("Dpad_Up_J") || _leftStick_v > 0.75f;
		}
		_isFireA = Input.GetButtonDown("FireA");
		_isDown = (Input.GetButtonDown("Dpad_Down_J") || _leftStick_v < -0.75f);
		_isDown_Holding = (Input.GetButton("Dpad_Down_J") || _leftStick_v < -0.75f);
		// Attack fires on FireA, or on D-pad down pressed in this frame while jump is latched.
		_isFire = (_isFireA || (_isJump && Input.GetButtonDown("Dpad_Down_J")));
		// Go-down needs down held plus either a latched jump or the battle UI reporting a down
		// area; jump-skill needs down held plus this frame's attack. Example: holding down and
		// then pressing R1 sets both _isJump and _isGoDown, so the Jump command is skipped and
		// GoDown is sent instead.
		_isGoDown = (_isDown_Holding && (_isJump || SingletonScene<BattleManager>.Instance._UIBattleControl.InDownArea()));
		_isJumpSkill = (_isDown_Holding && _isFire);
		_isMultiDown = (IsJoystick() ? false : _isDown);
		_isSkill1 = Input.GetButtonDown("FireX");
		_isSkill2 = Input.GetButtonDown("FireY");
		_isSkill3 = Input.GetButtonDown("FireB");
		_isAutoCombat = Input.GetButtonDown("R2_J");
		_isBeforeHero = Input.GetButtonDown("L1_J");
		_isNextHero = Input.GetButtonDown("L2_J");
		// If both sides are set in one frame, right is applied last and its direction wins.
		if (_isLeft || _isLeftPad)
		{
			SetDirection(eUnitDir.left);
			Move(ACTION.LeftStart);
		}
		if (_isRight || _isRightPad)
		{
			SetDirection(eUnitDir.right);
			Move(ACTION.RightStart);
		}
		if (!_isGoDown && _isJump)
		{
			Action(ACTION.Jump);
		}
		if (Input.GetButtonDown("Menu_j"))
		{
			UIManager._Instance.PressMenuBtn();
		}
		if (_isFire)
		{
			Action(ACTION.Attack);
		}
		// The battle UI translates each skill button into an ACTION for its slot. Here true
		// requests the press action; the release pass passes false.
		if (_isSkill1)
		{
			Action(SingletonScene<BattleManager>.Instance._UIBattleControl.GetSkillUIButtonAction(eSkillSlot.slot01, true));
		}
		if (_isSkill2)
		{
			Action(SingletonScene<BattleManager>.Instance._UIBattleControl.GetSkillUIButtonAction(eSkillSlot.slot02, true));
		}
		if (_isSkill3)
		{
			Action(SingletonScene<BattleManager>.Instance._UIBattleControl.GetSkillUIButtonAction(eSkillSlot.slot03, true));
		}
		if (_isAutoCombat)
		{
			Action(ACTION.AutoCombat);
		}
		if (_isBeforeHero)
		{
			Action(ACTION.BeforeHero);
		}
		if (_isNextHero)
		{
			Action(ACTION.NextHero);
		}
		// Since IsJoystick returns true, JumpSkill takes precedence over GoDown when both are set.
		if (IsJoystick())
		{
			if (_isJumpSkill)
			{
				Action(ACTION.JumpSkill);
			}
			else if (_isGoDown)
			{
				Action(ACTION.GoDown);
			}
		}
		else if (_isMultiDown)
		{
			Action(ACTION.MultiDown);
		}
	}

	/// <summary>
	/// Re-reads the axes after the press pass in the same frame. A stick release needs the axis
	/// back inside the threshold: with _isLeft set and h rising from -0.8 to -0.3, Stop is sent.
	/// Either stick side releasing clears both stick flags, and the D-pad flags work the same way.
	/// </summary>
	private void GamePadPressUp()
	{
		_leftStick_h = Input.GetAxis("HorizontalG");
		_leftStick_v = Input.GetAxis("VerticalG");
		_isLeftPadUp = Input.GetButtonUp("Dpad_Left_J");
		_isRightPadUp = Input.GetButtonUp("Dpad_Right_J");
		_isLeftUp = false;
		if (_isLeft)
		{
			_isLeftUp = (_leftStick_h > -0.5f);
		}
		_isRightUp = false;
		if (_isRight)
		{
			_isRightUp = (_leftStick_h < 0.5f);
		}
		if ((_isLeftPadUp || _isRightPadUp) && (_isLeftPad || _isRightPad))
		{
			ReleaseDirection();
			ReleaseMove();
			_isLeftPad = false;
			_isRightPad = false;
		}
		if ((_isLeftUp || _isRightUp) && (_isLeft || _isRight))
		{
			ReleaseDirection();
			ReleaseMove();
			_isLeft = false;
			_isRight = false;
		}
		// The stick test compares v with 0.75 directly. With the stick resting at v = 0, a jump
		// from R1 or D-pad up gets ReleaseJump in the same frame it is sent; a stick jump is
		// released once v falls below 0.75.
		if (_isJump && (Input.GetButtonUp("R1_J") || _leftStick_v < 0.75f))
		{
			Action(ACTION.ReleaseJump);
			_isJump = false;
		}
		if (Input.GetButtonUp("FireX"))
		{
			Action(SingletonScene<BattleManager>.Instance._UIBattleControl.GetSkillUIButtonAction(eSkillSlot.slot01, false));
			_isSkill1 = false;
		}
		if (Input.GetButtonUp("FireY"))
		{
			Action(SingletonScene<BattleManager>.Instance._UIBattleControl.GetSkillUIButtonAction(eSkillSlot.slot02, false));
			_isSkill2 = false;
		}
		if (Input.GetButtonUp("FireB"))
		{
			Action(SingletonScene<BattleManager>.Instance._UIBattleControl.GetSkillUIButtonAction(eSkillSlot.slot03, false));
			_isSkill3 = false;
		}
	}

	public void SetScenarioDialogue(ScenarioDialogue scenarioDialogue)
	{
		_scenarioDialogue = scenarioDialogue;
	}

	/// <summary>
	/// Returns true whenever a dialogue is set, even if no button was pressed, and that is what
	/// blocks battle input. FireA advances the text; FireB skips only while the skip button is
	/// shown.
	/// </summary>
	private bool GamePadPressInScenario()
	{
		if (_scenarioDialogue == null)
		{
			return false;
		}
		if (Input.GetButtonDown("FireA"))
		{
			_scenarioDialogue.OnClickTextBox();
		}
		if (Input.GetButtonDown("FireB") && _scenarioDialogue.IsShowSkipBtn())
		{
			_scenarioDialogue.BtnSkip();
		}
		return true;
	}

	public bool IsJoystick()
	{
		return true;
	}

	public void ChangeNextCharacter()
	{
		SingletonScene<BattleManager>.Instance.ChangeNextCharacter();
	}

	public void SetDirection(eUnitDir dir)
	{
		_UnitDir = dir;
		_PressedDirBtn = true;
	}

	public void ReleaseDirection()
	{
		_UnitDir = eUnitDir.none;
		_PressedDirBtn = false;
	}

	/// <summary>
	/// Returns zero unless a direction is held; otherwise (1,0,0) for right and (-1,0,0) for any
	/// other direction.
	/// </summary>
	public Vector3 CurrentPressingDirection()
	{
		return (!_PressedDirBtn) ? Vector3.zero : GetDir();
	}

	private Vector3 GetDir()
	{
		return (_UnitDir != eUnitDir.right) ? (Vector3.right * -1f) : Vector3.right;
	}

	public void Lock()
	{
		_lockInput = true;
	}

	public void UnLock()
	{
		_lockInput = false;
	}

	public bool IsLock()
	{
		return _lockInput;
	}
}
