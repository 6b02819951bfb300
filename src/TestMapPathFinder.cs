/*
 * Test harness that gives the unit AI a function returning the scene's controllable player, and
 * draws buttons to start that player's AI or stop it and return it to standing.
 */
using UnityEngine;

public class TestMapPathFinder : MonoBehaviour
{
	void Awake()
	{
		UnitAINC.SetControllablePlayerFunc(() =>
		{
			return SingletonScene<UnitManager>.Instance._ControllablePlayer;
		});
	}

	void OnGUI()
	{
		if (GUI.Button(new Rect(10, 50, 100, 30), "AI 시작!"))
		{
			SingletonScene<UnitManager>.Instance._ControllablePlayer.RunAI();
		}
		if (GUI.Button(new Rect(10, 90, 100, 30), "AI 멈춰!"))
		{
			SingletonScene<UnitManager>.Instance._ControllablePlayer.StopAI();
			SingletonScene<UnitManager>.Instance._ControllablePlayer.SetReserveState_Standing();
		}
	}
}
