/*
 * After the base team-match loading, finds every Tower under _map, including inactive ones. Each
 * is registered in _mapObjects by UID, and the Prop returned by CreateProp is kept in _towers.
 */
using System.Collections.Generic;
using UnityEngine;

namespace PVP
{
	public class DominationMapControl : TeamMatchMapControl
	{
		List<Tower> _towers = new List<Tower>();
		public List<Tower> _Towers => _towers;

		protected override void OnLoadMapObjects(int myUID)
		{
			base.OnLoadMapObjects(myUID);

			CreateTower();
		}

		void CreateTower()
		{
			Tower[] towers = _map.GetComponentsInChildren<Tower>(true);
			foreach (var tower in towers)
			{
				_mapObjects.Add(tower._UID, tower);
				Prop obj = CreateProp((eFieldObjectID)tower._tableID, tower._UID);
				_towers.Add(obj as Tower);
			}
		}
	}
}
