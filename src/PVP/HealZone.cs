/*
 * Zone that starts the repeating trigger for local player units of a matching team. Its interval
 * comes from the FieldObject table row 600.
 */
using Share.Standard.NGame.NLogic.NGroup;
using UnityEngine;

namespace PVP
{
	public class HealZone : Prop
	{
		[SerializeField]
		private E_Team.Enum _camp;

		public E_Team.Enum _Camp => _camp;

		void Awake()
		{
			int sanctumID = 600;
			var sanctum = GameData.GetTable<DataTable.FieldObject>().GetData(sanctumID);
			_intervalTime = sanctum.Effect_Interval;
		}

		protected override void OnTriggerEnter2D(Collider2D other)
		{
			CheckInvokeRepeatingCQTrigger(other, CheckCamp);
		}

		bool CheckCamp(E_Team.Enum camp)
		{
			// A camp of None accepts every team; a Blue zone accepts only Blue units.
			return _Camp != E_Team.Enum.None ? _Camp == camp : true;
		}
	}
}
