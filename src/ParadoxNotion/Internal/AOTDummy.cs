/*
 * Names a fixed set of closed generic instantiations from the NodeCanvas framework and task
 * namespaces without ever running them, so that ahead-of-time builds contain code for each one.
 * Six of the private methods each call one generic method with the same 22 type arguments, taking
 * every argument from the shared field o, which nothing in the class ever assigns, so it stays
 * null. After them come 17 groups of private nested classes, each deriving from one generic base
 * closed over those same 22 types in the same order. Nothing inside the class calls these methods
 * or creates these classes, so being referenced is their whole effect. Keeping coverage even means
 * adding a new type to every method and every group.
 */
using ParadoxNotion;
using ParadoxNotion.Serialization;
using NodeCanvas.Framework;
using NodeCanvas.Framework.Internal;
using NodeCanvas.Tasks.Actions;
using NodeCanvas.Tasks.Conditions;
using UnityEngine;

namespace ParadoxNotion.Internal
{
	/// <summary>
	/// For internal use only - Ignore
	/// </summary>
	internal class AOTDummy
	{
		// Dummy field that will be filled with spoofed stuff
		private object o = null;

		// Provide a parameterless constructor for the AOT compiler, else it won't be able to instantiate
		public AOTDummy () { }

		// These cannot be on ActionTask or other generic classes, else the compiler has issues.
		// So leave here as a spoof for all values.

		private void NodeCanvas_Framework_Graph_SendEvent_1 ()
		{
			// __d is a local Graph that is never assigned, so it serves only to give each call a
			// receiver of the right static type. The 22 calls below name SendEvent<T> once per
			// type argument. Each call passes (string)o as the first argument and o cast to T as
			// the second, and the explicit <T> fixes the instantiation. The method is private and
			// has no caller in this class, and it must stay that way, because a call would stop on
			// its first line.
			Graph __d = null;
			// Worked trace if this line ran: o is null, so (string)o yields null without error,
			// but (bool)o must unbox null into a value type and throws NullReferenceException
			// before SendEvent is entered. The same holds for every struct and enum argument
			// further down.
			__d.SendEvent<bool> ((string) o, (bool) o);
			__d.SendEvent<float> ((string) o, (float) o);
			// Unboxing must match the boxed type exactly, so (int)o would throw
			// InvalidCastException even for a non-null o holding a boxed long 5. For that reason
			// the cast in each line must name the same type as its <T>.
			__d.SendEvent<int> ((string) o, (int) o);
			__d.SendEvent<Vector2> ((string) o, (Vector2) o);
			__d.SendEvent<Vector3> ((string) o, (Vector3) o);
			__d.SendEvent<Vector4> ((string) o, (Vector4) o);
			__d.SendEvent<Quaternion> ((string) o, (Quaternion) o);
			__d.SendEvent<Keyframe> ((string) o, (Keyframe) o);
			__d.SendEvent<Bounds> ((string) o, (Bounds) o);
			__d.SendEvent<Color> ((string) o, (Color) o);
			__d.SendEvent<Rect> ((string) o, (Rect) o);
			__d.SendEvent<ContactPoint> ((string) o, (ContactPoint) o);
			__d.SendEvent<ContactPoint2D> ((string) o, (ContactPoint2D) o);
			// Collision is a class, so (Collision)o on null succeeds and passes null instead of
			// throwing as the struct and enum casts do. The line still serves only to name
			// SendEvent<Collision>, and Collision2D on the next line works the same way.
			__d.SendEvent<Collision> ((string) o, (Collision) o);
			__d.SendEvent<Collision2D> ((string) o, (Collision2D) o);
			__d.SendEvent<RaycastHit> ((string) o, (RaycastHit) o);
			__d.SendEvent<RaycastHit2D> ((string) o, (RaycastHit2D) o);
			// Space is an enum, and casting object to an enum unboxes just like the struct cases,
			// so on the null o it would behave like the bool line.
			__d.SendEvent<Space> ((string) o, (Space) o);
			// ActionType and the three e-prefixed types after it do not come from UnityEngine and
			// are written unqualified, so they resolve through the using directives above or the
			// global namespace. Each of them appears in 23 places in this class: once in each of
			// the six methods and once in each of the 17 groups. A rename or move has to reach
			// every one of those places.
			__d.SendEvent<ActionType> ((string) o, (ActionType) o);
			__d.SendEvent<eAINonBattle> ((string) o, (eAINonBattle) o);
			__d.SendEvent<eUnitCondition> ((string) o, (eUnitCondition) o);
			__d.SendEvent<eUnitStateType> ((string) o, (eUnitStateType) o);
		}

		/// <summary>
		/// Repeats the list above for the static Graph.SendGlobalEvent&lt;T&gt;, called through the
		/// type name so that no local receiver is needed. Its 22 type arguments follow the instance
		/// version line for line. A new type is therefore added at the same position in each of the
		/// six methods.
		/// </summary>
		private void NodeCanvas_Framework_Graph_SendGlobalEvent_2 ()
		{
			// With no receiver involved, the argument cast alone decides how far a call would get.
			// (bool)o unboxes null and throws, so a call to this method would end on this first
			// line and never reach the Collision and Collision2D lines further down.
			Graph.SendGlobalEvent<bool> ((string) o, (bool) o);
			Graph.SendGlobalEvent<float> ((string) o, (float) o);
			Graph.SendGlobalEvent<int> ((string) o, (int) o);
			Graph.SendGlobalEvent<Vector2> ((string) o, (Vector2) o);
			Graph.SendGlobalEvent<Vector3> ((string) o, (Vector3) o);
			Graph.SendGlobalEvent<Vector4> ((string) o, (Vector4) o);
			Graph.SendGlobalEvent<Quaternion> ((string) o, (Quaternion) o);
			Graph.SendGlobalEvent<Keyframe> ((string) o, (Keyframe) o);
			Graph.SendGlobalEvent<Bounds> ((string) o, (Bounds) o);
			Graph.SendGlobalEvent<Color> ((string) o, (Color) o);
			Graph.SendGlobalEvent<Rect> ((string) o, (Rect) o);
			Graph.SendGlobalEvent<ContactPoint> ((string) o, (ContactPoint) o);
			Graph.SendGlobalEvent<ContactPoint2D> ((string) o, (ContactPoint2D) o);
			Graph.SendGlobalEvent<Collision> ((string) o, (Collision) o);
			Graph.SendGlobalEvent<Collision2D> ((string) o, (Collision2D) o);
			Graph.SendGlobalEvent<RaycastHit> ((string) o, (RaycastHit) o);
			Graph.SendGlobalEvent<RaycastHit2D> ((string) o, (RaycastHit2D) o);
			Graph.SendGlobalEvent<Space> ((string) o, (Space) o);
			Graph.SendGlobalEvent<ActionType> ((string) o, (ActionType) o);
			Graph.SendGlobalEvent<eAINonBattle> ((string) o, (eAINonBattle) o);
			Graph.SendGlobalEvent<eUnitCondition> ((string) o, (eUnitCondition) o);
			Graph.SendGlobalEvent<eUnitStateType> ((string) o, (eUnitStateType) o);
		}

		/// <summary>
		/// Repeats the instance SendEvent&lt;T&gt; list with a GraphOwner receiver. These calls
		/// bind to the SendEvent&lt;T&gt; that GraphOwner exposes, so they are named through that
		/// type rather than left to the Graph list above, even though the arguments are identical.
		/// </summary>
		private void NodeCanvas_Framework_GraphOwner_SendEvent_1 ()
		{
			// Like the Graph local earlier, __d is a never-assigned GraphOwner. It only supplies
			// the static type used to resolve each SendEvent<T> call below.
			GraphOwner __d = null;
			__d.SendEvent<bool> ((string) o, (bool) o);
			__d.SendEvent<float> ((string) o, (float) o);
			__d.SendEvent<int> ((string) o, (int) o);
			__d.SendEvent<Vector2> ((string) o, (Vector2) o);
			__d.SendEvent<Vector3> ((string) o, (Vector3) o);
			__d.SendEvent<Vector4> ((string) o, (Vector4) o);
			__d.SendEvent<Quaternion> ((string) o, (Quaternion) o);
			__d.SendEvent<Keyframe> ((string) o, (Keyframe) o);
			__d.SendEvent<Bounds> ((string) o, (Bounds) o);
			__d.SendEvent<Color> ((string) o, (Color) o);
			__d.SendEvent<Rect> ((string) o, (Rect) o);
			__d.SendEvent<ContactPoint> ((string) o, (ContactPoint) o);
			__d.SendEvent<ContactPoint2D> ((string) o, (ContactPoint2D) o);
			__d.SendEvent<Collision> ((string) o, (Collision) o);
			__d.SendEvent<Collision2D> ((string) o, (Collision2D) o);
			__d.SendEvent<RaycastHit> ((string) o, (RaycastHit) o);
			__d.SendEvent<RaycastHit2D> ((string) o, (RaycastHit2D) o);
			__d.SendEvent<Space> ((string) o, (Space) o);
			__d.SendEvent<ActionType> ((string) o, (ActionType) o);
			__d.SendEvent<eAINonBattle> ((string) o, (eAINonBattle) o);
			__d.SendEvent<eUnitCondition> ((string) o, (eUnitCondition) o);
			__d.SendEvent<eUnitStateType> ((string) o, (eUnitStateType) o);
		}

		/// <summary>
		/// Static counterpart for GraphOwner.SendGlobalEvent&lt;T&gt;, again with the same 22 type
		/// arguments in the same order. Like the Graph static list it has no receiver, so a call
		/// here would stop only at the first unboxing cast, (bool)o.
		/// </summary>
		private void NodeCanvas_Framework_GraphOwner_SendGlobalEvent_2 ()
		{
			GraphOwner.SendGlobalEvent<bool> ((string) o, (bool) o);
			GraphOwner.SendGlobalEvent<float> ((string) o, (float) o);
			GraphOwner.SendGlobalEvent<int> ((string) o, (int) o);
			GraphOwner.SendGlobalEvent<Vector2> ((string) o, (Vector2) o);
			GraphOwner.SendGlobalEvent<Vector3> ((string) o, (Vector3) o);
			GraphOwner.SendGlobalEvent<Vector4> ((string) o, (Vector4) o);
			GraphOwner.SendGlobalEvent<Quaternion> ((string) o, (Quaternion) o);
			GraphOwner.SendGlobalEvent<Keyframe> ((string) o, (Keyframe) o);
			GraphOwner.SendGlobalEvent<Bounds> ((string) o, (Bounds) o);
			GraphOwner.SendGlobalEvent<Color> ((string) o, (Color) o);
			GraphOwner.SendGlobalEvent<Rect> ((string) o, (Rect) o);
			GraphOwner.SendGlobalEvent<ContactPoint> ((string) o, (ContactPoint) o);
			GraphOwner.SendGlobalEvent<ContactPoint2D> ((string) o, (ContactPoint2D) o);
			GraphOwner.SendGlobalEvent<Collision> ((string) o, (Collision) o);
			GraphOwner.SendGlobalEvent<Collision2D> ((string) o, (Collision2D) o);
			GraphOwner.SendGlobalEvent<RaycastHit> ((string) o, (RaycastHit) o);
			GraphOwner.SendGlobalEvent<RaycastHit2D> ((string) o, (RaycastHit2D) o);
			GraphOwner.SendGlobalEvent<Space> ((string) o, (Space) o);
			GraphOwner.SendGlobalEvent<ActionType> ((string) o, (ActionType) o);
			GraphOwner.SendGlobalEvent<eAINonBattle> ((string) o, (eAINonBattle) o);
			GraphOwner.SendGlobalEvent<eUnitCondition> ((string) o, (eUnitCondition) o);
			GraphOwner.SendGlobalEvent<eUnitStateType> ((string) o, (eUnitStateType) o);
		}


