/*
 * HealZone with a left/right spawn offset per team and a lazily created pivot child placed one
 * unit below it.
 */
using Share.Standard.NGame.NLogic.NGroup;
using UnityEngine;

namespace PVP
{
	public class Well : HealZone
	{
		public GameObject bottom;
		private Vector3 pivotLocalPos = new Vector3(0, -1.0f);

		public override Vector3 GetSpawnPoint(int index)
		{
			// RED (1) spawns one unit right of the well; any other index, such as BLUE (0), spawns
			// one unit left.
			int adj = index == (int)SpawnPoint.Color.RED ? 1 : -1;
			var pos = _Position + new Vector3(adj, 0);
			return pos;
		}

		public GameObject GetBottom()
		{
			// Creates the child once and reuses it on later calls.
			if (bottom == null)
			{
				var bottom = new GameObject();
				bottom.transform.parent = this.gameObject.transform;
				//중심점 바꿔보니 몬스터 소환한 위치에서 이동을 안함..
				bottom.transform.localPosition = pivotLocalPos;
				this.bottom = bottom;
			}

			return bottom;
		}
	}
}
