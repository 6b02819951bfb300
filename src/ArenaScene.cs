/*
 * Game scene variant whose Awake only calls InitScenarioFlag, with no other setup.
 */
using UnityEngine;

public class ArenaScene :
	GameScene
{
	private void Awake()
	{
		InitScenarioFlag();
	}
}