		/// <summary>
		/// Names IBlackboard.GetVariable&lt;T&gt; for the same 22 types. Each call passes only
		/// (string)o as its argument and discards the returned value. The local is typed as the
		/// interface, so each line names GetVariable&lt;T&gt; as IBlackboard exposes it, whichever
		/// class implements it.
		/// </summary>
		private void NodeCanvas_Framework_IBlackboard_GetVariable_1 ()
		{
			IBlackboard __i = null;
			// Unlike the SendEvent lists, nothing here unboxes. Each line passes a single null
			// string, and the type argument appears only in the explicit <T>. The result is thrown
			// away because the call is there only to name GetVariable<bool>.
			__i.GetVariable<bool> ((string) o);
			__i.GetVariable<float> ((string) o);
			__i.GetVariable<int> ((string) o);
			__i.GetVariable<Vector2> ((string) o);
			__i.GetVariable<Vector3> ((string) o);
			__i.GetVariable<Vector4> ((string) o);
			__i.GetVariable<Quaternion> ((string) o);
			__i.GetVariable<Keyframe> ((string) o);
			__i.GetVariable<Bounds> ((string) o);
			__i.GetVariable<Color> ((string) o);
			__i.GetVariable<Rect> ((string) o);
			__i.GetVariable<ContactPoint> ((string) o);
			__i.GetVariable<ContactPoint2D> ((string) o);
			__i.GetVariable<Collision> ((string) o);
			__i.GetVariable<Collision2D> ((string) o);
			__i.GetVariable<RaycastHit> ((string) o);
			__i.GetVariable<RaycastHit2D> ((string) o);
			__i.GetVariable<Space> ((string) o);
			__i.GetVariable<ActionType> ((string) o);
			__i.GetVariable<eAINonBattle> ((string) o);
			__i.GetVariable<eUnitCondition> ((string) o);
			__i.GetVariable<eUnitStateType> ((string) o);
		}

		/// <summary>
		/// Same shape as the list above but for IBlackboard.GetValue&lt;T&gt;: one null string
		/// argument, an explicit type argument and a discarded result, repeated for the 22 types in
		/// the shared order. Giving each generic member its own method keeps its list in one place
		/// when types are added or removed.
		/// </summary>
		private void NodeCanvas_Framework_IBlackboard_GetValue_2 ()
		{
			IBlackboard __i = null;
			__i.GetValue<bool> ((string) o);
			__i.GetValue<float> ((string) o);
			__i.GetValue<int> ((string) o);
			__i.GetValue<Vector2> ((string) o);
			__i.GetValue<Vector3> ((string) o);
			__i.GetValue<Vector4> ((string) o);
			__i.GetValue<Quaternion> ((string) o);
			__i.GetValue<Keyframe> ((string) o);
			__i.GetValue<Bounds> ((string) o);
			__i.GetValue<Color> ((string) o);
			__i.GetValue<Rect> ((string) o);
			__i.GetValue<ContactPoint> ((string) o);
			__i.GetValue<ContactPoint2D> ((string) o);
			__i.GetValue<Collision> ((string) o);
			__i.GetValue<Collision2D> ((string) o);
			__i.GetValue<RaycastHit> ((string) o);
			__i.GetValue<RaycastHit2D> ((string) o);
			__i.GetValue<Space> ((string) o);
			__i.GetValue<ActionType> ((string) o);
			__i.GetValue<eAINonBattle> ((string) o);
			__i.GetValue<eUnitCondition> ((string) o);
			// eUnitStateType closes this list, as it closes every method and group in the class.
			// Appending a new type after it in each place keeps the n-th entries aligned across
			// all lists.
			__i.GetValue<eUnitStateType> ((string) o);
		}

		private void CustomSpoof ()
		{
		}




		//Generated spoof types for NodeCanvas.Framework.BBParameter<T>

		private class NodeCanvas_Framework_BBParameter_Boolean : NodeCanvas.Framework.BBParameter<bool> { }
		/// <summary>
		/// Each class in this group derives from BBParameter&lt;T&gt; closed over one of the 22
		/// types and adds nothing, so its only effect is to put that closed base type into the
		/// build. Nothing in this file creates an instance. Names follow namespace, base type and
		/// the runtime name of the argument, which is why bool, float and int appear as Boolean,
		/// Single and Int32. A double entry, for example, would be
		/// NodeCanvas_Framework_BBParameter_Double deriving from BBParameter&lt;double&gt;.
		/// </summary>
		private class NodeCanvas_Framework_BBParameter_Single : NodeCanvas.Framework.BBParameter<float> { }
		private class NodeCanvas_Framework_BBParameter_Int32 : NodeCanvas.Framework.BBParameter<int> { }
		private class NodeCanvas_Framework_BBParameter_Vector2 : NodeCanvas.Framework.BBParameter<UnityEngine.Vector2> { }
		private class NodeCanvas_Framework_BBParameter_Vector3 : NodeCanvas.Framework.BBParameter<UnityEngine.Vector3> { }
		private class NodeCanvas_Framework_BBParameter_Vector4 : NodeCanvas.Framework.BBParameter<UnityEngine.Vector4> { }
		private class NodeCanvas_Framework_BBParameter_Quaternion : NodeCanvas.Framework.BBParameter<UnityEngine.Quaternion> { }
		private class NodeCanvas_Framework_BBParameter_Keyframe : NodeCanvas.Framework.BBParameter<UnityEngine.Keyframe> { }
		private class NodeCanvas_Framework_BBParameter_Bounds : NodeCanvas.Framework.BBParameter<UnityEngine.Bounds> { }
		private class NodeCanvas_Framework_BBParameter_Color : NodeCanvas.Framework.BBParameter<UnityEngine.Color> { }
		private class NodeCanvas_Framework_BBParameter_Rect : NodeCanvas.Framework.BBParameter<UnityEngine.Rect> { }
		private class NodeCanvas_Framework_BBParameter_ContactPoint : NodeCanvas.Framework.BBParameter<UnityEngine.ContactPoint> { }
		private class NodeCanvas_Framework_BBParameter_ContactPoint2D : NodeCanvas.Framework.BBParameter<UnityEngine.ContactPoint2D> { }
		private class NodeCanvas_Framework_BBParameter_Collision : NodeCanvas.Framework.BBParameter<UnityEngine.Collision> { }
		private class NodeCanvas_Framework_BBParameter_Collision2D : NodeCanvas.Framework.BBParameter<UnityEngine.Collision2D> { }
		private class NodeCanvas_Framework_BBParameter_RaycastHit : NodeCanvas.Framework.BBParameter<UnityEngine.RaycastHit> { }
		private class NodeCanvas_Framework_BBParameter_RaycastHit2D : NodeCanvas.Framework.BBParameter<UnityEngine.RaycastHit2D> { }
		private class NodeCanvas_Framework_BBParameter_Space : NodeCanvas.Framework.BBParameter<UnityEngine.Space> { }
		/// <summary>
		/// The class name ends in AIAttackMethod while its type argument is ActionType. In every
		/// group this entry has to be found by its base type argument rather than by its name
		/// suffix, and the same pairing repeats in all 17 groups.
		/// </summary>
		private class NodeCanvas_Framework_BBParameter_AIAttackMethod : NodeCanvas.Framework.BBParameter<ActionType> { }
		private class NodeCanvas_Framework_BBParameter_eAINonBattle : NodeCanvas.Framework.BBParameter<eAINonBattle> { }
		private class NodeCanvas_Framework_BBParameter_eUnitCondition : NodeCanvas.Framework.BBParameter<eUnitCondition> { }
		private class NodeCanvas_Framework_BBParameter_eUnitStateType : NodeCanvas.Framework.BBParameter<eUnitStateType> { }



		//Generated spoof types for NodeCanvas.Framework.Variable<T>

		private class NodeCanvas_Framework_Variable_Boolean : NodeCanvas.Framework.Variable<bool> { }
		/// <summary>
		/// Empty subclasses of Variable&lt;T&gt;, one per type in the shared list. Because each
		/// body is empty, C# gives each class an implicit parameterless constructor that calls
		/// base(). These lines therefore compile only while Variable&lt;T&gt; keeps an accessible
		/// parameterless constructor, is not sealed, and leaves no abstract member unimplemented.
		/// Changing any of that in the base breaks all 22 lines here at once, and the same rule
		/// binds every group below.
		/// </summary>
		private class NodeCanvas_Framework_Variable_Single : NodeCanvas.Framework.Variable<float> { }
		private class NodeCanvas_Framework_Variable_Int32 : NodeCanvas.Framework.Variable<int> { }
		private class NodeCanvas_Framework_Variable_Vector2 : NodeCanvas.Framework.Variable<UnityEngine.Vector2> { }
		private class NodeCanvas_Framework_Variable_Vector3 : NodeCanvas.Framework.Variable<UnityEngine.Vector3> { }
		private class NodeCanvas_Framework_Variable_Vector4 : NodeCanvas.Framework.Variable<UnityEngine.Vector4> { }
		private class NodeCanvas_Framework_Variable_Quaternion : NodeCanvas.Framework.Variable<UnityEngine.Quaternion> { }
		private class NodeCanvas_Framework_Variable_Keyframe : NodeCanvas.Framework.Variable<UnityEngine.Keyframe> { }
		private class NodeCanvas_Framework_Variable_Bounds : NodeCanvas.Framework.Variable<UnityEngine.Bounds> { }
		private class NodeCanvas_Framework_Variable_Color : NodeCanvas.Framework.Variable<UnityEngine.Color> { }
		private class NodeCanvas_Framework_Variable_Rect : NodeCanvas.Framework.Variable<UnityEngine.Rect> { }
		private class NodeCanvas_Framework_Variable_ContactPoint : NodeCanvas.Framework.Variable<UnityEngine.ContactPoint> { }
		private class NodeCanvas_Framework_Variable_ContactPoint2D : NodeCanvas.Framework.Variable<UnityEngine.ContactPoint2D> { }
		private class NodeCanvas_Framework_Variable_Collision : NodeCanvas.Framework.Variable<UnityEngine.Collision> { }
		private class NodeCanvas_Framework_Variable_Collision2D : NodeCanvas.Framework.Variable<UnityEngine.Collision2D> { }
		private class NodeCanvas_Framework_Variable_RaycastHit : NodeCanvas.Framework.Variable<UnityEngine.RaycastHit> { }
		private class NodeCanvas_Framework_Variable_RaycastHit2D : NodeCanvas.Framework.Variable<UnityEngine.RaycastHit2D> { }
		private class NodeCanvas_Framework_Variable_Space : NodeCanvas.Framework.Variable<UnityEngine.Space> { }
		private class NodeCanvas_Framework_Variable_AIAttackMethod : NodeCanvas.Framework.Variable<ActionType> { }
		private class NodeCanvas_Framework_Variable_eAINonBattle : NodeCanvas.Framework.Variable<eAINonBattle> { }
		private class NodeCanvas_Framework_Variable_eUnitCondition : NodeCanvas.Framework.Variable<eUnitCondition> { }
		private class NodeCanvas_Framework_Variable_eUnitStateType : NodeCanvas.Framework.Variable<eUnitStateType> { }



