using UnityEngine;
using ExtensionMethods;
using Spine;
using DataTable;

/// <summary>
/// Boss that advances through phases by renaming itself to the next phase's unit, swapping skins
/// and rebuilding skills and AI.
/// </summary>
public class BossMonster : Monster
{
    public eUnitName _bossOriginName;

    /// <summary>
    /// 스킨 별칭.
    /// </summary>
    private string _resourceName;                 //! Idx가 붙지 않는 Skin 명

    /// <summary>
    /// 보스 이펙트 설정
    /// </summary>
    public Transform _effect;                      //! 보스 효과 이펙트 부모오브젝트
    public Transform _effectPivot;                 //! 보스 효과 이펙트 중심 소켓

    public int _addMaxHpValue;                    //! 몬스터 테이블에 의해 증가된 Destroyer HP 증가 값

    /// <summary>
    /// 현재 보스의 페이지.
    /// </summary>
    public int _PhaseIdx { get; protected set; }       //! 현재 보스의 페이즈

    private bool _checkLimitFlag = true;    //! HP 체크 해야하는 상황인지 확인용

    /// <summary>
    /// 파괴 효과
    /// </summary>
    private AnimationControl _BreakSkinAniControl { get; set; }     //!< 파괴 시 보이는 Skeleton Skin

    /// <summary>
    /// 파괴 연출 설정
    /// </summary>
    public EffectBase _BreakEffect { get; set; }                    //!< 파괴 시 이펙트    

    protected override void UpdateForBattle(float dt)
    {
        base.UpdateForBattle(dt);

        // Assumes SetupBreakSkin has run; the break skin control is used without a null check.
        _BreakSkinAniControl.DoUpdate(dt);
    }

    public override void InitForBattle()
    {
        base.InitForBattle();
        // Stores the starting name before ResetPhase, which copies it back into _UnitName.
        _bossOriginName         = _UnitName;

        this.ResetPhase();

        _effect = BLUtils.FindChildRecursively( _Transform, "effect" );
        _effectPivot = BLUtils.FindChildRecursively( _Transform, "effectpivot" );
    }

    public override void Setup()
    {
        base.Setup();

        this.ResetPhase();
    }

    public override void ShowBodyEffect(bool show)
    {
        if (null == _effect)
        {
            return;
        }

        _effect.gameObject.SetActive(show);
    }

    public override Transform GetEffectPivot()
    {
        return _effectPivot;
    }

    protected void ResetPhase()
    {
        _UnitName               = _bossOriginName;     // 페이즈는 CSUnitMonsterInfo에 저장됨. 보스의 UnitName은 페이즈마다 바뀌므로, 보스 죽기 전에 원상복구 해놓야한다.
        // Skin index read from the table row of the original name.
        _PhaseIdx               = GetPhaseIndex();      // 페이즈 정보 할당 필수
        _resourceName           = EntityFactory.GetUnitResName(_UnitType , _UnitName, _UnitStarIndex);    // Skin 초기화시 사용.
        SetSkin(_PhaseIdx);

    }
    private void SetSkin(int skinIdx, eUnitAnimation ani = eUnitAnimation.none)
    {
        // Skin names are resource name, underscore, index; e.g. "boss" with index 2 gives
        // "boss_2".
        string skinName = string.Format("{0}_{1}", _resourceName, skinIdx);
        _AniControl.SetSkin(skinName);

        if (ani != eUnitAnimation.none) 
        {
			_AniControl.PlayAnimation(ani.ToString(), false);   
        }

        // A new skin re-arms the HP cap for the next threshold.
        _checkLimitFlag = true;
    }

    private int GetNextPhaseHpPercent()
    {
        return this.GetTableBaseStatsData()._MonsterState.Monster_Phase_Hp;
    }
    private eUnitName GetNextPhaseName()
    {
        return (eUnitName)this.GetTableBaseStatsData()._MonsterState.Monster_Phase_Idx;
    }

