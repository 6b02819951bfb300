/*
 * One grade row of HP and buff fields, serialized by ZeroFormatter with slots fixed by each Index.
 */
using ZeroFormatter;

namespace Model
{
	[ZeroFormattable]
	public class Guild_Boss_Grade
	{
		[Index(0)] public virtual int Guild_Boss_HP_Idx { get; set; }// Int
		[Index(1)] public virtual int Guild_Boss_HP { get; set; }// Int
		/// <summary>
		/// Buff level and index are held as text; this class does not parse them.
		/// </summary>
		[Index(2)] public virtual string Guild_Boss_Buff_Lv { get; set; }// String
		[Index(3)] public virtual string Guild_Boss_Buff_Idx { get; set; }// String
		[Index(4)] public virtual int Gc_Value { get; set; }// Int
	}
}
