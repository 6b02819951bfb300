using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 몬스터 debug용 확률 값 입니다.
/// </summary>
public class UnitAINCDebug : UnitAINC
{
    /// <summary>
    /// 현재 적용된 값을 -10~95 이런식으로 한다면 90이 됩니다.
    /// </summary>
    public int  _debugProbSum;

    /// <summary>
    /// 어느 값에서 선택되었는가?
    /// </summary>
    public int  _debugProbRandom;

    /// <summary>
    /// 어느 행동이 선택되었는가?
    /// </summary>
    public ActionType _debugActionType;

    /// <summary>
    /// 계산이 끝난 상황에서 추가 가중치가 포함된 값들입니다.
    /// </summary>
    public ActionProbInfo[] _debugActionProbInfo;

    /// <summary>
    /// 진행된 패턴
    /// </summary>
    public List<int>        _debugPatternList = new List<int>();

    /// <summary>
    /// Serializable so the per-action values show in the Unity inspector while debugging.
    /// </summary>
    [System.Serializable]
    public class ActionProbInfo {

        /// <summary>
        /// 행동 타입
        /// </summary>
        public ActionType type;

        /// <summary>
        /// 행동 타입의 값
        /// </summary>
        public int        value;
    }

    protected override void DebugInit()
    {
        // Seven slots, one per action type index; DebugSaveProb writes by index into this array.
        _debugActionProbInfo    = new ActionProbInfo[ 7 ];
        for (int index = 0; index < _debugActionProbInfo.Length; index++)
        {
            _debugActionProbInfo[index] = new ActionProbInfo();
        }
    }

    protected override void DebugSaveIndex(int num)
    {
        // Records every pattern index in order until DebugClearIndex is called.
        _debugPatternList.Add(num);
    }

    protected override void DebugClearIndex()
    {
        _debugPatternList.Clear();
    }

    /// <summary>
    /// 각 행동마다 최종 계산된 확률값들 입니다.
    /// </summary>
    /// <param name="sum"></param>
    /// <param name="rand"></param>
    /// <param name="actionSum"></param>
    protected override void DebugSaveProb(int sum, int rand, int[] actionSum)
    {
        _debugProbSum = sum;
        _debugProbRandom = rand;
        for (int index = 0; index < actionSum.Length; index++)
        {
            // Slot index doubles as the action type, so actionSum must hold no more than the seven
            // slots allocated in DebugInit.
            _debugActionProbInfo[index].type = (ActionType)index;
            _debugActionProbInfo[index].value = actionSum[index];
        }
    }

    protected override void DebugSaveAction(ActionType type)
    {
        _debugActionType = type;
    }
}
