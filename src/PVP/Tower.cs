/*
 * Tower prop that wraps a FieldObject.Tower actor. Team, line effects and setup are forwarded to
 * that actor. Init sizes the box collider to the domination area from the PvpTeamMatchRule table.
 */
using UnityEngine;
using DataTable;
using Share.Standard.NGame.NLogic.NGroup;

namespace PVP
{
	public class Tower : Prop
	{
		FieldObject.Tower _tower;
		GameObject _bottom;
		public GameObject _Bottom => _bottom;

		public E_Team.Enum _Team
		{
			get
			{
				return _TowerActor._UnitTeamColor;
			}
			private set
			{
				_TowerActor.SetTeamColor(value);
			}
		}
		public Actor _TowerActor => _tower;
		
		void Awake()
		{
			_tower = GetComponent<FieldObject.Tower>();

			CreateBottom();
		}

		void CreateBottom()
		{
			_bottom = new GameObject();
			_bottom.transform.parent = _Transform;
			//중심점 바꿔보니 몬스터 소환한 위치에서 이동을 안함..
			_bottom.transform.localPosition = new Vector3(0, -1.0f);
		}

		private void SetColliderSize()
		{
			BoxCollider2D collider = GetComponent<BoxCollider2D>();
			collider.size = new Vector2(CalcColliderSize(), collider.size.y);
		}

		/// <summary>
		/// 지배 영역 사이즈입니다.
		/// </summary>
		private int CalcColliderSize()
		{
			// The width is double the area, truncated. For example, a table value of 1700 gives
			// 1.7, which doubles to 3.4 and becomes 3.
			return (int)(TransFloatSize() * 2.0f);
		}

		/// <summary>
		/// 지배 영역 사이즈입니다.
		/// </summary>
		private float TransFloatSize()
		{
			// The table value is divided by 1000, so a value of 2500 becomes 2.5.
			return GameData.GetTable<PvpTeamMatchRule>().GetValue("Tower_DominArea") / 1000.0f;
		}

		public override void Init()
		{
			// Initializes the actor first, then sets the collider width; the collider keeps its
			// original height.
			_tower.Init(_tower, _Transform.parent);
			SetColliderSize();
		}
				
		public override void SetUp()
		{
			_tower.Setup();
		}

		public void SetLineEffect(uint uID, Unit target)
		{
			_tower.SetLineEffect(uID, target);
		}

		public void RemoveLineEffect(uint uID)
		{
			_tower.RemoveLineEffect(uID);
		}

		public void SetTeam(E_Team.Enum team)
		{
			_Team = team;
		
			// Any team other than Blue or Red changes only the actor's color, not its visual
			// state.
			if (team == E_Team.Enum.Blue)
			{
				_tower.ChangeStateBlue();
			}
			else if (team == E_Team.Enum.Red)
			{
				_tower.ChangeStateRed();
			}
		}
	}
}
