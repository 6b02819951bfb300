using UnityEngine;

//==================================================================================
// 일반공격 상태 (콤보공격)
//==================================================================================
public class UnitStateNormalAttack : UnitStateAttack
{
	//생성자
	public UnitStateNormalAttack(Unit owner, int comboIndex, int comboMax, eUnitStateType type, eSkillSlot skillSlot) : base(owner, type, skillSlot)
	{
		Init(comboIndex, comboMax);
	}

	/// <summary>
	/// Zero-based index. For example, with max 3 the indices are 0, 1 and 2, and index 2 is the
	/// last combo.
	/// </summary>
	public int _ComboIndex { get; private set; }//콤보 순서
	public int _ComboMax { get; private set; }//최대 콤보
	private eUnitStateType _NextNormalAttackType { get; set; }//다음 일반 공격
	private bool _CanNextNormalAttack { get; set; }//일반 공격 가능여부
	private bool _CutAnimation { get; set; }//현재 애니메이션 끊기
	private delegateChangeState _onChangeStateNextAttack = new delegateChangeState(() => { });	//다음 공격 상태로 전환 (연출에 따라 달라진다)
	private bool _IsInputNextAttack { get; set; }//다음 공격을 입력했나

	//다음 일반 공격 가능을 알려줌
	public override bool CanNextNormalAttack()
	{
		return _CanNextNormalAttack;
	}

	//분기에 필요한 다음 공격이 구성 되어 있는지
	//예) 콤보가 하나인데 가질수 있는 전체 콤보 인지 등의 이유로 다음 콤보가 없는 경우
	public override bool IsHaveNextNormalAttack()
	{
		return !(IsOneComboMax() || IsComboLast());
	}

	//방향 표현이 고정이되면 true
	//일반공격 동작 중에는 조작으로 방향 변경 불가능
	public override bool IsDirectionFixState()
	{
		return !IsEndAnimation();
	}
	//상태에 따른 입력 (스킬공격 01)
	public override bool InputAttackSkill01()
	{
		return UseSkill(eSkillSlot.slot01);
	}
	//상태에 따른 입력 (스킬공격 02)
	public override bool InputAttackSkill02()
	{
		return UseSkill(eSkillSlot.slot02);
	}
	//상태에 따른 입력 (스킬공격 03)
	public override bool InputAttackSkill03()
	{
		return UseSkill(eSkillSlot.slot03);
	}
	//1개의 콤보만 가지고 있냐
	bool IsOneComboMax()
	{
		return (_ComboMax == 1);
	}
	//마지막 콤보냐
	bool IsComboLast()
	{
		// For example, index 1 with max 2 gives 2 >= 2, so this is the last combo and there is no
		// next one.
		return ((_ComboIndex + 1) >= _ComboMax);
	}
	//해당 타입의 애니메이션이 끝났나
	public override bool IsEndAnimation()
	{
		return (base.IsEndAnimation() || _CutAnimation);
	}
	//공격타입
	public override eAtkType GetAtkType()
	{
		return eAtkType.normal;
	}
	//다음 일반공격타입이 궁금할때
	public override eUnitStateType GetNextNormalAttack()
	{
		return _NextNormalAttackType;
	}

	//초기화
	protected void Init(int comboIndex, int comboMax)
	{
		_ComboIndex = comboIndex;
		_ComboMax = comboMax;
		_NextNormalAttackType = eUnitStateType.none;
		ResetFlags();
		InitInputSkill();
		InitNextAttack();
	}
	void ResetFlags()
	{
		_CanNextNormalAttack 		= false;
		_CutAnimation 				= false;
		_IsInputNextAttack 			= false;
		// Every reset re-enables hit-success playback on the owner.
		_Owner._PlayHitSuccessFlag	= true;
	}
	//상태 진입전
	public override void Enter()
	{
		base.Enter();
		ResetFlags();
		// A network parameter, if present, snaps facing and x position to the sender's values.
		NetworkParamLogic();
	}

	void NetworkParamLogic()
	{
		if(_Param == null)
		{
			return;
		}
		StateParam param = (StateParam)_Param;
		_Owner.LookAt((eUnitDir)param.dir);
		_Owner._Position = new Vector3(param.destX, _Owner._Position.y);
	}



