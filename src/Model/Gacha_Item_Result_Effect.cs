/*
 * Serializable row mapping an Item_Idx to an int Effect_Value, held in
 * Gacha_Item_Result_EffectList.
 */
using System;
using ZeroFormatter;
using ZeroFormatter.Shims;

namespace Model
{
	[ZeroFormattable]
	public class Gacha_Item_Result_Effect
	{
		
		public Gacha_Item_Result_Effect()
		{
		}

		// Item_Idx
		[Index(0)]
		public virtual int Item_Idx { get; set; }

		// Effect_Value
		[Index(1)]
		public virtual int Effect_Value { get; set; }
	}
}