		//Generated spoof types for NodeCanvas.Framework.Internal.ReflectedAction<T>

		private class NodeCanvas_Framework_Internal_ReflectedAction_Boolean : NodeCanvas.Framework.Internal.ReflectedAction<bool> { }
		/// <summary>
		/// Closes ReflectedAction&lt;T&gt; from the NodeCanvas.Framework.Internal namespace over
		/// each of the 22 types. The base is written fully qualified even though that namespace is
		/// imported at the top, so the base names here do not depend on the using directives. Only
		/// the unqualified ActionType and e-prefixed arguments do.
		/// </summary>
		private class NodeCanvas_Framework_Internal_ReflectedAction_Single : NodeCanvas.Framework.Internal.ReflectedAction<float> { }
		private class NodeCanvas_Framework_Internal_ReflectedAction_Int32 : NodeCanvas.Framework.Internal.ReflectedAction<int> { }
		private class NodeCanvas_Framework_Internal_ReflectedAction_Vector2 : NodeCanvas.Framework.Internal.ReflectedAction<UnityEngine.Vector2> { }
		private class NodeCanvas_Framework_Internal_ReflectedAction_Vector3 : NodeCanvas.Framework.Internal.ReflectedAction<UnityEngine.Vector3> { }
		private class NodeCanvas_Framework_Internal_ReflectedAction_Vector4 : NodeCanvas.Framework.Internal.ReflectedAction<UnityEngine.Vector4> { }
		private class NodeCanvas_Framework_Internal_ReflectedAction_Quaternion : NodeCanvas.Framework.Internal.ReflectedAction<UnityEngine.Quaternion> { }
		private class NodeCanvas_Framework_Internal_ReflectedAction_Keyframe : NodeCanvas.Framework.Internal.ReflectedAction<UnityEngine.Keyframe> { }
		private class NodeCanvas_Framework_Internal_ReflectedAction_Bounds : NodeCanvas.Framework.Internal.ReflectedAction<UnityEngine.Bounds> { }
		private class NodeCanvas_Framework_Internal_ReflectedAction_Color : NodeCanvas.Framework.Internal.ReflectedAction<UnityEngine.Color> { }
		private class NodeCanvas_Framework_Internal_ReflectedAction_Rect : NodeCanvas.Framework.Internal.ReflectedAction<UnityEngine.Rect> { }
		private class NodeCanvas_Framework_Internal_ReflectedAction_ContactPoint : NodeCanvas.Framework.Internal.ReflectedAction<UnityEngine.ContactPoint> { }
		private class NodeCanvas_Framework_Internal_ReflectedAction_ContactPoint2D : NodeCanvas.Framework.Internal.ReflectedAction<UnityEngine.ContactPoint2D> { }
		private class NodeCanvas_Framework_Internal_ReflectedAction_Collision : NodeCanvas.Framework.Internal.ReflectedAction<UnityEngine.Collision> { }
		private class NodeCanvas_Framework_Internal_ReflectedAction_Collision2D : NodeCanvas.Framework.Internal.ReflectedAction<UnityEngine.Collision2D> { }
		private class NodeCanvas_Framework_Internal_ReflectedAction_RaycastHit : NodeCanvas.Framework.Internal.ReflectedAction<UnityEngine.RaycastHit> { }
		private class NodeCanvas_Framework_Internal_ReflectedAction_RaycastHit2D : NodeCanvas.Framework.Internal.ReflectedAction<UnityEngine.RaycastHit2D> { }
		private class NodeCanvas_Framework_Internal_ReflectedAction_Space : NodeCanvas.Framework.Internal.ReflectedAction<UnityEngine.Space> { }
		private class NodeCanvas_Framework_Internal_ReflectedAction_AIAttackMethod : NodeCanvas.Framework.Internal.ReflectedAction<ActionType> { }
		private class NodeCanvas_Framework_Internal_ReflectedAction_eAINonBattle : NodeCanvas.Framework.Internal.ReflectedAction<eAINonBattle> { }
		private class NodeCanvas_Framework_Internal_ReflectedAction_eUnitCondition : NodeCanvas.Framework.Internal.ReflectedAction<eUnitCondition> { }
		private class NodeCanvas_Framework_Internal_ReflectedAction_eUnitStateType : NodeCanvas.Framework.Internal.ReflectedAction<eUnitStateType> { }



		//Generated spoof types for NodeCanvas.Framework.Internal.ReflectedFunction<T>

		private class NodeCanvas_Framework_Internal_ReflectedFunction_Boolean : NodeCanvas.Framework.Internal.ReflectedFunction<bool> { }
		/// <summary>
		/// Same pattern for ReflectedFunction&lt;T&gt;. Every type argument has to satisfy whatever
		/// where-constraints this base declares, and a type that violates one fails to compile at
		/// its own line. A new entry should be checked against all 17 bases, because any one of
		/// them can reject it.
		/// </summary>
		private class NodeCanvas_Framework_Internal_ReflectedFunction_Single : NodeCanvas.Framework.Internal.ReflectedFunction<float> { }
		private class NodeCanvas_Framework_Internal_ReflectedFunction_Int32 : NodeCanvas.Framework.Internal.ReflectedFunction<int> { }
		private class NodeCanvas_Framework_Internal_ReflectedFunction_Vector2 : NodeCanvas.Framework.Internal.ReflectedFunction<UnityEngine.Vector2> { }
		private class NodeCanvas_Framework_Internal_ReflectedFunction_Vector3 : NodeCanvas.Framework.Internal.ReflectedFunction<UnityEngine.Vector3> { }
		private class NodeCanvas_Framework_Internal_ReflectedFunction_Vector4 : NodeCanvas.Framework.Internal.ReflectedFunction<UnityEngine.Vector4> { }
		private class NodeCanvas_Framework_Internal_ReflectedFunction_Quaternion : NodeCanvas.Framework.Internal.ReflectedFunction<UnityEngine.Quaternion> { }
		private class NodeCanvas_Framework_Internal_ReflectedFunction_Keyframe : NodeCanvas.Framework.Internal.ReflectedFunction<UnityEngine.Keyframe> { }
		private class NodeCanvas_Framework_Internal_ReflectedFunction_Bounds : NodeCanvas.Framework.Internal.ReflectedFunction<UnityEngine.Bounds> { }
		private class NodeCanvas_Framework_Internal_ReflectedFunction_Color : NodeCanvas.Framework.Internal.ReflectedFunction<UnityEngine.Color> { }
		private class NodeCanvas_Framework_Internal_ReflectedFunction_Rect : NodeCanvas.Framework.Internal.ReflectedFunction<UnityEngine.Rect> { }
		private class NodeCanvas_Framework_Internal_ReflectedFunction_ContactPoint : NodeCanvas.Framework.Internal.ReflectedFunction<UnityEngine.ContactPoint> { }
		private class NodeCanvas_Framework_Internal_ReflectedFunction_ContactPoint2D : NodeCanvas.Framework.Internal.ReflectedFunction<UnityEngine.ContactPoint2D> { }
		private class NodeCanvas_Framework_Internal_ReflectedFunction_Collision : NodeCanvas.Framework.Internal.ReflectedFunction<UnityEngine.Collision> { }
		private class NodeCanvas_Framework_Internal_ReflectedFunction_Collision2D : NodeCanvas.Framework.Internal.ReflectedFunction<UnityEngine.Collision2D> { }
		private class NodeCanvas_Framework_Internal_ReflectedFunction_RaycastHit : NodeCanvas.Framework.Internal.ReflectedFunction<UnityEngine.RaycastHit> { }
		private class NodeCanvas_Framework_Internal_ReflectedFunction_RaycastHit2D : NodeCanvas.Framework.Internal.ReflectedFunction<UnityEngine.RaycastHit2D> { }
		private class NodeCanvas_Framework_Internal_ReflectedFunction_Space : NodeCanvas.Framework.Internal.ReflectedFunction<UnityEngine.Space> { }
		private class NodeCanvas_Framework_Internal_ReflectedFunction_AIAttackMethod : NodeCanvas.Framework.Internal.ReflectedFunction<ActionType> { }
		private class NodeCanvas_Framework_Internal_ReflectedFunction_eAINonBattle : NodeCanvas.Framework.Internal.ReflectedFunction<eAINonBattle> { }
		private class NodeCanvas_Framework_Internal_ReflectedFunction_eUnitCondition : NodeCanvas.Framework.Internal.ReflectedFunction<eUnitCondition> { }
		private class NodeCanvas_Framework_Internal_ReflectedFunction_eUnitStateType : NodeCanvas.Framework.Internal.ReflectedFunction<eUnitStateType> { }



		//Generated spoof types for NodeCanvas.Tasks.Actions.AddElementToList<T>

