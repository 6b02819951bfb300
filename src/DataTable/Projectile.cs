/*
 * Turns Hero_Projectile_Base rows into DataForm.Projectile forms keyed by Projectile_Idx. Integer
 * columns are cast to enums, the Accelerando_Type text is parsed into an iTween.EaseType and Sync
 * becomes a bool. CSVToBinary writes the table's binary file through the same loader type, Set
 * reads it once into the dictionary, and GetData looks a form up by index.
 */
using System.Collections.Generic;

using UnityEngine;
using DataTable;
using Model;
namespace DataTable
{
	public class Projectile : IDataTable
	{

		Dictionary<int, DataForm.Projectile> _data = new Dictionary<int, DataForm.Projectile> ();
		public Projectile(){
		}
		public void Reset()
		{
			_data.Clear ();
			Set ();
		}
		public void CSVToBinary(){
			var loader = new ZeroFormatterLoader<Hero_Projectile_Base,Hero_Projectile_BaseList> ();
			loader.SaveZeroFormatterFile (eTableDataName.Hero_Projectile_Base.ToString ());
		}
		public void Set(){
			if (_data.Count > 0)
				return;
			var loader = new ZeroFormatterLoader<Hero_Projectile_Base,Hero_Projectile_BaseList> ();
			// The returned list is dropped; the loop reads the rows from loader._Tables after this
			// call.
			loader.Deserialize (eTableDataName.Hero_Projectile_Base.ToString ());
			for (int i = 0; i < loader._Tables.Count; i++) {
				var data = loader._Tables [i];
				DataForm.Projectile form = new DataForm.Projectile();
				form.Trajectory_Type_Idx	= (eTrajectoryType)(data.Trajectory_Type_Idx);
				form.Penetration_Type_Idx	= (ePenetrationType)(data.Penetration_Type_Idx);
				// Parsing ignores case, so "easeInQuad" and "EASEINQUAD" both work; text naming no
				// member throws and stops the whole load.
				form.Accelerando_Type		= (iTween.EaseType)System.Enum.Parse (typeof(iTween.EaseType), data.Accelerando_Type, true);
				form.Projectile_Range_Type_Idx	= (eTargetRangeType)(data.Projectile_Range_Type_Idx);
				form.Projectile_Idx = data.Projectile_Idx;
				form.Angle_Val = data.Angle_Val;
				form.Projectile_Resource = data.Projectile_Resource;
				form.Projectile_Resource_Count = data.Projectile_Resource_Count;
				form.Projectile_Range_Val = data.Projectile_Range_Val;
				form.Projectile_Speed = data.Projectile_Speed;
				form.Projectile_Use_Animation_Trigger = data.Projectile_Use_Animation_Trigger;
				form.Projectile_Max_Cnt = data.Projectile_Max_Cnt;
				form.Projectile_Delay = data.Projectile_Delay;
				form.Projectile_Next_Ani = data.Projectile_Next_Ani;
				form.Projectile_Start_Point_X = data.Projectile_Start_Point_X;
				form.Projectile_Start_Point_Y = data.Projectile_Start_Point_Y;
				form.Projectile_Area_X = data.Projectile_Area_X;
				form.Projectile_Area_Y = data.Projectile_Area_Y;
				form.Angle_Limit = data.Angle_Limit;
				form.Projectile_Range_Val_Y = data.Projectile_Range_Val_Y;
				form.Projectile_Resource_Preload_Cnt = data.Projectile_Resource_Preload_Cnt;
				form.Camera_Follow = data.Camera_Follow;
				// Only a Sync of exactly 1 gives true; 0, 2 or any other value gives false.
				form.IsSync = data.Sync == 1;
				// Add throws on a repeated Projectile_Idx, so each index must appear once in the
				// table.
				_data.Add (form.Projectile_Idx, form);
			}
		}
		public DataForm.Projectile GetData(int idx){
			// An unknown index yields a new empty form, not null, and that form is not stored.
			if (!_data.ContainsKey (idx))
				return new DataForm.Projectile ();
			return _data [idx];
		}

	}
}
