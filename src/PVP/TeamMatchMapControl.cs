/*
 * Sets up a team-match map. Loading first fills a pool with minions for every spawn point that
 * names a unit, then resets the base map collections and registers the stage's wells, wood boxes
 * and forests. GetMinion later takes a pooled minion by table index, sets its stats, places it at
 * its spawn point and colors it by team.
 */
using UnityEngine;
using ExtensionMethods;
using Share.Standard.NGame.NLogic.NBattleInfo;
using Share.Standard.NGame.NLogic.NGroup;

namespace PVP
{
	public class TeamMatchMapControl : MapControl
	{
		protected GameObject _map;
		NetObjectPool _pool = new NetObjectPool();

		protected override void OnLoadMapObjects(int myUID)
		{
			int count = 0;

            foreach (SpawnPoint point in _SpawnPoints)
            {
                if (point._UnitID == 0) continue;

                CreateMinion(point._UnitID, point._UnitCount);
                count += point._UnitCount;
            }

			// Clear resets only the base class map collections, so the pool filled above keeps its
			// minions.
			Clear();

			_map = MapControl.FindMap();

			CreateFairies(_map);
			CreateWoodBox(_map);
			SetForest(_map, myUID);
		}

		public override NetworkObject GetMinion(Share.Standard.NGame.NLogic.NBattleInfo.Monster info, E_Team.Enum myTeam)
		{
			// If the pool returns null, the call ends and returns null.
			NetworkObject netObj = _pool.GetObject((int)info.nTableIndex);
			if (null == netObj) return null;

			SetupMinion(netObj._Unit, (eUnitName)info.nTableIndex, info.byLevel, 1);

			// A spawn point with info.bySpawnindex must exist, since its position and direction
			// are read right away.
			SpawnPoint point = GetSpawnPointData(info.bySpawnindex);
			netObj._Position = point._Pos;

			netObj._Unit.LookAt(point._Dir);
			netObj._UID = info.wUID;

			// A minion on the same team as myTeam counts as MyTeam; any other team is YourTeam.
			eTeamType team = (myTeam == info.eTeam) ? eTeamType.MyTeam : eTeamType.YourTeam;
			netObj._Unit.ChangeTeam(team);
			netObj._Unit.SetTeamColor(info.eTeam);

			// The skin name is the spawn point color's enum name in lower case.
			netObj._Unit._AniControl.SetSkin(point._Color.ToString().ToLower());

			if (false == netObj._Unit.AmIMinion())
			{
				netObj._Unit.InitMonsterHPMPBarFromPool();
			}
			else
			{
				SetPlatformColliderOff(netObj._Unit);
			}

			netObj._Unit._PvpIcon.gameObject.layer = 31;
			netObj.gameObject.SetActive(true);

			return netObj;
		}

		public void SetupMinion(Unit unit, eUnitName unitName, int level, int skillLevel)
		{
			DataForm.BaseStats statsTableData = unit.GetTableBaseStatsData();
			eUnitType type = statsTableData.UnitType;
			eUnitRole eRole = statsTableData.Role_Idx;

			unit.SetActive(true);
			unit.SetValues(type, unitName, level, eRole, statsTableData.Element);

			unit.OnLevelUp(level, 0, 0, true);
			unit.Setup();
			unit.ChangeState_Standing(false);
			unit.SetupColliderLayer(eUnitCollideThroughState.Through);
			// Towers get the tower sort order, and every other unit gets the monster order.
			int orderInLayer = (false == unit.AmITowerGroup()) ? ConstValues.GraphicOrderInLayer._monster : ConstValues.GraphicOrderInLayer._tower;
			unit._AniControl.SetOrderInLayer(orderInLayer, false);

			unit.gameObject.name = string.Format("{0}_{1}", unitName, unit._EntityID);
		}

		private void SetPlatformColliderOff(Unit unit)
		{
			Transform child = unit.gameObject.FindChildRecursively(ConstValues.ObjectName._namePlatformCheckCollider);
			if(null != child)
			{
				CircleCollider2D col = child.GetComponent<CircleCollider2D>();
				if(null != col)
				{
					col.enabled = false;
				}
			}
		}

		protected void CreateMinion(int id, int count)
		{
			eUnitName unitName = (eUnitName)id;

			// Each of the count iterations creates a minion and adds it to the pool under id; a
			// count of zero adds nothing.
			for (int i = 0; i < count; i++)
			{
				NetworkObject go = NetUnitFactory.CreateMinion(unitName);
				ResourceManager.LoadMonsterResources(unitName);
				_pool.Add(id, go);
			}
		}
	}
}