		private class NodeCanvas_Tasks_Actions_AddElementToList_Boolean : NodeCanvas.Tasks.Actions.AddElementToList<bool> { }
		/// <summary>
		/// From here the bases are task classes in NodeCanvas.Tasks.Actions and, further down,
		/// NodeCanvas.Tasks.Conditions, both imported above. This group closes
		/// AddElementToList&lt;T&gt; over the 22 types. With 17 groups of 22 the class declares 374
		/// nested classes, and each new type adds 23 lines: 17 classes plus 6 calls.
		/// </summary>
		private class NodeCanvas_Tasks_Actions_AddElementToList_Single : NodeCanvas.Tasks.Actions.AddElementToList<float> { }
		private class NodeCanvas_Tasks_Actions_AddElementToList_Int32 : NodeCanvas.Tasks.Actions.AddElementToList<int> { }
		private class NodeCanvas_Tasks_Actions_AddElementToList_Vector2 : NodeCanvas.Tasks.Actions.AddElementToList<UnityEngine.Vector2> { }
		private class NodeCanvas_Tasks_Actions_AddElementToList_Vector3 : NodeCanvas.Tasks.Actions.AddElementToList<UnityEngine.Vector3> { }
		private class NodeCanvas_Tasks_Actions_AddElementToList_Vector4 : NodeCanvas.Tasks.Actions.AddElementToList<UnityEngine.Vector4> { }
		private class NodeCanvas_Tasks_Actions_AddElementToList_Quaternion : NodeCanvas.Tasks.Actions.AddElementToList<UnityEngine.Quaternion> { }
		private class NodeCanvas_Tasks_Actions_AddElementToList_Keyframe : NodeCanvas.Tasks.Actions.AddElementToList<UnityEngine.Keyframe> { }
		private class NodeCanvas_Tasks_Actions_AddElementToList_Bounds : NodeCanvas.Tasks.Actions.AddElementToList<UnityEngine.Bounds> { }
		private class NodeCanvas_Tasks_Actions_AddElementToList_Color : NodeCanvas.Tasks.Actions.AddElementToList<UnityEngine.Color> { }
		private class NodeCanvas_Tasks_Actions_AddElementToList_Rect : NodeCanvas.Tasks.Actions.AddElementToList<UnityEngine.Rect> { }
		private class NodeCanvas_Tasks_Actions_AddElementToList_ContactPoint : NodeCanvas.Tasks.Actions.AddElementToList<UnityEngine.ContactPoint> { }
		private class NodeCanvas_Tasks_Actions_AddElementToList_ContactPoint2D : NodeCanvas.Tasks.Actions.AddElementToList<UnityEngine.ContactPoint2D> { }
		private class NodeCanvas_Tasks_Actions_AddElementToList_Collision : NodeCanvas.Tasks.Actions.AddElementToList<UnityEngine.Collision> { }
		private class NodeCanvas_Tasks_Actions_AddElementToList_Collision2D : NodeCanvas.Tasks.Actions.AddElementToList<UnityEngine.Collision2D> { }
		private class NodeCanvas_Tasks_Actions_AddElementToList_RaycastHit : NodeCanvas.Tasks.Actions.AddElementToList<UnityEngine.RaycastHit> { }
		private class NodeCanvas_Tasks_Actions_AddElementToList_RaycastHit2D : NodeCanvas.Tasks.Actions.AddElementToList<UnityEngine.RaycastHit2D> { }
		private class NodeCanvas_Tasks_Actions_AddElementToList_Space : NodeCanvas.Tasks.Actions.AddElementToList<UnityEngine.Space> { }
		private class NodeCanvas_Tasks_Actions_AddElementToList_AIAttackMethod : NodeCanvas.Tasks.Actions.AddElementToList<ActionType> { }
		private class NodeCanvas_Tasks_Actions_AddElementToList_eAINonBattle : NodeCanvas.Tasks.Actions.AddElementToList<eAINonBattle> { }
		private class NodeCanvas_Tasks_Actions_AddElementToList_eUnitCondition : NodeCanvas.Tasks.Actions.AddElementToList<eUnitCondition> { }
		private class NodeCanvas_Tasks_Actions_AddElementToList_eUnitStateType : NodeCanvas.Tasks.Actions.AddElementToList<eUnitStateType> { }



		//Generated spoof types for NodeCanvas.Tasks.Actions.PickListElement<T>

		private class NodeCanvas_Tasks_Actions_PickListElement_Boolean : NodeCanvas.Tasks.Actions.PickListElement<bool> { }
		/// <summary>
		/// Closes PickListElement&lt;T&gt;. Each nested class is private and empty, so no code
		/// outside AOTDummy can name or create it. The declaration of the closed base is its entire
		/// effect.
		/// </summary>
		private class NodeCanvas_Tasks_Actions_PickListElement_Single : NodeCanvas.Tasks.Actions.PickListElement<float> { }
		private class NodeCanvas_Tasks_Actions_PickListElement_Int32 : NodeCanvas.Tasks.Actions.PickListElement<int> { }
		private class NodeCanvas_Tasks_Actions_PickListElement_Vector2 : NodeCanvas.Tasks.Actions.PickListElement<UnityEngine.Vector2> { }
		private class NodeCanvas_Tasks_Actions_PickListElement_Vector3 : NodeCanvas.Tasks.Actions.PickListElement<UnityEngine.Vector3> { }
		private class NodeCanvas_Tasks_Actions_PickListElement_Vector4 : NodeCanvas.Tasks.Actions.PickListElement<UnityEngine.Vector4> { }
		private class NodeCanvas_Tasks_Actions_PickListElement_Quaternion : NodeCanvas.Tasks.Actions.PickListElement<UnityEngine.Quaternion> { }
		private class NodeCanvas_Tasks_Actions_PickListElement_Keyframe : NodeCanvas.Tasks.Actions.PickListElement<UnityEngine.Keyframe> { }
		private class NodeCanvas_Tasks_Actions_PickListElement_Bounds : NodeCanvas.Tasks.Actions.PickListElement<UnityEngine.Bounds> { }
		private class NodeCanvas_Tasks_Actions_PickListElement_Color : NodeCanvas.Tasks.Actions.PickListElement<UnityEngine.Color> { }
		private class NodeCanvas_Tasks_Actions_PickListElement_Rect : NodeCanvas.Tasks.Actions.PickListElement<UnityEngine.Rect> { }
		private class NodeCanvas_Tasks_Actions_PickListElement_ContactPoint : NodeCanvas.Tasks.Actions.PickListElement<UnityEngine.ContactPoint> { }
		private class NodeCanvas_Tasks_Actions_PickListElement_ContactPoint2D : NodeCanvas.Tasks.Actions.PickListElement<UnityEngine.ContactPoint2D> { }
		private class NodeCanvas_Tasks_Actions_PickListElement_Collision : NodeCanvas.Tasks.Actions.PickListElement<UnityEngine.Collision> { }
		private class NodeCanvas_Tasks_Actions_PickListElement_Collision2D : NodeCanvas.Tasks.Actions.PickListElement<UnityEngine.Collision2D> { }
		private class NodeCanvas_Tasks_Actions_PickListElement_RaycastHit : NodeCanvas.Tasks.Actions.PickListElement<UnityEngine.RaycastHit> { }
		private class NodeCanvas_Tasks_Actions_PickListElement_RaycastHit2D : NodeCanvas.Tasks.Actions.PickListElement<UnityEngine.RaycastHit2D> { }
		private class NodeCanvas_Tasks_Actions_PickListElement_Space : NodeCanvas.Tasks.Actions.PickListElement<UnityEngine.Space> { }
		private class NodeCanvas_Tasks_Actions_PickListElement_AIAttackMethod : NodeCanvas.Tasks.Actions.PickListElement<ActionType> { }
		private class NodeCanvas_Tasks_Actions_PickListElement_eAINonBattle : NodeCanvas.Tasks.Actions.PickListElement<eAINonBattle> { }
		private class NodeCanvas_Tasks_Actions_PickListElement_eUnitCondition : NodeCanvas.Tasks.Actions.PickListElement<eUnitCondition> { }
		private class NodeCanvas_Tasks_Actions_PickListElement_eUnitStateType : NodeCanvas.Tasks.Actions.PickListElement<eUnitStateType> { }



		//Generated spoof types for NodeCanvas.Tasks.Actions.PickRandomListElement<T>

		private class NodeCanvas_Tasks_Actions_PickRandomListElement_Boolean : NodeCanvas.Tasks.Actions.PickRandomListElement<bool> { }
		/// <summary>
		/// Closes PickRandomListElement&lt;T&gt; for the shared list. Names stay unique within
		/// AOTDummy only through their base-type segment:
		/// NodeCanvas_Tasks_Actions_PickListElement_Int32 and
		/// NodeCanvas_Tasks_Actions_PickRandomListElement_Int32 differ only there. A new base needs
		/// a distinct middle segment for the same reason.
		/// </summary>
		private class NodeCanvas_Tasks_Actions_PickRandomListElement_Single : NodeCanvas.Tasks.Actions.PickRandomListElement<float> { }
		private class NodeCanvas_Tasks_Actions_PickRandomListElement_Int32 : NodeCanvas.Tasks.Actions.PickRandomListElement<int> { }
		private class NodeCanvas_Tasks_Actions_PickRandomListElement_Vector2 : NodeCanvas.Tasks.Actions.PickRandomListElement<UnityEngine.Vector2> { }
		private class NodeCanvas_Tasks_Actions_PickRandomListElement_Vector3 : NodeCanvas.Tasks.Actions.PickRandomListElement<UnityEngine.Vector3> { }
		private class NodeCanvas_Tasks_Actions_PickRandomListElement_Vector4 : NodeCanvas.Tasks.Actions.PickRandomListElement<UnityEngine.Vector4> { }
		private class NodeCanvas_Tasks_Actions_PickRandomListElement_Quaternion : NodeCanvas.Tasks.Actions.PickRandomListElement<UnityEngine.Quaternion> { }
		private class NodeCanvas_Tasks_Actions_PickRandomListElement_Keyframe : NodeCanvas.Tasks.Actions.PickRandomListElement<UnityEngine.Keyframe> { }
		private class NodeCanvas_Tasks_Actions_PickRandomListElement_Bounds : NodeCanvas.Tasks.Actions.PickRandomListElement<UnityEngine.Bounds> { }
		private class NodeCanvas_Tasks_Actions_PickRandomListElement_Color : NodeCanvas.Tasks.Actions.PickRandomListElement<UnityEngine.Color> { }
		private class NodeCanvas_Tasks_Actions_PickRandomListElement_Rect : NodeCanvas.Tasks.Actions.PickRandomListElement<UnityEngine.Rect> { }
		private class NodeCanvas_Tasks_Actions_PickRandomListElement_ContactPoint : NodeCanvas.Tasks.Actions.PickRandomListElement<UnityEngine.ContactPoint> { }
		private class NodeCanvas_Tasks_Actions_PickRandomListElement_ContactPoint2D : NodeCanvas.Tasks.Actions.PickRandomListElement<UnityEngine.ContactPoint2D> { }
		private class NodeCanvas_Tasks_Actions_PickRandomListElement_Collision : NodeCanvas.Tasks.Actions.PickRandomListElement<UnityEngine.Collision> { }
		private class NodeCanvas_Tasks_Actions_PickRandomListElement_Collision2D : NodeCanvas.Tasks.Actions.PickRandomListElement<UnityEngine.Collision2D> { }
		private class NodeCanvas_Tasks_Actions_PickRandomListElement_RaycastHit : NodeCanvas.Tasks.Actions.PickRandomListElement<UnityEngine.RaycastHit> { }
		private class NodeCanvas_Tasks_Actions_PickRandomListElement_RaycastHit2D : NodeCanvas.Tasks.Actions.PickRandomListElement<UnityEngine.RaycastHit2D> { }
		private class NodeCanvas_Tasks_Actions_PickRandomListElement_Space : NodeCanvas.Tasks.Actions.PickRandomListElement<UnityEngine.Space> { }
		private class NodeCanvas_Tasks_Actions_PickRandomListElement_AIAttackMethod : NodeCanvas.Tasks.Actions.PickRandomListElement<ActionType> { }
		private class NodeCanvas_Tasks_Actions_PickRandomListElement_eAINonBattle : NodeCanvas.Tasks.Actions.PickRandomListElement<eAINonBattle> { }
		private class NodeCanvas_Tasks_Actions_PickRandomListElement_eUnitCondition : NodeCanvas.Tasks.Actions.PickRandomListElement<eUnitCondition> { }
		private class NodeCanvas_Tasks_Actions_PickRandomListElement_eUnitStateType : NodeCanvas.Tasks.Actions.PickRandomListElement<eUnitStateType> { }



