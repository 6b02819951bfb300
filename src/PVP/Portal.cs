/*
 * Group-tagged portal marker that caches its world position as a Vector2 at Awake.
 */
using UnityEngine;

namespace PVP
{
	public class Portal : MonoBehaviour
	{
		public enum GROUP
		{
			NOTHING = 0,
			A,
			B,
			C,
			D,
			E,
			F,
			G,
		}
		public GROUP _group;
		public Vector2 _Pos { get; set; }

		void Awake()
		{
			_Pos = transform.position;
		}
	}
}
