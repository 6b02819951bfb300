/*
 * One row pairing a buff index with a buff level, for ZeroFormatter.
 */
using ZeroFormatter;

namespace Model
{
	[ZeroFormattable]
	public class Guild_Boss_Reinforce_Hero
	{
		[Index(0)] public virtual int Buff_Idx { get; set; }// Int
		[Index(1)] public virtual int Buff_Lv { get; set; }// Int
	}
}
