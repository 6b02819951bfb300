/*
 * One formula row binding a hero and a stat to a main stat with multiply, divide, add and percent
 * terms; the record itself applies none of them.
 */
namespace DataForm
{
	public class HeroStatsFormula
	{
		public eUnitName Hero_Idx { get; set; }

		public eProperty Stats_Idx { get; set; }

		public eMainStat MainStat_Idx { get; set; }

		public float Multi { get; set; }

		public float Devide { get; set; }

		public float Plus { get; set; }

		public float Percent { get; set; }
	}
}
