/*
 * Keeps PVP map rows keyed by Map_Index and answers lookups by map index, by PVP type, by mode,
 * and by type and mode together. Set has no already-loaded check, so a second call without Reset
 * throws on the repeated keys.
 */
using System.Linq;
using System.Collections.Generic;
using DataTable;
using Model;

namespace DataTable
{
	public class Pvp_MapInfo : IDataTable
	{
		Dictionary<int, Model.Pvp_MapInfo> _data = new Dictionary<int, Model.Pvp_MapInfo>();
		public Pvp_MapInfo(){}

		public void Reset()
		{
			_data.Clear ();
			Set ();
		}
		public void Set()
		{
			var loader = new ZeroFormatterLoader<Model.Pvp_MapInfo,Model.Pvp_MapInfoList> ();
			var table_data = loader.Deserialize (eTableDataName.Pvp_MapInfo.ToString ());
			table_data.ForEach (obj => _data.Add (obj.Map_Index, obj));
		}

		/// <summary>
		/// Returns every map of the type, in the dictionary's enumeration order; the list is empty
		/// when none match.
		/// </summary>
		public List<Model.Pvp_MapInfo> FindPVPMapInfoList(int PvpTypeIdx)
		{
			List<Model.Pvp_MapInfo> rt_list = new List<Model.Pvp_MapInfo>();
			foreach(Model.Pvp_MapInfo item in _data.Values)
			{
				if(item.Pvp_Type_Idx == PvpTypeIdx)
				{
					rt_list.Add(item);
				}
			}
			return rt_list;
		}
		public List<Model.Pvp_MapInfo> FindPVPMapInfoListToModeIdx(int PvpTypeIndex, int PvpModeIdx)
		{
			List<Model.Pvp_MapInfo> rt_list = new List<Model.Pvp_MapInfo>();
			foreach(Model.Pvp_MapInfo item in _data.Values)
			{
				// Both the mode and the type must match.
				if(item.Pvp_Mod_Idx == PvpModeIdx && item.Pvp_Type_Idx == PvpTypeIndex)
				{
					rt_list.Add(item);
				}
			}
			return rt_list;
		}

		/// <summary>
		/// Returns the first map of that type in enumeration order, or null when none has it.
		/// </summary>
		public Model.Pvp_MapInfo FindPVPMapInfo(int PvpTypeIdx)
		{
			foreach(Model.Pvp_MapInfo item in _data.Values)
			{
				if(item.Pvp_Type_Idx == PvpTypeIdx)
				{
					return item;
				}
			}
			return null;
		}

		public string FindMapResourceName(int mapIdx)
		{
			Model.Pvp_MapInfo mapInfo;
			if (this._data.TryGetValue (mapIdx,out mapInfo)) 
			{
				return mapInfo.Map_Resource;
			}
			// An unknown index gives an empty string, not null.
			return string.Empty;
		}

		public Model.Pvp_MapInfo GetData( int mapIndex ){
			Model.Pvp_MapInfo mapInfo;
			if (!this._data.TryGetValue (mapIndex, out mapInfo))
				return null;
			
			return mapInfo;
		}
		public List<Model.Pvp_MapInfo> GetDataList(int modeIndex)
		{
			// Copies the values into a new list and filters on Pvp_Mod_Idx alone, so maps of every
			// type come back.
			return this._data.Values.ToList().FindAll (o => o.Pvp_Mod_Idx == modeIndex);
		}

	}
}
