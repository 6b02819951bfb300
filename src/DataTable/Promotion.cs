/*
 * Builds GradePromotion forms from Hero_Grade_Promotion rows, keyed by ePromotion grade, and
 * records the highest loaded grade in _MaxPromotion. The other methods read these forms to list
 * grades up to a given one and to give a grade's name, suffixed unit name and color. Set must run
 * before any lookup, and the name and color helpers need a loaded grade because GetData returns
 * null for any other.
 */
using System.Linq;
using System.Collections.Generic;

using UnityEngine;
using DataTable;
using Model;
using DataForm;

namespace DataTable
{
	public class Promotion : IDataTable
	{

		Dictionary<ePromotion, GradePromotion> _data = new Dictionary<ePromotion, GradePromotion> ();

		/// <summary>
		/// Holds the default ePromotion value until Set has loaded rows.
		/// </summary>
		public ePromotion _MaxPromotion {
			get;
			set;
		}
		public Promotion()
		{
		}

		public void Reset()
		{
			_data.Clear ();
			Set ();
		}
		public void Set()
		{
			if (_data.Count > 0)
				return;

			var loader = new ZeroFormatterLoader<Hero_Grade_Promotion,Hero_Grade_PromotionList> ();
			var table_data = loader.Deserialize (eTableDataName.Hero_Grade_Promotion.ToString ());

			for (int i = 0; i < table_data.Count; i++) {
				var data = table_data [i];
				// new form
				var form = new GradePromotion ();
				form.Hero_Grade_Idx			= (ePromotion)data.Hero_Grade_Idx;
				form.Hero_Garde_Text		= data.Hero_Garde_Text;
				form.GradeLevelLock			= data.Hero_Grade_LevelLock;

				form.Hero_Grade_Promotion_Gold	= data.Hero_Grade_Promotion_Gold;
				form.Material_Type_1		= data.Material_Type_1;
				form.Material_Idx_1			= data.Material_Idx_1;
				form.Material_Cnt_1			= data.Material_Cnt_1;
				form.Material_Type_2		= data.Material_Type_2;
				form.Material_Idx_2			= data.Material_Idx_2;
				form.Material_Cnt_2			= data.Material_Cnt_2;
				form.Material_Type_3		= data.Material_Type_3;
				form.Material_Idx_3			= data.Material_Idx_3;
				form.Material_Cnt_3			= data.Material_Cnt_3;

				form.Hero_Weapon_Type		= data.Hero_Weapon_Type;
				form.Hero_Grade_Color		= data.Hero_Grade_Color;
				form.Hero_Grade_Frame_Resource				= data.Hero_Grade_Frame_Resource;
				form.Hero_Grade_BG_Resource		= data.Hero_Grade_BG_Resource;
				form.Power_Value = data.Power_Value;

				form.baseStatus				= new DataForm.UnitStat(data);
				form.SetLocalizeString ();

				// A repeated Hero_Grade_Idx makes Add throw.
				_data.Add (form.Hero_Grade_Idx, form);
			}
			// Computed only after every row is in the dictionary, so the maximum covers the whole
			// table.
			_MaxPromotion = GetMaxPromotion ();
		}
		void Pass(string name, int k){
		}
		public GradePromotion GetData(ePromotion grade)
		{
			if (!_data.ContainsKey (grade))
				return null;

			return _data [grade];
		}
		/// <summary>
		/// Collects every loaded grade at or below the given one, including that grade itself.
		/// ElementAt walks the dictionary from the start on each step, and the list keeps the
		/// dictionary's enumeration order with no sorting.
		/// </summary>
		public List<GradePromotion> FindNowToBefore(ePromotion grade)
		{
			var list = new List<GradePromotion>();
			for (int i = 0; i < _data.Count; i++) {
				var pair = _data.ElementAt(i);
				if (pair.Key <= grade)
					list.Add (pair.Value);
			}
			return list;
		}

		ePromotion GetMaxPromotion(){
			// Starts at ePromotion.Lower, so an empty table, or one whose keys are all below
			// Lower, gives Lower.
			var max = ePromotion.Lower;
			for (int i = 0; i < _data.Count; i++) {
				var pair = _data.ElementAt(i);
				if (pair.Key > max)
					max = pair.Key;
			}
			return max;
		}
		public string GetPromotionUnitName(string name, ePromotion promotion ){

			var grade = GetData (promotion).Hero_Garde_Text;
			// A grade text of "0" means no suffix; e.g. name "Knight" with text "+1" gives
			// "Knight+1", but with "0" it gives just "Knight".
			if (grade.Equals ("0"))
				grade = string.Empty;

			return string.Format ("{0}{1}", name, grade);
		}

		public string GetPromotionName( ePromotion promotion )
		{
			var grade = GetData (promotion);
			return grade._HeroGradeName;
		}
		public Color GetPromotionColor( ePromotion promotion ){
			var grade = GetData (promotion);
			// The grade's Hero_Grade_Color text is passed to BLUtils.HexToColor to get the Color.
			return BLUtils.HexToColor (grade.Hero_Grade_Color);
		}
	}

}
