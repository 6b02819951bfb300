// Stand-in for NodeCanvas (ParadoxNotion's graph/FSM framework): the owner component that runs a graph, and the generic task types the game's AOT list names. The graphs themselves are assets and are not here.
namespace NodeCanvas.Framework
{
	/// <summary>A graph asset. Its nodes would come from the asset; with none, events reach no node.</summary>
	public class Graph : UnityEngine.ScriptableObject
	{
		public void SendEvent<T> (string name, T value) { }
		public static void SendGlobalEvent<T> (string name, T value) { }
	}

	public class GraphOwner : UnityEngine.MonoBehaviour
	{
		public void SendEvent<T> (string name, T value) { }
		public static void SendGlobalEvent<T> (string name, T value) { }
	}

	public interface IBlackboard
	{
		Variable<T> GetVariable<T> (string varName);
		T GetValue<T> (string varName);
	}

	public class Variable<T> { }
	public class BBParameter<T> { }
}

namespace NodeCanvas.Framework.Internal
{
	public class ReflectedAction<T> { }
	public class ReflectedFunction<T> { }
}

namespace NodeCanvas.Tasks.Actions
{
	public class AddElementToList<T> { }
	public class PickListElement<T> { }
	public class PickRandomListElement<T> { }
	public class RemoveElementFromList<T> { }
	public class SendEvent<T> { }
	public class SendMessage<T> { }
	public class SetListElement<T> { }
	public class SetVariable<T> { }
}

namespace NodeCanvas.Tasks.Conditions
{
	public class CheckCSharpEvent<T> { }
	public class CheckEvent<T> { }
	public class CheckStaticCSharpEvent<T> { }
	public class CheckVariable<T> { }
	public class ListContainsElement<T> { }
}

namespace NodeCanvas.StateMachines
{
	public class FSM : NodeCanvas.Framework.Graph { }

	/// <summary>Runs its FSM: start, pause (stays running) and stop.</summary>
	public class FSMOwner : NodeCanvas.Framework.GraphOwner
	{
		public FSM behaviour;
		public bool isRunning { get; private set; }
		public bool isPaused { get; private set; }

		public void StartBehaviour ()
		{
			if (behaviour == null) return;
			isRunning = true;
			isPaused = false;
		}

		public void PauseBehaviour ()
		{
			if (isRunning) isPaused = true;
		}

		public void StopBehaviour ()
		{
			isRunning = false;
			isPaused = false;
		}
	}
}
