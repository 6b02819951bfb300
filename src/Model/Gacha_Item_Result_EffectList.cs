/*
 * Wraps every Gacha_Item_Result_Effect row in one serializable object; DataList stays null until
 * it is assigned.
 */
using System;
using System.Collections.Generic;
using ZeroFormatter;
using ZeroFormatter.Shims;

namespace Model
{
	[ZeroFormattable]
	public class Gacha_Item_Result_EffectList
	{
		
		public Gacha_Item_Result_EffectList()
		{
		}

		//table data list
		[Index(0)]
		public virtual List<Gacha_Item_Result_Effect> DataList { get; set; }

	}
}
