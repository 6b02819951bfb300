/*
 * Makes the owner flee from the caster. At start it pauses the AI, picks a direction, locks input
 * to that direction for the controllable player and starts moving. Update tries again every frame.
 * At end it returns to standing, unlocks input and resumes auto play (PvE only) or the AI.
 */
using UnityEngine;

namespace SkillSystem
{
    public class BuffFear : Buff
    {
        public BuffFear(eUnitStateType stateImmediatelyType,
            eUnitCondition conditionType, bool isMoba)
            : base(stateImmediatelyType, conditionType, isMoba) {}

        eUnitDir _dir { get; set; }

        protected override void OnStartBuff()
        {
            _Owner.PauseAI(false);

            // The direction is chosen once and kept in _dir for the per-frame retries.
            var dir = WhereIsRun(_Owner._Transform, _Caster._Transform);
            
            if (SingletonScene<BattleManager>.Instance.IsControllablePlayer(_Owner))
            {
                SingletonScene<BattleManager>.Instance._UIBattleControl.BtnAttack_Release();
                
                SingletonMono<InputManager>.Instance.SetupLock(dir);
            }

            RunAway(dir, checkMoveState: false);
            _dir = dir;
        }

        eUnitDir WhereIsRun(Transform target, Transform caster)
        {
            var casterPos = caster.position;
            
            // A caster to the right sends the owner left; an equal x sends it right.
            return casterPos.x > target.position.x ? 
                eUnitDir.left : eUnitDir.right;
        }

        void RunAway(bool checkMoveState)
        {
            RunAway(_dir, checkMoveState);
        }

        void RunAway(eUnitDir runDir, bool checkMoveState)
        {
            if (!CanRunaway(checkMoveState))
            {
                return;
            }

            // Forces the move state before pressing the direction.
            _Owner.ChangeState(eUnitStateType.move, true, false);
            
            if (runDir == eUnitDir.left)
            {
                _Owner.InputLeft();
            }
            else
            {
                _Owner.InputRight();
            }
        }

        /// <summary>
        /// A null state blocks fleeing; a movement-blocking state needs CanUseMoveInput; when
        /// checkMoveState is set, an owner already moving is not restarted; hit and interaction
        /// states wait for their animation to end.
        /// </summary>
        bool CanRunaway(bool checkMoveState)
        {
            UnitState state = _Owner.GetCurrentState();
            
            if (state == null)
            {
                return false;
            }

            bool canRunaway = true;
            eUnitStateType stateType = state._StateType;

            // 이동을 제어할 수 없는 상태인 경우
            if (Unit.IsStateCanNotUseMoveInput(stateType))
            {
                // 뇌격은 이동가능 체크로 끊어줌.
                canRunaway = _Owner.CanUseMoveInput();

                // 못할 경우 도주X
                if (!canRunaway)
                {
                    return false;
                }
            }

            // 이동 상태인경우 모두에게 그래도 적용된다.
            if (checkMoveState && stateType == eUnitStateType.move)
            {
                canRunaway = false;
            }

            // 떨어지다 맞으면 무한것. 끝나고 넣어줌.
            if (state is UnitStateInteraction ||
                state is UnitStateActionHit)
            {
                // Overrides the earlier move-state result.
                canRunaway = state.IsEndAnimation();
            }

            return canRunaway;
        }

        protected override void OnEndBuff()
        {
            _Owner.ChangeState_Standing(false, false);

            if (SingletonScene<BattleManager>.Instance.IsControllablePlayer(_Owner))
            {
                SingletonMono<InputManager>.Instance.SetupUnLock();
                
                BattleMode battleMode = BattleManager.GetBattleMode();

                if (null != battleMode && battleMode.IsStageType_Pve())
                {
                    _Owner.AutoPlayOn(true);
                }
            }
            else
            {
                _Owner.RunAI(true);
            }
        }

        public override void Update(float dt)
        {
            base.Update(dt);

            // 도주 버프에 공격을 맞은 경우 버프가 풀리는 현상 수정
            RunAway(_dir, checkMoveState: true);
        }
    }
}