		//Generated spoof types for NodeCanvas.Tasks.Actions.RemoveElementFromList<T>

		private class NodeCanvas_Tasks_Actions_RemoveElementFromList_Boolean : NodeCanvas.Tasks.Actions.RemoveElementFromList<bool> { }
		/// <summary>
		/// Closes RemoveElementFromList&lt;T&gt;. Entries follow the method lists above exactly,
		/// from Boolean down to eUnitStateType, so the n-th line of any group and the n-th call in
		/// any method name the same type. For example, the eighth entry is Keyframe everywhere.
		/// </summary>
		private class NodeCanvas_Tasks_Actions_RemoveElementFromList_Single : NodeCanvas.Tasks.Actions.RemoveElementFromList<float> { }
		private class NodeCanvas_Tasks_Actions_RemoveElementFromList_Int32 : NodeCanvas.Tasks.Actions.RemoveElementFromList<int> { }
		private class NodeCanvas_Tasks_Actions_RemoveElementFromList_Vector2 : NodeCanvas.Tasks.Actions.RemoveElementFromList<UnityEngine.Vector2> { }
		private class NodeCanvas_Tasks_Actions_RemoveElementFromList_Vector3 : NodeCanvas.Tasks.Actions.RemoveElementFromList<UnityEngine.Vector3> { }
		private class NodeCanvas_Tasks_Actions_RemoveElementFromList_Vector4 : NodeCanvas.Tasks.Actions.RemoveElementFromList<UnityEngine.Vector4> { }
		private class NodeCanvas_Tasks_Actions_RemoveElementFromList_Quaternion : NodeCanvas.Tasks.Actions.RemoveElementFromList<UnityEngine.Quaternion> { }
		private class NodeCanvas_Tasks_Actions_RemoveElementFromList_Keyframe : NodeCanvas.Tasks.Actions.RemoveElementFromList<UnityEngine.Keyframe> { }
		private class NodeCanvas_Tasks_Actions_RemoveElementFromList_Bounds : NodeCanvas.Tasks.Actions.RemoveElementFromList<UnityEngine.Bounds> { }
		private class NodeCanvas_Tasks_Actions_RemoveElementFromList_Color : NodeCanvas.Tasks.Actions.RemoveElementFromList<UnityEngine.Color> { }
		private class NodeCanvas_Tasks_Actions_RemoveElementFromList_Rect : NodeCanvas.Tasks.Actions.RemoveElementFromList<UnityEngine.Rect> { }
		private class NodeCanvas_Tasks_Actions_RemoveElementFromList_ContactPoint : NodeCanvas.Tasks.Actions.RemoveElementFromList<UnityEngine.ContactPoint> { }
		private class NodeCanvas_Tasks_Actions_RemoveElementFromList_ContactPoint2D : NodeCanvas.Tasks.Actions.RemoveElementFromList<UnityEngine.ContactPoint2D> { }
		private class NodeCanvas_Tasks_Actions_RemoveElementFromList_Collision : NodeCanvas.Tasks.Actions.RemoveElementFromList<UnityEngine.Collision> { }
		private class NodeCanvas_Tasks_Actions_RemoveElementFromList_Collision2D : NodeCanvas.Tasks.Actions.RemoveElementFromList<UnityEngine.Collision2D> { }
		private class NodeCanvas_Tasks_Actions_RemoveElementFromList_RaycastHit : NodeCanvas.Tasks.Actions.RemoveElementFromList<UnityEngine.RaycastHit> { }
		private class NodeCanvas_Tasks_Actions_RemoveElementFromList_RaycastHit2D : NodeCanvas.Tasks.Actions.RemoveElementFromList<UnityEngine.RaycastHit2D> { }
		private class NodeCanvas_Tasks_Actions_RemoveElementFromList_Space : NodeCanvas.Tasks.Actions.RemoveElementFromList<UnityEngine.Space> { }
		private class NodeCanvas_Tasks_Actions_RemoveElementFromList_AIAttackMethod : NodeCanvas.Tasks.Actions.RemoveElementFromList<ActionType> { }
		private class NodeCanvas_Tasks_Actions_RemoveElementFromList_eAINonBattle : NodeCanvas.Tasks.Actions.RemoveElementFromList<eAINonBattle> { }
		private class NodeCanvas_Tasks_Actions_RemoveElementFromList_eUnitCondition : NodeCanvas.Tasks.Actions.RemoveElementFromList<eUnitCondition> { }
		private class NodeCanvas_Tasks_Actions_RemoveElementFromList_eUnitStateType : NodeCanvas.Tasks.Actions.RemoveElementFromList<eUnitStateType> { }



		//Generated spoof types for NodeCanvas.Tasks.Actions.SendEvent<T>

		private class NodeCanvas_Tasks_Actions_SendEvent_Boolean : NodeCanvas.Tasks.Actions.SendEvent<bool> { }
		/// <summary>
		/// This SendEvent&lt;T&gt; is the task class in NodeCanvas.Tasks.Actions, not the Graph or
		/// GraphOwner method called above. The fully qualified base keeps the two apart. Its 22
		/// closed types are declared here just as for the other task bases.
		/// </summary>
		private class NodeCanvas_Tasks_Actions_SendEvent_Single : NodeCanvas.Tasks.Actions.SendEvent<float> { }
		private class NodeCanvas_Tasks_Actions_SendEvent_Int32 : NodeCanvas.Tasks.Actions.SendEvent<int> { }
		private class NodeCanvas_Tasks_Actions_SendEvent_Vector2 : NodeCanvas.Tasks.Actions.SendEvent<UnityEngine.Vector2> { }
		private class NodeCanvas_Tasks_Actions_SendEvent_Vector3 : NodeCanvas.Tasks.Actions.SendEvent<UnityEngine.Vector3> { }
		private class NodeCanvas_Tasks_Actions_SendEvent_Vector4 : NodeCanvas.Tasks.Actions.SendEvent<UnityEngine.Vector4> { }
		private class NodeCanvas_Tasks_Actions_SendEvent_Quaternion : NodeCanvas.Tasks.Actions.SendEvent<UnityEngine.Quaternion> { }
		private class NodeCanvas_Tasks_Actions_SendEvent_Keyframe : NodeCanvas.Tasks.Actions.SendEvent<UnityEngine.Keyframe> { }
		private class NodeCanvas_Tasks_Actions_SendEvent_Bounds : NodeCanvas.Tasks.Actions.SendEvent<UnityEngine.Bounds> { }
		private class NodeCanvas_Tasks_Actions_SendEvent_Color : NodeCanvas.Tasks.Actions.SendEvent<UnityEngine.Color> { }
		private class NodeCanvas_Tasks_Actions_SendEvent_Rect : NodeCanvas.Tasks.Actions.SendEvent<UnityEngine.Rect> { }
		private class NodeCanvas_Tasks_Actions_SendEvent_ContactPoint : NodeCanvas.Tasks.Actions.SendEvent<UnityEngine.ContactPoint> { }
		private class NodeCanvas_Tasks_Actions_SendEvent_ContactPoint2D : NodeCanvas.Tasks.Actions.SendEvent<UnityEngine.ContactPoint2D> { }
		private class NodeCanvas_Tasks_Actions_SendEvent_Collision : NodeCanvas.Tasks.Actions.SendEvent<UnityEngine.Collision> { }
		private class NodeCanvas_Tasks_Actions_SendEvent_Collision2D : NodeCanvas.Tasks.Actions.SendEvent<UnityEngine.Collision2D> { }
		private class NodeCanvas_Tasks_Actions_SendEvent_RaycastHit : NodeCanvas.Tasks.Actions.SendEvent<UnityEngine.RaycastHit> { }
		private class NodeCanvas_Tasks_Actions_SendEvent_RaycastHit2D : NodeCanvas.Tasks.Actions.SendEvent<UnityEngine.RaycastHit2D> { }
		private class NodeCanvas_Tasks_Actions_SendEvent_Space : NodeCanvas.Tasks.Actions.SendEvent<UnityEngine.Space> { }
		private class NodeCanvas_Tasks_Actions_SendEvent_AIAttackMethod : NodeCanvas.Tasks.Actions.SendEvent<ActionType> { }
		private class NodeCanvas_Tasks_Actions_SendEvent_eAINonBattle : NodeCanvas.Tasks.Actions.SendEvent<eAINonBattle> { }
		private class NodeCanvas_Tasks_Actions_SendEvent_eUnitCondition : NodeCanvas.Tasks.Actions.SendEvent<eUnitCondition> { }
		private class NodeCanvas_Tasks_Actions_SendEvent_eUnitStateType : NodeCanvas.Tasks.Actions.SendEvent<eUnitStateType> { }



		//Generated spoof types for NodeCanvas.Tasks.Actions.SendMessage<T>

		private class NodeCanvas_Tasks_Actions_SendMessage_Boolean : NodeCanvas.Tasks.Actions.SendMessage<bool> { }
		/// <summary>
		/// Closes SendMessage&lt;T&gt; from NodeCanvas.Tasks.Actions over the shared list. In these
		/// classes the UnityEngine arguments are written with their namespace, so the groups would
		/// not depend on using UnityEngine. The method lists above do depend on it, since they
		/// write Vector2, Bounds and the rest bare.
		/// </summary>
		private class NodeCanvas_Tasks_Actions_SendMessage_Single : NodeCanvas.Tasks.Actions.SendMessage<float> { }
		private class NodeCanvas_Tasks_Actions_SendMessage_Int32 : NodeCanvas.Tasks.Actions.SendMessage<int> { }
		private class NodeCanvas_Tasks_Actions_SendMessage_Vector2 : NodeCanvas.Tasks.Actions.SendMessage<UnityEngine.Vector2> { }
		private class NodeCanvas_Tasks_Actions_SendMessage_Vector3 : NodeCanvas.Tasks.Actions.SendMessage<UnityEngine.Vector3> { }
		private class NodeCanvas_Tasks_Actions_SendMessage_Vector4 : NodeCanvas.Tasks.Actions.SendMessage<UnityEngine.Vector4> { }
		private class NodeCanvas_Tasks_Actions_SendMessage_Quaternion : NodeCanvas.Tasks.Actions.SendMessage<UnityEngine.Quaternion> { }
		private class NodeCanvas_Tasks_Actions_SendMessage_Keyframe : NodeCanvas.Tasks.Actions.SendMessage<UnityEngine.Keyframe> { }
		private class NodeCanvas_Tasks_Actions_SendMessage_Bounds : NodeCanvas.Tasks.Actions.SendMessage<UnityEngine.Bounds> { }
		private class NodeCanvas_Tasks_Actions_SendMessage_Color : NodeCanvas.Tasks.Actions.SendMessage<UnityEngine.Color> { }
		private class NodeCanvas_Tasks_Actions_SendMessage_Rect : NodeCanvas.Tasks.Actions.SendMessage<UnityEngine.Rect> { }
		private class NodeCanvas_Tasks_Actions_SendMessage_ContactPoint : NodeCanvas.Tasks.Actions.SendMessage<UnityEngine.ContactPoint> { }
		private class NodeCanvas_Tasks_Actions_SendMessage_ContactPoint2D : NodeCanvas.Tasks.Actions.SendMessage<UnityEngine.ContactPoint2D> { }
		private class NodeCanvas_Tasks_Actions_SendMessage_Collision : NodeCanvas.Tasks.Actions.SendMessage<UnityEngine.Collision> { }
		private class NodeCanvas_Tasks_Actions_SendMessage_Collision2D : NodeCanvas.Tasks.Actions.SendMessage<UnityEngine.Collision2D> { }
		private class NodeCanvas_Tasks_Actions_SendMessage_RaycastHit : NodeCanvas.Tasks.Actions.SendMessage<UnityEngine.RaycastHit> { }
		private class NodeCanvas_Tasks_Actions_SendMessage_RaycastHit2D : NodeCanvas.Tasks.Actions.SendMessage<UnityEngine.RaycastHit2D> { }
		private class NodeCanvas_Tasks_Actions_SendMessage_Space : NodeCanvas.Tasks.Actions.SendMessage<UnityEngine.Space> { }
		private class NodeCanvas_Tasks_Actions_SendMessage_AIAttackMethod : NodeCanvas.Tasks.Actions.SendMessage<ActionType> { }
		private class NodeCanvas_Tasks_Actions_SendMessage_eAINonBattle : NodeCanvas.Tasks.Actions.SendMessage<eAINonBattle> { }
		private class NodeCanvas_Tasks_Actions_SendMessage_eUnitCondition : NodeCanvas.Tasks.Actions.SendMessage<eUnitCondition> { }
		private class NodeCanvas_Tasks_Actions_SendMessage_eUnitStateType : NodeCanvas.Tasks.Actions.SendMessage<eUnitStateType> { }



