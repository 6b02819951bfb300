/*
 * Record for one hero grade promotion step. It holds stats, gold, up to three material
 * requirements each given as a type, index and count, presentation resources and a power value.
 * SetLocalizeString fills in the grade name.
 */
namespace DataForm
{
	public class GradePromotion
	{
		public UnitStat baseStatus;

		public float _caclValue;

		public ePromotion Hero_Grade_Idx { get; set; }

		public string Hero_Garde_Text { get; set; }

		public int GradeLevelLock { get; set; }

		public int Hero_Grade_Promotion_Gold { get; set; }

		public int Material_Type_1 { get; set; }

		public int Material_Idx_1 { get; set; }

		public int Material_Cnt_1 { get; set; }

		public int Material_Type_2 { get; set; }

		public int Material_Idx_2 { get; set; }

		public int Material_Cnt_2 { get; set; }

		public int Material_Type_3 { get; set; }

		public int Material_Idx_3 { get; set; }

		public int Material_Cnt_3 { get; set; }

		public int Hero_Weapon_Type { get; set; }

		public string Hero_Grade_Color { get; set; }

		public string Hero_Grade_Frame_Resource { get; set; }

		public string Hero_Grade_BG_Resource { get; set; }

		public float Power_Value { get; set; }

		public string _HeroGradeName { get; set; }

		public void SetLocalizeString()
		{
			// Call after Hero_Grade_Idx is set: its enum value cast to int is the key into the
			// grade-name table, and any earlier name is overwritten.
			_HeroGradeName = DataString._BaseString.GetString(eStringTableName.String_HeroGrade_Name, (int)Hero_Grade_Idx);
		}
	}
}