	//상태 탈출전
	public override void Exit()
	{
		base.Exit();
		ResetFlags();
		_Owner.SetNormalAtkDelay();
	}
	//상태 머무는중
	public override void Update(float dt)
	{
		base.Update(dt);
		CheckNextAttack();
		CheckCutAnimation();
	}
	//다음 공격 가능 여부 확인
	void CheckNextAttack()
	{
		if (_CanNextNormalAttack)
		{
			return;
		}

		if (_NextNormalAttackType == eUnitStateType.none)
		{
			return;
		}
		float minRate = GetNextAttackTimeRate();
		float maxRate = GetAniCutTimeRate();
		// The next attack opens between the next-attack rate and the cut rate of the animation
		// time. Once open, it stays open until a flag reset.
		_CanNextNormalAttack = CheckElapsedTimeAnimation(minRate, maxRate);
	}
	//다음공격 입력시 현 애니메이션 잘림 체크
	void CheckCutAnimation()
	{
		if (IsEndAnimation() || _IsInputNextAttack == false)
		{
			return;
		}
		float minRate = GetAniCutTimeRate();
		float maxRate = 1f;
		// After a next attack is input, the current animation counts as ended once the cut rate is
		// passed.
		_CutAnimation = CheckElapsedTimeAnimation(minRate, maxRate);
	}
	//공격 캔슬 가능 체크 (다음 공격 입력시 체크)
	protected override bool IsCanAttackCancel()
	{
		if (base.IsCanAttackCancel() == false)
		{
			return false;
		}
		float minRate = GetCancelAttackTimeRate();
		bool result = CheckElapsedTimeAnimation(minRate);
		if (result)
		{
			// A successful cancel also marks the animation as cut, so IsEndAnimation reports true.
			_CutAnimation = true;
		}
		return result;
	}
	//상태 시간이 애니메이션 진행률 사이에 포함되는지 체크 (minRate ~ maxRate)
	bool CheckElapsedTimeAnimation(float minRate, float maxRate = 1f)
	{
		if (_stateElapsedTime == 0)
		{
			// Returns false on the first frame, before any time has passed.
			return false;
		}
		float fTime = _stateElapsedTime;
		float maxPlayTime = GetAniPlaytime();
		float fMinValue = maxPlayTime * minRate;
		float fMaxValue = maxPlayTime * maxRate;
		// A max rate of 1 means there is no upper bound. For example, with a play time of 1.0, min
		// 0.3 and max 0.6, it is true for 0.3 through 0.6.
		return ((fTime >= fMinValue) && ((maxRate == 1) || (fTime <= fMaxValue)));
	}
	//슬롯에 해당하는 스킬 쓰기
	bool UseSkill(eSkillSlot slot)
	{
		eUnitStateType stateType = GetSkillStateType(slot);
		return _Owner._SkillManager.UseSkill(slot, eAtkType.skill, stateType);
	}
	//스킬 상태타입 리턴 함수
	eUnitStateType GetSkillStateType(eSkillSlot slot)
	{
		if (_SkillStateTypeList.ContainsKey(slot))
		{
			return _SkillStateTypeList[slot];
		}
		return eUnitStateType.none;
	}
	System.Collections.Generic.Dictionary<eSkillSlot, eUnitStateType> _SkillStateTypeList { get; set; }
	//입력에 해당하는 스킬 상태 타입 초기화
	void InitInputSkill()
	{
		_SkillStateTypeList = new System.Collections.Generic.Dictionary<eSkillSlot, eUnitStateType>();
		for (eSkillSlot slot = eSkillSlot.slot01; slot <= eSkillSlot.slot03; slot++)
		{
			eUnitStateType stateType = _Owner.CalcStateType(eAtkType.skill, slot);
			_SkillStateTypeList.Add(slot, stateType);
		}
	}
	//다음 공격 초기화 (연출에 따라 달라진다)
	void InitNextAttack()
	{
		_NextNormalAttackType = eUnitStateType.none;

		if (IsOneComboMax())
		{
			// Single-combo units loop back into attack_normal.
			_NextNormalAttackType = eUnitStateType.attack_normal;
		}
		else if (IsComboLast() == false)
		{
			// The next combo state is found by offset. Index 0 gives combo02, so the combo states
			// must stay consecutive in the enum.
			_NextNormalAttackType = eUnitStateType.attack_normal_combo02 + _ComboIndex;
		}
		_onChangeStateNextAttack = new delegateChangeState(ChangeStateReserve);
	}
	//상태전환
	void ChangeStateReserve()
	{
		_Owner.SetReserveState(_NextNormalAttackType, false, true, null);
	}
	//상태에 따른 입력 (일반공격)
	public override bool InputAttackNormal()
	{
		if (CanNextNormalAttack())
		{
			_onChangeStateNextAttack();
			_Owner.ClearNormalAtkDelay();
			_IsInputNextAttack = true;
		}
		return true;
	}

	protected override bool CanNotMove()
	{
		// Movement is allowed only once the attack can be cancelled and no next attack is queued.
		bool canMove = IsCanAttackCancel() && (_IsInputNextAttack == false);
		return !canMove;
	}
	
	//상태에 따른 입력 (왼쪽)
	public override bool InputLeft()
	{
		// For units not owned locally, direction input counts as handled while the animation runs,
		// so it cannot turn them.
		return(_Owner._isMine == false) ? !IsEndAnimation() : base.InputLeft();
	}
	//상태에 따른 입력 (우측)
	public override bool InputRight()
	{
		return (_Owner._isMine == false) ? !IsEndAnimation() : base.InputRight();
	}

	public override int GetAttackLevel()
	{
		int baseAttackLevel = GetActiveSkillData()._Skill_Atk_Level;
		//사령관 캐릭터는 일반공격 1콤보 때만
		if(_Owner._stat.GetUseTeamMatchStatsFlag() == false && _Owner.AmIControllablePlayer() && _ComboIndex == 0)
		{
			int heroLevelAdvantage = (int)GameData.GetBalanceTableValueByFloat(DataForm.Balance.Leader_Atk_Level_Advantage);
			baseAttackLevel +=  heroLevelAdvantage;
		}

		// The attack level is clamped so that a negative bonus cannot take it below 0.
		return Mathf.Max(0, baseAttackLevel);
	}
	private delegate void delegateChangeState();
}