		//Generated spoof types for NodeCanvas.Tasks.Actions.SetListElement<T>

		private class NodeCanvas_Tasks_Actions_SetListElement_Boolean : NodeCanvas.Tasks.Actions.SetListElement<bool> { }
		/// <summary>
		/// Closes SetListElement&lt;T&gt;. Together with AddElementToList, PickListElement,
		/// PickRandomListElement and RemoveElementFromList above, and ListContainsElement at the
		/// end, this makes six groups whose base name contains List. Each of them needs all 22
		/// entries kept in step.
		/// </summary>
		private class NodeCanvas_Tasks_Actions_SetListElement_Single : NodeCanvas.Tasks.Actions.SetListElement<float> { }
		private class NodeCanvas_Tasks_Actions_SetListElement_Int32 : NodeCanvas.Tasks.Actions.SetListElement<int> { }
		private class NodeCanvas_Tasks_Actions_SetListElement_Vector2 : NodeCanvas.Tasks.Actions.SetListElement<UnityEngine.Vector2> { }
		private class NodeCanvas_Tasks_Actions_SetListElement_Vector3 : NodeCanvas.Tasks.Actions.SetListElement<UnityEngine.Vector3> { }
		private class NodeCanvas_Tasks_Actions_SetListElement_Vector4 : NodeCanvas.Tasks.Actions.SetListElement<UnityEngine.Vector4> { }
		private class NodeCanvas_Tasks_Actions_SetListElement_Quaternion : NodeCanvas.Tasks.Actions.SetListElement<UnityEngine.Quaternion> { }
		private class NodeCanvas_Tasks_Actions_SetListElement_Keyframe : NodeCanvas.Tasks.Actions.SetListElement<UnityEngine.Keyframe> { }
		private class NodeCanvas_Tasks_Actions_SetListElement_Bounds : NodeCanvas.Tasks.Actions.SetListElement<UnityEngine.Bounds> { }
		private class NodeCanvas_Tasks_Actions_SetListElement_Color : NodeCanvas.Tasks.Actions.SetListElement<UnityEngine.Color> { }
		private class NodeCanvas_Tasks_Actions_SetListElement_Rect : NodeCanvas.Tasks.Actions.SetListElement<UnityEngine.Rect> { }
		private class NodeCanvas_Tasks_Actions_SetListElement_ContactPoint : NodeCanvas.Tasks.Actions.SetListElement<UnityEngine.ContactPoint> { }
		private class NodeCanvas_Tasks_Actions_SetListElement_ContactPoint2D : NodeCanvas.Tasks.Actions.SetListElement<UnityEngine.ContactPoint2D> { }
		private class NodeCanvas_Tasks_Actions_SetListElement_Collision : NodeCanvas.Tasks.Actions.SetListElement<UnityEngine.Collision> { }
		private class NodeCanvas_Tasks_Actions_SetListElement_Collision2D : NodeCanvas.Tasks.Actions.SetListElement<UnityEngine.Collision2D> { }
		private class NodeCanvas_Tasks_Actions_SetListElement_RaycastHit : NodeCanvas.Tasks.Actions.SetListElement<UnityEngine.RaycastHit> { }
		private class NodeCanvas_Tasks_Actions_SetListElement_RaycastHit2D : NodeCanvas.Tasks.Actions.SetListElement<UnityEngine.RaycastHit2D> { }
		private class NodeCanvas_Tasks_Actions_SetListElement_Space : NodeCanvas.Tasks.Actions.SetListElement<UnityEngine.Space> { }
		private class NodeCanvas_Tasks_Actions_SetListElement_AIAttackMethod : NodeCanvas.Tasks.Actions.SetListElement<ActionType> { }
		private class NodeCanvas_Tasks_Actions_SetListElement_eAINonBattle : NodeCanvas.Tasks.Actions.SetListElement<eAINonBattle> { }
		private class NodeCanvas_Tasks_Actions_SetListElement_eUnitCondition : NodeCanvas.Tasks.Actions.SetListElement<eUnitCondition> { }
		private class NodeCanvas_Tasks_Actions_SetListElement_eUnitStateType : NodeCanvas.Tasks.Actions.SetListElement<eUnitStateType> { }



		//Generated spoof types for NodeCanvas.Tasks.Actions.SetVariable<T>

		private class NodeCanvas_Tasks_Actions_SetVariable_Boolean : NodeCanvas.Tasks.Actions.SetVariable<bool> { }
		/// <summary>
		/// Closes SetVariable&lt;T&gt; over the shared list. The group carries the same 22 entries
		/// as Variable&lt;T&gt;, BBParameter&lt;T&gt; and CheckVariable&lt;T&gt;, so adding a type
		/// to one of them but missing another leaves those lists uneven.
		/// </summary>
		private class NodeCanvas_Tasks_Actions_SetVariable_Single : NodeCanvas.Tasks.Actions.SetVariable<float> { }
		private class NodeCanvas_Tasks_Actions_SetVariable_Int32 : NodeCanvas.Tasks.Actions.SetVariable<int> { }
		private class NodeCanvas_Tasks_Actions_SetVariable_Vector2 : NodeCanvas.Tasks.Actions.SetVariable<UnityEngine.Vector2> { }
		private class NodeCanvas_Tasks_Actions_SetVariable_Vector3 : NodeCanvas.Tasks.Actions.SetVariable<UnityEngine.Vector3> { }
		private class NodeCanvas_Tasks_Actions_SetVariable_Vector4 : NodeCanvas.Tasks.Actions.SetVariable<UnityEngine.Vector4> { }
		private class NodeCanvas_Tasks_Actions_SetVariable_Quaternion : NodeCanvas.Tasks.Actions.SetVariable<UnityEngine.Quaternion> { }
		private class NodeCanvas_Tasks_Actions_SetVariable_Keyframe : NodeCanvas.Tasks.Actions.SetVariable<UnityEngine.Keyframe> { }
		private class NodeCanvas_Tasks_Actions_SetVariable_Bounds : NodeCanvas.Tasks.Actions.SetVariable<UnityEngine.Bounds> { }
		private class NodeCanvas_Tasks_Actions_SetVariable_Color : NodeCanvas.Tasks.Actions.SetVariable<UnityEngine.Color> { }
		private class NodeCanvas_Tasks_Actions_SetVariable_Rect : NodeCanvas.Tasks.Actions.SetVariable<UnityEngine.Rect> { }
		private class NodeCanvas_Tasks_Actions_SetVariable_ContactPoint : NodeCanvas.Tasks.Actions.SetVariable<UnityEngine.ContactPoint> { }
		private class NodeCanvas_Tasks_Actions_SetVariable_ContactPoint2D : NodeCanvas.Tasks.Actions.SetVariable<UnityEngine.ContactPoint2D> { }
		private class NodeCanvas_Tasks_Actions_SetVariable_Collision : NodeCanvas.Tasks.Actions.SetVariable<UnityEngine.Collision> { }
		private class NodeCanvas_Tasks_Actions_SetVariable_Collision2D : NodeCanvas.Tasks.Actions.SetVariable<UnityEngine.Collision2D> { }
		private class NodeCanvas_Tasks_Actions_SetVariable_RaycastHit : NodeCanvas.Tasks.Actions.SetVariable<UnityEngine.RaycastHit> { }
		private class NodeCanvas_Tasks_Actions_SetVariable_RaycastHit2D : NodeCanvas.Tasks.Actions.SetVariable<UnityEngine.RaycastHit2D> { }
		private class NodeCanvas_Tasks_Actions_SetVariable_Space : NodeCanvas.Tasks.Actions.SetVariable<UnityEngine.Space> { }
		private class NodeCanvas_Tasks_Actions_SetVariable_AIAttackMethod : NodeCanvas.Tasks.Actions.SetVariable<ActionType> { }
		private class NodeCanvas_Tasks_Actions_SetVariable_eAINonBattle : NodeCanvas.Tasks.Actions.SetVariable<eAINonBattle> { }
		private class NodeCanvas_Tasks_Actions_SetVariable_eUnitCondition : NodeCanvas.Tasks.Actions.SetVariable<eUnitCondition> { }
		private class NodeCanvas_Tasks_Actions_SetVariable_eUnitStateType : NodeCanvas.Tasks.Actions.SetVariable<eUnitStateType> { }



		//Generated spoof types for NodeCanvas.Tasks.Conditions.CheckCSharpEvent<T>