    private int GetPhaseIndex()
    {
        return this.GetTableBaseStatsData()._MonsterState.Phase_Skin;
    }
    private int GetNextPhaseIndex()
    {
        return Unit.GetTableBaseStatsData(this.GetNextPhaseName())._MonsterState.Phase_Skin;
    }
    private void ChangeUnitNameNextPhase()
    {
        _UnitName = GetNextPhaseName();
    }

    /// <summary>
    /// 프리펩의 하위 오브젝트로 존재하는 파괴스킨 셋업
    /// </summary>
    public void SetupBreakSkin( )
    {
        var objectName      = ConstValues.ObjectName._nameGraphic;
        var folderName      = ConstValues.ObjectName._nameBossBreak;
        // Path is built from the current unit name, so it must be called while the name matches
        // the prefab.
        var parentPath      = string.Format("{0}/{1}/{2}_{3}", objectName, _UnitName.ToString(), _resourceName, folderName);

        {
            var parentTrans = transform.Find(parentPath);
            _BreakSkinAniControl = gameObject.AddComponent<AnimationControl>();
            _BreakSkinAniControl.Init(this, parentTrans.gameObject);
            _BreakSkinAniControl.SetAlphaAll(0.0f);             //!< 시작은 투명.
        }
    }

    private void PlayBreakSkin(int skinIdx)
    {
        this.ChangeState(eUnitStateType.armor_break, true, false);

        if ( this.AmIDestroyer() == false )
        {
            // Destroyers keep their state manager unlocked during armor break.
            _StateManager._Lock = true;
        }

        _BreakSkinAniControl.StopAnimationEffectAll();

        string name = string.Format("{0}_{1}_{2}", _resourceName, ConstValues.ObjectName._nameBossBreak, skinIdx);
        _BreakSkinAniControl.SetSkin(name);
        _BreakSkinAniControl.PlayAnimation(eArmorBreakAnimation.armor_break.ToString(), false);
        _BreakSkinAniControl.SetOrderInLayer(this, 1);
        _BreakSkinAniControl.SetAlphaAll(1.0f);

        SkeletonAnimation brakeObject       = _BreakSkinAniControl._currentSkeletonAni;

        // 위치 동기화
        brakeObject.transform.position      = this._Position;
        // Detaching after placing keeps the break skin in the world where the boss stood, no
        // longer following it.
        brakeObject.transform.parent        = null;
        // X scale sign follows facing so the break skin faces the same way as the boss.
        brakeObject.transform.localScale    = new Vector3( this.GetDirectionValueX() * Mathf.Abs(brakeObject.transform.localScale.x), 
                                                            brakeObject.transform.localScale.y, 
                                                            brakeObject.transform.localScale.z );
    }

    private bool IsPlayingBreakSkin()
    {
        return _BreakSkinAniControl.IsPlaying(eArmorBreakAnimation.armor_break.ToString());
    }

    /// <summary>
    /// 데미지 후 체크
    /// </summary>
    protected override void AfterDamageProc(bool checkDead = true, Unit attacker = null)
    {
        // Hp가 제한됐다면, 제한에 맞게끔 Hp설정
        this.CheckHpLimit();

        base.AfterDamageProc(checkDead, attacker);

        // Phase check runs after base damage handling, so a killing hit skips the phase change.
        this.CheckPhase(true);
        this.CheckEffect();
    }

    private void CheckPhase(bool playBreakSkin)
    {
        if ( this.IsDead() == true )
        {
            return;
        }

        int percent = this.GetNextPhaseHpPercent();
        // Zero or a negative value means the current phase is the last.
        if (percent <= 0)
        {
            return;
        }

        // E.g. with threshold 50, HP at or below 50 percent advances one phase.
        if (this.GetHPPercent() <= percent)
        {
            this.ChangeUpPhase(playBreakSkin);
        }
    }

