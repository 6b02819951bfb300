using System.Collections.Generic;
using Share.Standard.NGame.NLogic.NGroup;
using UnityEngine;

namespace PVP
{
	/// <summary>
	/// The objects of a PVP map: its spawn points, the props the server names by UID (wells,
	/// wood boxes, towers) and the forests. Modes add their own objects in OnLoadMapObjects.
	/// </summary>
	public class MapControl
	{
		protected Dictionary<uint, Prop> _mapObjects = new Dictionary<uint, Prop>();
		List<Prop> _props = new List<Prop>();
		List<Well> _wells = new List<Well>();
		List<Forest> _forests = new List<Forest>();
		SpawnPoint[] _spawnPoints = new SpawnPoint[0];
		Transform _repository;

		public List<Well> _Wells => _wells;
		protected SpawnPoint[] _SpawnPoints => _spawnPoints;

		/// <summary>
		/// The stage object the battle mode loaded, or null before one is loaded.
		/// </summary>
		public static GameObject FindMap()
		{
			BattleMode mode = BattleManager.GetBattleMode();
			return mode != null ? mode._StageObj : null;
		}

		/// <summary>
		/// Network props are moved under repository, so they stay together apart from the map.
		/// </summary>
		public void LoadMapObjects(int myUID, Transform repository)
		{
			_repository = repository;
			GameObject map = FindMap();
			_spawnPoints = map != null ? map.GetComponentsInChildren<SpawnPoint>(true) : new SpawnPoint[0];
			OnLoadMapObjects(myUID);
		}

		protected virtual void OnLoadMapObjects(int myUID)
		{
		}

		public virtual NetworkObject GetMinion(Share.Standard.NGame.NLogic.NBattleInfo.Monster info, E_Team.Enum myTeam)
		{
			return null;
		}

		protected void Clear()
		{
			_mapObjects.Clear();
			_props.Clear();
			_wells.Clear();
			_forests.Clear();
		}

		protected void CreateFairies(GameObject map)
		{
			if (null == map)
				return;

			foreach (Well well in map.GetComponentsInChildren<Well>(true))
			{
				_wells.Add(well);
				AddProp(well);
				_mapObjects[well._UID] = well;
			}
		}

		protected void CreateWoodBox(GameObject map)
		{
			if (null == map)
				return;

			foreach (WoodBox box in map.GetComponentsInChildren<WoodBox>(true))
			{
				AddProp(box);
				box.gameObject.SetActive(false);
			}
		}

		protected void SetForest(GameObject map, int myUID)
		{
			if (null == map)
				return;

			foreach (Forest forest in map.GetComponentsInChildren<Forest>(true))
			{
				forest._uID = myUID;
				_forests.Add(forest);
			}
		}

		public void ClearForestConditon(NetworkObject obj)
		{
			_forests.ForEach(forest => forest.ClearCondition(obj));
		}

		/// <summary>
		/// Null when no spawn point of the map has the index.
		/// </summary>
		protected SpawnPoint GetSpawnPointData(int index)
		{
			return System.Array.Find(_spawnPoints, point => point._Index == index);
		}

		/// <summary>
		/// Starts the prop registered under uid as the given field object; null when none is.
		/// </summary>
		protected Prop CreateProp(eFieldObjectID id, uint uid)
		{
			Prop prop;
			if (false == _mapObjects.TryGetValue(uid, out prop))
				return null;

			prop._tableID = (uint)id;
			prop.gameObject.SetActive(true);
			prop.Init();
			prop.SetUp();
			return prop;
		}

		/// <summary>
		/// The server's create: the slot-th map prop of the table index gets the object's UID and
		/// starts. Null when the map has no such prop.
		/// </summary>
		public Prop CreateProp(uint objectIndex, uint propIndex, byte slot)
		{
			List<Prop> props = _props.FindAll(p => p._tableID == propIndex);
			if (slot >= props.Count)
				return null;

			Prop prop = props[slot];
			prop._UID = objectIndex;
			_mapObjects[objectIndex] = prop;
			return CreateProp((eFieldObjectID)propIndex, objectIndex);
		}

		public Prop FindProp(uint uid)
		{
			Prop prop;
			return _mapObjects.TryGetValue(uid, out prop) ? prop : null;
		}

		public void InactiveProp(uint uid)
		{
			Prop prop = FindProp(uid);
			if (null != prop)
				prop.EndAction();
		}

		public void InactivePropAll()
		{
			foreach (Prop prop in _mapObjects.Values)
			{
				prop.EndAction();
			}
		}

		void AddProp(Prop prop)
		{
			_props.Add(prop);
			if (null != _repository)
				prop._Transform.parent = _repository;
		}
	}
}
