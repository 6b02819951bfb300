/*
 * Serializable row tying an event index and event value to one reward, given as item type, item
 * index and count. A row holds a single reward, so several rewards need several rows.
 */
using System;
using ZeroFormatter;
using ZeroFormatter.Shims;

namespace Model
{
	[ZeroFormattable]
	public class Event_Complete_Reward
	{
		
		public Event_Complete_Reward()
		{
		}

		// Event_Idx
		//이벤트idx
		[Index(0)]
		public virtual int Event_Idx { get; set; }

		// Event_Value
		//이벤트값
		[Index(1)]
		public virtual int Event_Value { get; set; }

		// Reward_Item_Type_Idx
		//보상아이탬타입
		[Index(2)]
		public virtual int Reward_Item_Type_Idx { get; set; }

		// Reward_Item_Idx
		//보상아이탬idx
		[Index(3)]
		public virtual int Reward_Item_Idx { get; set; }

		// Reward_Item_Cnt
		//보상아이탬 갯수
		[Index(4)]
		public virtual int Reward_Item_Cnt { get; set; }
	}
}