		private class NodeCanvas_Tasks_Conditions_CheckCSharpEvent_Boolean : NodeCanvas.Tasks.Conditions.CheckCSharpEvent<bool> { }
		/// <summary>
		/// The remaining five groups close condition task classes from NodeCanvas.Tasks.Conditions,
		/// starting with CheckCSharpEvent&lt;T&gt;. They follow the same rules as the action
		/// groups: empty bodies, the implicit constructor's call to base(), and one entry per
		/// shared type.
		/// </summary>
		private class NodeCanvas_Tasks_Conditions_CheckCSharpEvent_Single : NodeCanvas.Tasks.Conditions.CheckCSharpEvent<float> { }
		private class NodeCanvas_Tasks_Conditions_CheckCSharpEvent_Int32 : NodeCanvas.Tasks.Conditions.CheckCSharpEvent<int> { }
		private class NodeCanvas_Tasks_Conditions_CheckCSharpEvent_Vector2 : NodeCanvas.Tasks.Conditions.CheckCSharpEvent<UnityEngine.Vector2> { }
		private class NodeCanvas_Tasks_Conditions_CheckCSharpEvent_Vector3 : NodeCanvas.Tasks.Conditions.CheckCSharpEvent<UnityEngine.Vector3> { }
		private class NodeCanvas_Tasks_Conditions_CheckCSharpEvent_Vector4 : NodeCanvas.Tasks.Conditions.CheckCSharpEvent<UnityEngine.Vector4> { }
		private class NodeCanvas_Tasks_Conditions_CheckCSharpEvent_Quaternion : NodeCanvas.Tasks.Conditions.CheckCSharpEvent<UnityEngine.Quaternion> { }
		private class NodeCanvas_Tasks_Conditions_CheckCSharpEvent_Keyframe : NodeCanvas.Tasks.Conditions.CheckCSharpEvent<UnityEngine.Keyframe> { }
		private class NodeCanvas_Tasks_Conditions_CheckCSharpEvent_Bounds : NodeCanvas.Tasks.Conditions.CheckCSharpEvent<UnityEngine.Bounds> { }
		private class NodeCanvas_Tasks_Conditions_CheckCSharpEvent_Color : NodeCanvas.Tasks.Conditions.CheckCSharpEvent<UnityEngine.Color> { }
		private class NodeCanvas_Tasks_Conditions_CheckCSharpEvent_Rect : NodeCanvas.Tasks.Conditions.CheckCSharpEvent<UnityEngine.Rect> { }
		private class NodeCanvas_Tasks_Conditions_CheckCSharpEvent_ContactPoint : NodeCanvas.Tasks.Conditions.CheckCSharpEvent<UnityEngine.ContactPoint> { }
		private class NodeCanvas_Tasks_Conditions_CheckCSharpEvent_ContactPoint2D : NodeCanvas.Tasks.Conditions.CheckCSharpEvent<UnityEngine.ContactPoint2D> { }
		private class NodeCanvas_Tasks_Conditions_CheckCSharpEvent_Collision : NodeCanvas.Tasks.Conditions.CheckCSharpEvent<UnityEngine.Collision> { }
		private class NodeCanvas_Tasks_Conditions_CheckCSharpEvent_Collision2D : NodeCanvas.Tasks.Conditions.CheckCSharpEvent<UnityEngine.Collision2D> { }
		private class NodeCanvas_Tasks_Conditions_CheckCSharpEvent_RaycastHit : NodeCanvas.Tasks.Conditions.CheckCSharpEvent<UnityEngine.RaycastHit> { }
		private class NodeCanvas_Tasks_Conditions_CheckCSharpEvent_RaycastHit2D : NodeCanvas.Tasks.Conditions.CheckCSharpEvent<UnityEngine.RaycastHit2D> { }
		private class NodeCanvas_Tasks_Conditions_CheckCSharpEvent_Space : NodeCanvas.Tasks.Conditions.CheckCSharpEvent<UnityEngine.Space> { }
		private class NodeCanvas_Tasks_Conditions_CheckCSharpEvent_AIAttackMethod : NodeCanvas.Tasks.Conditions.CheckCSharpEvent<ActionType> { }
		private class NodeCanvas_Tasks_Conditions_CheckCSharpEvent_eAINonBattle : NodeCanvas.Tasks.Conditions.CheckCSharpEvent<eAINonBattle> { }
		private class NodeCanvas_Tasks_Conditions_CheckCSharpEvent_eUnitCondition : NodeCanvas.Tasks.Conditions.CheckCSharpEvent<eUnitCondition> { }
		private class NodeCanvas_Tasks_Conditions_CheckCSharpEvent_eUnitStateType : NodeCanvas.Tasks.Conditions.CheckCSharpEvent<eUnitStateType> { }



		//Generated spoof types for NodeCanvas.Tasks.Conditions.CheckEvent<T>

		private class NodeCanvas_Tasks_Conditions_CheckEvent_Boolean : NodeCanvas.Tasks.Conditions.CheckEvent<bool> { }
		/// <summary>
		/// Closes CheckEvent&lt;T&gt;. With this group, the event-named bases are
		/// SendEvent&lt;T&gt;, CheckCSharpEvent&lt;T&gt;, CheckEvent&lt;T&gt; and
		/// CheckStaticCSharpEvent&lt;T&gt;. Alongside the four event methods at the top, all eight
		/// use the same 22 arguments.
		/// </summary>
		private class NodeCanvas_Tasks_Conditions_CheckEvent_Single : NodeCanvas.Tasks.Conditions.CheckEvent<float> { }
		private class NodeCanvas_Tasks_Conditions_CheckEvent_Int32 : NodeCanvas.Tasks.Conditions.CheckEvent<int> { }
		private class NodeCanvas_Tasks_Conditions_CheckEvent_Vector2 : NodeCanvas.Tasks.Conditions.CheckEvent<UnityEngine.Vector2> { }
		private class NodeCanvas_Tasks_Conditions_CheckEvent_Vector3 : NodeCanvas.Tasks.Conditions.CheckEvent<UnityEngine.Vector3> { }
		private class NodeCanvas_Tasks_Conditions_CheckEvent_Vector4 : NodeCanvas.Tasks.Conditions.CheckEvent<UnityEngine.Vector4> { }
		private class NodeCanvas_Tasks_Conditions_CheckEvent_Quaternion : NodeCanvas.Tasks.Conditions.CheckEvent<UnityEngine.Quaternion> { }
		private class NodeCanvas_Tasks_Conditions_CheckEvent_Keyframe : NodeCanvas.Tasks.Conditions.CheckEvent<UnityEngine.Keyframe> { }
		private class NodeCanvas_Tasks_Conditions_CheckEvent_Bounds : NodeCanvas.Tasks.Conditions.CheckEvent<UnityEngine.Bounds> { }
		private class NodeCanvas_Tasks_Conditions_CheckEvent_Color : NodeCanvas.Tasks.Conditions.CheckEvent<UnityEngine.Color> { }
		private class NodeCanvas_Tasks_Conditions_CheckEvent_Rect : NodeCanvas.Tasks.Conditions.CheckEvent<UnityEngine.Rect> { }
		private class NodeCanvas_Tasks_Conditions_CheckEvent_ContactPoint : NodeCanvas.Tasks.Conditions.CheckEvent<UnityEngine.ContactPoint> { }
		private class NodeCanvas_Tasks_Conditions_CheckEvent_ContactPoint2D : NodeCanvas.Tasks.Conditions.CheckEvent<UnityEngine.ContactPoint2D> { }
		private class NodeCanvas_Tasks_Conditions_CheckEvent_Collision : NodeCanvas.Tasks.Conditions.CheckEvent<UnityEngine.Collision> { }
		private class NodeCanvas_Tasks_Conditions_CheckEvent_Collision2D : NodeCanvas.Tasks.Conditions.CheckEvent<UnityEngine.Collision2D> { }
		private class NodeCanvas_Tasks_Conditions_CheckEvent_RaycastHit : NodeCanvas.Tasks.Conditions.CheckEvent<UnityEngine.RaycastHit> { }
		private class NodeCanvas_Tasks_Conditions_CheckEvent_RaycastHit2D : NodeCanvas.Tasks.Conditions.CheckEvent<UnityEngine.RaycastHit2D> { }
		private class NodeCanvas_Tasks_Conditions_CheckEvent_Space : NodeCanvas.Tasks.Conditions.CheckEvent<UnityEngine.Space> { }
		private class NodeCanvas_Tasks_Conditions_CheckEvent_AIAttackMethod : NodeCanvas.Tasks.Conditions.CheckEvent<ActionType> { }
		private class NodeCanvas_Tasks_Conditions_CheckEvent_eAINonBattle : NodeCanvas.Tasks.Conditions.CheckEvent<eAINonBattle> { }
		private class NodeCanvas_Tasks_Conditions_CheckEvent_eUnitCondition : NodeCanvas.Tasks.Conditions.CheckEvent<eUnitCondition> { }
		private class NodeCanvas_Tasks_Conditions_CheckEvent_eUnitStateType : NodeCanvas.Tasks.Conditions.CheckEvent<eUnitStateType> { }



		//Generated spoof types for NodeCanvas.Tasks.Conditions.CheckStaticCSharpEvent<T>

		private class NodeCanvas_Tasks_Conditions_CheckStaticCSharpEvent_Boolean : NodeCanvas.Tasks.Conditions.CheckStaticCSharpEvent<bool> { }
		/// <summary>
		/// Closes CheckStaticCSharpEvent&lt;T&gt;. Each name embeds both its base type and its
		/// argument, so a rename of either has to be repeated across all 22 lines to keep the
		/// pattern. The compiler itself requires only that the names be unique.
		/// </summary>
		private class NodeCanvas_Tasks_Conditions_CheckStaticCSharpEvent_Single : NodeCanvas.Tasks.Conditions.CheckStaticCSharpEvent<float> { }
		private class NodeCanvas_Tasks_Conditions_CheckStaticCSharpEvent_Int32 : NodeCanvas.Tasks.Conditions.CheckStaticCSharpEvent<int> { }
		private class NodeCanvas_Tasks_Conditions_CheckStaticCSharpEvent_Vector2 : NodeCanvas.Tasks.Conditions.CheckStaticCSharpEvent<UnityEngine.Vector2> { }
		private class NodeCanvas_Tasks_Conditions_CheckStaticCSharpEvent_Vector3 : NodeCanvas.Tasks.Conditions.CheckStaticCSharpEvent<UnityEngine.Vector3> { }
		private class NodeCanvas_Tasks_Conditions_CheckStaticCSharpEvent_Vector4 : NodeCanvas.Tasks.Conditions.CheckStaticCSharpEvent<UnityEngine.Vector4> { }
		private class NodeCanvas_Tasks_Conditions_CheckStaticCSharpEvent_Quaternion : NodeCanvas.Tasks.Conditions.CheckStaticCSharpEvent<UnityEngine.Quaternion> { }
		private class NodeCanvas_Tasks_Conditions_CheckStaticCSharpEvent_Keyframe : NodeCanvas.Tasks.Conditions.CheckStaticCSharpEvent<UnityEngine.Keyframe> { }
		private class NodeCanvas_Tasks_Conditions_CheckStaticCSharpEvent_Bounds : NodeCanvas.Tasks.Conditions.CheckStaticCSharpEvent<UnityEngine.Bounds> { }
		private class NodeCanvas_Tasks_Conditions_CheckStaticCSharpEvent_Color : NodeCanvas.Tasks.Conditions.CheckStaticCSharpEvent<UnityEngine.Color> { }
		private class NodeCanvas_Tasks_Conditions_CheckStaticCSharpEvent_Rect : NodeCanvas.Tasks.Conditions.CheckStaticCSharpEvent<UnityEngine.Rect> { }
		private class NodeCanvas_Tasks_Conditions_CheckStaticCSharpEvent_ContactPoint : NodeCanvas.Tasks.Conditions.CheckStaticCSharpEvent<UnityEngine.ContactPoint> { }
		private class NodeCanvas_Tasks_Conditions_CheckStaticCSharpEvent_ContactPoint2D : NodeCanvas.Tasks.Conditions.CheckStaticCSharpEvent<UnityEngine.ContactPoint2D> { }
		private class NodeCanvas_Tasks_Conditions_CheckStaticCSharpEvent_Collision : NodeCanvas.Tasks.Conditions.CheckStaticCSharpEvent<UnityEngine.Collision> { }
		private class NodeCanvas_Tasks_Conditions_CheckStaticCSharpEvent_Collision2D : NodeCanvas.Tasks.Conditions.CheckStaticCSharpEvent<UnityEngine.Collision2D> { }
		private class NodeCanvas_Tasks_Conditions_CheckStaticCSharpEvent_RaycastHit : NodeCanvas.Tasks.Conditions.CheckStaticCSharpEvent<UnityEngine.RaycastHit> { }
		private class NodeCanvas_Tasks_Conditions_CheckStaticCSharpEvent_RaycastHit2D : NodeCanvas.Tasks.Conditions.CheckStaticCSharpEvent<UnityEngine.RaycastHit2D> { }
		private class NodeCanvas_Tasks_Conditions_CheckStaticCSharpEvent_Space : NodeCanvas.Tasks.Conditions.CheckStaticCSharpEvent<UnityEngine.Space> { }
		private class NodeCanvas_Tasks_Conditions_CheckStaticCSharpEvent_AIAttackMethod : NodeCanvas.Tasks.Conditions.CheckStaticCSharpEvent<ActionType> { }
		private class NodeCanvas_Tasks_Conditions_CheckStaticCSharpEvent_eAINonBattle : NodeCanvas.Tasks.Conditions.CheckStaticCSharpEvent<eAINonBattle> { }
		private class NodeCanvas_Tasks_Conditions_CheckStaticCSharpEvent_eUnitCondition : NodeCanvas.Tasks.Conditions.CheckStaticCSharpEvent<eUnitCondition> { }
		private class NodeCanvas_Tasks_Conditions_CheckStaticCSharpEvent_eUnitStateType : NodeCanvas.Tasks.Conditions.CheckStaticCSharpEvent<eUnitStateType> { }



