/*
 * Serializable row of two ints, Exposure_On_Off and Gacha_Event_Baner_RTime; being an int,
 * Exposure_On_Off is not limited to 0 and 1.
 */
using System;
using ZeroFormatter;
using ZeroFormatter.Shims;

namespace Model
{
	[ZeroFormattable]
	public class Gacha_Event_Base
	{
		
		public Gacha_Event_Base()
		{
		}

		// Exposure_On_Off
		[Index(0)]
		public virtual int Exposure_On_Off { get; set; }

		// Gacha_Event_Baner_RTime
		[Index(1)]
		public virtual int Gacha_Event_Baner_RTime { get; set; }
	}
}
