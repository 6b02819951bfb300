/*
 * Plain data structs: one pairs a reward-increase kind with a math type and value; the other
 * bundles scenario type, result, wave and callbacks.
 */
using System;
using UnityEngine;
using UnityEngine.AI;
public struct eventDoubleIncType
{
	public EventSystem.Reward_Inc_Type _reward_Inc_Type;
	public eMathType _val_Type_Idx;
	public int _val_Type_Value;			
}
public struct stScenarioPlayInfo
{
	public eScenarioPlayType type;
	public System.Action<eBattleResult> actFinishEnd;

	public eBattleResult eResult;
	public System.Action<int> actFinishGame;

	public int wave;
}
