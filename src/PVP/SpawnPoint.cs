/*
 * Inspector-configured spawn marker, giving index, type, unit ID, team color, facing and unit
 * count. Its world position is cached as a Vector2 at Awake.
 */
using Share.Packet.NGame.NLocation.NIdentity;
using Share.Standard.NGame.NLogic.NGroup;
using UnityEngine;

namespace PVP
{
	public class SpawnPoint : MonoBehaviour
	{
		public enum Type
		{
			NONE,
			PLAYER,
			MONSTER,
			NEUTRALITY,
		}

		/// <summary>
		/// BLUE is 0 and RED is 1; Well.GetSpawnPoint compares its index against RED's value.
		/// </summary>
		public enum Color
		{
			BLUE,
			RED,
		}

		[SerializeField]
		private int _index;
		[SerializeField]
		private Type _type;
		[SerializeField]
		private int _unitID;
		[SerializeField]
		private Color _color;
		[SerializeField]
		private eUnitDir _dir = eUnitDir.right;
		[SerializeField]
		private int _unitCount = 1;

		public eUnitDir _Dir => _dir;
		public int _Index => _index;
		public Type _Type => _type;
		public int _UnitID => _unitID;
		public int _UnitCount => _unitCount;
		public Color _Color => _color;
		public Vector2 _Pos { get; set; }

		void Awake()
		{
			_Pos = transform.position;
		}
	}
}
