/*
 * A plain property bag for one unit AI row. It holds comparison symbols, a random-area centre and
 * range per axis, attribute conditions with a value and a target count, and attack, skill, dash
 * and retreat indices. It has no logic, so every property stays 0 or its enum's zero value until
 * set.
 */
namespace DataForm
{
	public class UnitAi
	{    
		public AICompareSymbol ran_compare
		{
			get; set;
		}

		public AICompareSymbol att_compare
		{
			get; set;
		}

		public AICompareSymbol att_compare2
		{
			get; set;
		}

		public int num
		{
			get; set;
		}

		public eUnitName unitName
		{
			get; set;
		}

		public int idx
		{
			get; set;
		}

		public AITargetSort target
		{
			get; set;
		}

		/// <summary>
		/// The centre and range are separate floats per axis; nothing here ties them together or
		/// checks their bounds.
		/// </summary>
		public float ran_cent_x
		{
			get; set;
		}

		public float ran_cent_y
		{
			get; set;
		}

		public float ran_range_x
		{
			get; set;
		}

		public float ran_range_y
		{
			get; set;
		}

		public int ran_value
		{
			get; set;
		}

		public AIAttribute att_attribute
		{
			get; set;
		}

		public AIAttributeCondition att_condition
		{
			get; set;
		}

		public int att_value
		{
			get; set;
		}

		public int  att_targetcnt
		{
			get; set;
		}
		
		public int normalattack_type
		{
			get; set;
		}

		public int normalattack
		{
			get; set;
		}

		public int askill01
		{
			get; set;
		}

		public int askill02
		{
			get; set;
		}

		public int askill03
		{
			get; set;
		}
	
		public eUnitType Monster_Divide
		{
			get; set;
		}
	  
		public eUnitRole Monster_Type
		{
			get; set;
		}

		public int dash
		{
			get; set;
		}
		
		public int retreat
		{
			get; set;
		}
	}
}