    protected virtual void CheckEffect()
    {
        
    }

    private void ChangeUpPhase( bool playBreakSkin )
    {
        // Skin uses the next phase index, while the break skin below still uses the old _PhaseIdx.
        this.SetSkin(this.GetNextPhaseIndex(), eUnitAnimation.standing);

        if (playBreakSkin == true)
        {
            this.PlayBreakSkin(_PhaseIdx);
        }

        // Rename must come before IncreasePhaseIdx and ResetBattleNextPhase, which read the table
        // of the new name.
        this.ChangeUnitNameNextPhase();
        this.IncreasePhaseIdx();
        this.ResetBattleNextPhase();
    }

    protected void ResetBattleNextPhase()
    {
        // 직전 몬스터의 스킬 레벨 비율을 유지하여, 배틀 다시 셋업
        this.CreateMonsterSkillManagerAndStat(_SkillManager._SkillLevelForMonster, false);

        this.AddDestroyerMaxHp();

        this.ResetSkillState();
        this.SetAIData();
    }
    protected void ResetHpMpGague()
    {
        BattleManager.GetUIBattleInfo().ResetMonsterUI(this);
    }

    /// <summary>
    /// Destroyer 용
    /// </summary>
    protected virtual void AddDestroyerMaxHp()
    {
    }

    protected virtual void IncreasePhaseIdx()
    {
        _PhaseIdx = GetPhaseIndex();
    }


    private void SetInputSkillSlot()
    {
    }

    protected override void AddCommonStates()
    {
        base.AddCommonStates();

        AddState(new MonsterStateArmorBreak(this, eUnitStateType.armor_break));
    }

    /// <summary>
    /// Idx 전환 시점에 놓치는 랜선렉에 대비
    /// </summary>
    protected void CheckHpLimit()
    {
        // 데스트로이어는 체력 제한 없음. 데미지는 계산식으로 체력을 까므로 Limit 체크 안해도 됨.2014.08.18
        if( this.AmIDestroyer() == true )
        {
            return;
        }

        //S 제한을 반복해서 체크할 필요가 없음
        if( false == _checkLimitFlag )
        {
            return;
        }

        int percent = GetNextPhaseHpPercent();
        if (0 == percent)
        {
            _checkLimitFlag = false;
            return;
        }

        // E.g. 10000 max HP at 30 percent caps HP at 3000 until that cap has applied once.
        int maxLimit = (int)BLUtils.GetPercentValue(_HPMax, percent);
        // Damage that would drop HP below the threshold leaves it exactly on it, so the phase
        // change triggers.
        if (_HPCurrent <= maxLimit)
        {
            _HPCurrent = maxLimit;
            _checkLimitFlag = false; // Limit에 0이 아닌 Hp로 한번 제한됐다면 제한 할 필요없으므로 체크하지 않음
        }
    }

    public void SetupBreakEffect(GameObject go)
    {
        if (null == go)
        {
            _BreakEffect = null;
            return;
        }

        _BreakEffect = go.GetComponent <EffectBase>();
        _BreakEffect.Init(this, _Transform);
    }
    public void PlayBreakEffect()
    {
        if (null == _BreakEffect)
        {
            return;
        }
        _BreakEffect.RunEffect(this, 0f, 1f, this.GetSocketTransBottom());
    }
    public void StopBreakEffect()
    {
        if (null == _BreakEffect)
        {
            return;
        }
        _BreakEffect.StopEffect();
    }

    /// <summary>
    /// 파괴되는 보스가 있다면 timing을 맞추기 위해 보스가 파괴되기 전에 호출
    /// </summary>
    /// <param name="hp"></param>
    public override void SetHPNoUseBreakPhase(int hp)
    {
        // Sets HP without the cap and advances a phase if due, but plays no break skin.
        base._HPCurrent = hp;
        this.CheckPhase(false);
    }
}
