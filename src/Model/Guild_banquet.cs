/*
 * Serializable row for one guild banquet reward, tied to a Guild_Level and giving a single item by
 * type, index and count. More rewards for the same level need more rows.
 */
using System;
using ZeroFormatter;
using ZeroFormatter.Shims;

namespace Model
{
	[ZeroFormattable]
	public class Guild_banquet
	{
		
		public Guild_banquet()
		{
		}

		// Guild_Banquet_Idx
		//길드연회idx
		[Index(0)]
		public virtual int Guild_Banquet_Idx { get; set; }

		// Guild_Level
		//길드 레벨
		[Index(1)]
		public virtual int Guild_Level { get; set; }

		// Reward_Item_Type_Idx
		//보상아이탬타입
		[Index(2)]
		public virtual int Reward_Item_Type_Idx { get; set; }

		// Reward_Item_Idx
		//보상아이탬idx
		[Index(3)]
		public virtual int Reward_Item_Idx { get; set; }

		// Reward_Item_Count
		//보상아이탬
		[Index(4)]
		public virtual int Reward_Item_Count { get; set; }
	}
}
