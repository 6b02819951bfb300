using UnityEngine;

//==================================================================================
// 사망 상태
//==================================================================================
public class UnitStateDead : UnitState
{
	Common.Task _CemeteryTask;																				//무덤 뽀샤 이펙트 코루틴 
	private UnitStateDead.delegateUpdateAction _onUpdateFalling = new UnitStateDead.delegateUpdateAction(() => { });	//낙하상태로 바뀌면 활성화 되는 업데이트

	public UnitStateDead(Unit owner, eUnitStateType type) : base(owner, type)
	{
		//Do Nothing
	}
	bool _FallingFlag { get; set; }//즉시 낙하 했는지
	
	//상태 진입
	public override void Enter()
	{
		base.Enter();
		_Owner.OnDead();
		SetupAction();
	}
	//상태 머무는 중
	public override void Update(float dt)
	{
		base.Update(dt);
		_onUpdateFalling();
	}
	//갑주 크기
	public override int GetArmorLevel()
	{
		// A very high armor level, so a dead unit is never treated as interruptible.
		return 999;
	}
	void SetupAction()
	{
		// Wall units get no facing change, dead animation or falling handling.
		if (_Owner.IsRoleWall())
		{
			return;
		}
		//방향 정함
		_Owner.LooAtAttacker();
		//낙하 연출
		PlayDeadAnimation();
	}

	//사망상태에서 기본동작(재정의하여 죽는 모션을 변경가능)
	protected virtual void PlayDeadAnimation()
	{
		bool isFalling = false;
		//사망 애니메이션
		if (IsExistAnimation(eUnitAnimation.dead_start))
		{
			//사망 연출이 지정되어 있으면 사용
			_stateAniPlayTime = PlayAnimation(eUnitAnimation.dead_start, false);
			//사망한 채로 가만히 있는 무한루프 애니메이션
			AddAnimation(eUnitAnimation.dead_ing, false);
		}
		else
		{
			//이 시점에서 이동방향이 결정됨
			//비활성화로는 무조건 ㄴ자로 날라가는 현상이 생기고
			//무조건 모션을 재생성함에 따른 애니 파편화 현상도 생김
			//따라서 낙하시키기 전에 속도만 계산하여 준다.
			float deadForce = SingletonScene<BattleManager>.Instance._deadForce;
			float deadAngle = SingletonScene<BattleManager>.Instance._deadAngle;
			//속도 계산
			isFalling = true;
			//낙하 상태에 진입하면 일단 fall 애니를 재생
			PlayAnimation(eUnitAnimation.falling);
			// The launch velocity comes from the battle-wide force and angle, scaled by the unit's
			// weight. Its x part is then signed by the hit direction, so the body flies away from
			// the attacker.
			Vector3 velocity = UnitPhysics.CalcVelocity(deadForce, deadAngle, _Owner.GetWeight());
			velocity.x *= Mathf.Clamp(_Owner._damageDir.x, -1, 1);
			SetVelocity(velocity);
			//날아가는 모션의 중심위치는 정상화되어야하며
			//날린 직후 지면에서 높이가 달라지는 문제를 해결하기 위하여
			//sd 캐릭터의 높이를 감안한 강제 보정치가 필요함.
			_Owner.transform.localPosition += (Vector3.up * 0.1f);
		}
		// Records whether the unit was launched into the air, so UpdateFalling knows to play the
		// lying-down animation once it lands.
		_FallingFlag = isFalling;
		// The falling check is armed on both branches. With a dead_start animation it simply fires
		// on the first frame the unit is grounded and descending.
		SetupUpdateFalling(true);
	}
	private void SetupUpdateFalling(bool flag)
	{
		var func = new UnitStateDead.delegateUpdateAction(UpdateFalling);
		var temp = new UnitStateDead.delegateUpdateAction(() => { });

		// A no-op delegate replaces UpdateFalling, so the landing handling cannot repeat on later
		// frames.
		_onUpdateFalling = flag ? func : temp;
	}

	//상태 낙하중
	protected void UpdateFalling()
	{
		// This runs every frame until the unit is dead, on the ground and not rising. After that
		// it runs exactly once.
		if (!IsDeadGround())
		{
			return;
		}

		bool canCemetery = CanPlayCemetery();//무덤 뽀샤 이펙트 재생 조건 체크

		float totalAniPlayTime = _stateAniPlayTime;//달리던 애니 재생 시간만큼 투명해짐
		// When no grave effect follows, the body only fades to 0.7 alpha. When the grave effect
		// will play, it fades fully to 0.
		float changeAlpha = (canCemetery == false) ? 0.7f : 0;
		if (_FallingFlag)
		{
			//눕는 애니
			totalAniPlayTime = PlayAnimation(eUnitAnimation.down_ing, false);
		}
		_Owner._AniControl.FadeTo(changeAlpha, (totalAniPlayTime * 0.5f), _stateAniPlayTime);

		if (canCemetery)
		{
			//무덤 뽀샤 이펙트 재생
			float playDelay = totalAniPlayTime;
			// The grave effect is delayed by the full landing animation time, so it appears after
			// the body has finished lying down.
			_CemeteryTask = new Common.Task(PlayCemeteryEffect(playDelay));
			//또 다른 무덤 이펙트 재생시 기존 재생 중지
			Common.TaskManager.TaskKiller(playDelay, _CemeteryTask);
		}
		//한번만 실행
		SetupUpdateFalling(false);
	}
	//낙하 애니 재생조건
	bool IsDeadGround()
	{
		//1. 하강 중일 것
		return (GetVelocityY() <= 0f) &&
			//2. 지면일 것
			_Owner.IsGround() &&
			//3. 살아있지 않았을 것
			_Owner.IsDead();
	}
	//무덤 뽀샤 이펙트 재생
	System.Collections.IEnumerator PlayCemeteryEffect(float delay)
	{
		yield return new WaitForSeconds(delay);
		_Owner.PlayCemeteryEffect();
	}
	//무덤 뽀샤 이펙트 재생 조건
	public bool CanPlayCemetery()
	{
		return _Owner.CanPlayCemetery();
	}
	private delegate void delegateUpdateAction();
}