		//Generated spoof types for NodeCanvas.Tasks.Conditions.CheckVariable<T>

		private class NodeCanvas_Tasks_Conditions_CheckVariable_Boolean : NodeCanvas.Tasks.Conditions.CheckVariable<bool> { }
		/// <summary>
		/// Closes CheckVariable&lt;T&gt; for the shared list. Like every group it declares types
		/// only and adds no field, method or attribute, so nothing here changes how
		/// CheckVariable&lt;T&gt; behaves when it runs.
		/// </summary>
		private class NodeCanvas_Tasks_Conditions_CheckVariable_Single : NodeCanvas.Tasks.Conditions.CheckVariable<float> { }
		private class NodeCanvas_Tasks_Conditions_CheckVariable_Int32 : NodeCanvas.Tasks.Conditions.CheckVariable<int> { }
		private class NodeCanvas_Tasks_Conditions_CheckVariable_Vector2 : NodeCanvas.Tasks.Conditions.CheckVariable<UnityEngine.Vector2> { }
		private class NodeCanvas_Tasks_Conditions_CheckVariable_Vector3 : NodeCanvas.Tasks.Conditions.CheckVariable<UnityEngine.Vector3> { }
		private class NodeCanvas_Tasks_Conditions_CheckVariable_Vector4 : NodeCanvas.Tasks.Conditions.CheckVariable<UnityEngine.Vector4> { }
		private class NodeCanvas_Tasks_Conditions_CheckVariable_Quaternion : NodeCanvas.Tasks.Conditions.CheckVariable<UnityEngine.Quaternion> { }
		private class NodeCanvas_Tasks_Conditions_CheckVariable_Keyframe : NodeCanvas.Tasks.Conditions.CheckVariable<UnityEngine.Keyframe> { }
		private class NodeCanvas_Tasks_Conditions_CheckVariable_Bounds : NodeCanvas.Tasks.Conditions.CheckVariable<UnityEngine.Bounds> { }
		private class NodeCanvas_Tasks_Conditions_CheckVariable_Color : NodeCanvas.Tasks.Conditions.CheckVariable<UnityEngine.Color> { }
		private class NodeCanvas_Tasks_Conditions_CheckVariable_Rect : NodeCanvas.Tasks.Conditions.CheckVariable<UnityEngine.Rect> { }
		private class NodeCanvas_Tasks_Conditions_CheckVariable_ContactPoint : NodeCanvas.Tasks.Conditions.CheckVariable<UnityEngine.ContactPoint> { }
		private class NodeCanvas_Tasks_Conditions_CheckVariable_ContactPoint2D : NodeCanvas.Tasks.Conditions.CheckVariable<UnityEngine.ContactPoint2D> { }
		private class NodeCanvas_Tasks_Conditions_CheckVariable_Collision : NodeCanvas.Tasks.Conditions.CheckVariable<UnityEngine.Collision> { }
		private class NodeCanvas_Tasks_Conditions_CheckVariable_Collision2D : NodeCanvas.Tasks.Conditions.CheckVariable<UnityEngine.Collision2D> { }
		private class NodeCanvas_Tasks_Conditions_CheckVariable_RaycastHit : NodeCanvas.Tasks.Conditions.CheckVariable<UnityEngine.RaycastHit> { }
		private class NodeCanvas_Tasks_Conditions_CheckVariable_RaycastHit2D : NodeCanvas.Tasks.Conditions.CheckVariable<UnityEngine.RaycastHit2D> { }
		private class NodeCanvas_Tasks_Conditions_CheckVariable_Space : NodeCanvas.Tasks.Conditions.CheckVariable<UnityEngine.Space> { }
		private class NodeCanvas_Tasks_Conditions_CheckVariable_AIAttackMethod : NodeCanvas.Tasks.Conditions.CheckVariable<ActionType> { }
		private class NodeCanvas_Tasks_Conditions_CheckVariable_eAINonBattle : NodeCanvas.Tasks.Conditions.CheckVariable<eAINonBattle> { }
		private class NodeCanvas_Tasks_Conditions_CheckVariable_eUnitCondition : NodeCanvas.Tasks.Conditions.CheckVariable<eUnitCondition> { }
		private class NodeCanvas_Tasks_Conditions_CheckVariable_eUnitStateType : NodeCanvas.Tasks.Conditions.CheckVariable<eUnitStateType> { }



		//Generated spoof types for NodeCanvas.Tasks.Conditions.ListContainsElement<T>

		private class NodeCanvas_Tasks_Conditions_ListContainsElement_Boolean : NodeCanvas.Tasks.Conditions.ListContainsElement<bool> { }
		/// <summary>
		/// Last group: closes ListContainsElement&lt;T&gt; over the same 22 types, ending with
		/// eUnitStateType as every list in the class does. A new base would be added as another
		/// group of 22 in the same naming pattern. A new type would be one more line at the end of
		/// each of the 17 groups and each of the 6 methods.
		/// </summary>
		private class NodeCanvas_Tasks_Conditions_ListContainsElement_Single : NodeCanvas.Tasks.Conditions.ListContainsElement<float> { }
		private class NodeCanvas_Tasks_Conditions_ListContainsElement_Int32 : NodeCanvas.Tasks.Conditions.ListContainsElement<int> { }
		private class NodeCanvas_Tasks_Conditions_ListContainsElement_Vector2 : NodeCanvas.Tasks.Conditions.ListContainsElement<UnityEngine.Vector2> { }
		private class NodeCanvas_Tasks_Conditions_ListContainsElement_Vector3 : NodeCanvas.Tasks.Conditions.ListContainsElement<UnityEngine.Vector3> { }
		private class NodeCanvas_Tasks_Conditions_ListContainsElement_Vector4 : NodeCanvas.Tasks.Conditions.ListContainsElement<UnityEngine.Vector4> { }
		private class NodeCanvas_Tasks_Conditions_ListContainsElement_Quaternion : NodeCanvas.Tasks.Conditions.ListContainsElement<UnityEngine.Quaternion> { }
		private class NodeCanvas_Tasks_Conditions_ListContainsElement_Keyframe : NodeCanvas.Tasks.Conditions.ListContainsElement<UnityEngine.Keyframe> { }
		private class NodeCanvas_Tasks_Conditions_ListContainsElement_Bounds : NodeCanvas.Tasks.Conditions.ListContainsElement<UnityEngine.Bounds> { }
		private class NodeCanvas_Tasks_Conditions_ListContainsElement_Color : NodeCanvas.Tasks.Conditions.ListContainsElement<UnityEngine.Color> { }
		private class NodeCanvas_Tasks_Conditions_ListContainsElement_Rect : NodeCanvas.Tasks.Conditions.ListContainsElement<UnityEngine.Rect> { }
		private class NodeCanvas_Tasks_Conditions_ListContainsElement_ContactPoint : NodeCanvas.Tasks.Conditions.ListContainsElement<UnityEngine.ContactPoint> { }
		private class NodeCanvas_Tasks_Conditions_ListContainsElement_ContactPoint2D : NodeCanvas.Tasks.Conditions.ListContainsElement<UnityEngine.ContactPoint2D> { }
		private class NodeCanvas_Tasks_Conditions_ListContainsElement_Collision : NodeCanvas.Tasks.Conditions.ListContainsElement<UnityEngine.Collision> { }
		private class NodeCanvas_Tasks_Conditions_ListContainsElement_Collision2D : NodeCanvas.Tasks.Conditions.ListContainsElement<UnityEngine.Collision2D> { }
		private class NodeCanvas_Tasks_Conditions_ListContainsElement_RaycastHit : NodeCanvas.Tasks.Conditions.ListContainsElement<UnityEngine.RaycastHit> { }
		private class NodeCanvas_Tasks_Conditions_ListContainsElement_RaycastHit2D : NodeCanvas.Tasks.Conditions.ListContainsElement<UnityEngine.RaycastHit2D> { }
		private class NodeCanvas_Tasks_Conditions_ListContainsElement_Space : NodeCanvas.Tasks.Conditions.ListContainsElement<UnityEngine.Space> { }
		private class NodeCanvas_Tasks_Conditions_ListContainsElement_AIAttackMethod : NodeCanvas.Tasks.Conditions.ListContainsElement<ActionType> { }
		private class NodeCanvas_Tasks_Conditions_ListContainsElement_eAINonBattle : NodeCanvas.Tasks.Conditions.ListContainsElement<eAINonBattle> { }
		private class NodeCanvas_Tasks_Conditions_ListContainsElement_eUnitCondition : NodeCanvas.Tasks.Conditions.ListContainsElement<eUnitCondition> { }
		private class NodeCanvas_Tasks_Conditions_ListContainsElement_eUnitStateType : NodeCanvas.Tasks.Conditions.ListContainsElement<eUnitStateType> { }


	}
}
