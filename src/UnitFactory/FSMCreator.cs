/*
 * Holds the scene's state machine assets, one per battle AI style, assigned through serialized
 * fields and exposed as read-only properties. PVE modes give units the normal one.
 */
using UnityEngine;
using NodeCanvas.StateMachines;

namespace UnitFactory
{
	public class FSMCreator : SingletonScene<FSMCreator>
	{
		[SerializeField] private FSM _normalMode;
		public FSM _NormalMode 					{ get { return _normalMode; } }
		[SerializeField] private FSM _adventureMode;
		public FSM _AdventureMode				{ get { return _adventureMode; } }
		[SerializeField] private FSM _waitAndBattleMode;
		public FSM _WaitAndBattleMode			{ get { return _waitAndBattleMode; } }
		[SerializeField] private FSM _mobaMode;
		public FSM _MobaMode					{ get { return _mobaMode; } }
		[SerializeField] private FSM _dominationMode;
		public FSM _DominationMode				{ get { return _dominationMode; } }
		[SerializeField] private FSM _tutorialDeathMode;
		public FSM _Tutorial_Death				{ get { return _tutorialDeathMode; } }

		public static void Create()
		{
			// Builds the creator object through ResourceManager.CreateGameObject with the "ainode"
			// and "FSMCreator" names.
			ResourceManager.CreateGameObject("ainode", "FSMCreator");
		}
	}
}
