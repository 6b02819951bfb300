/*
 * Serializable row for an escort NPC, with ints for its index, level, grade and two UI icon values
 * plus one string AI type. The string is the only reference field, so it is null on a freshly
 * constructed row.
 */
using System;
using ZeroFormatter;
using ZeroFormatter.Shims;

namespace Model
{
	[ZeroFormattable]
	public class Escort_Npc
	{
		
		public Escort_Npc()
		{
		}

		// Escort_Idx
		[Index(0)]
		public virtual int Escort_Idx { get; set; }

		// Escort_Npc_Idx
		[Index(1)]
		public virtual int Escort_Npc_Idx { get; set; }

		// Escort_Npc_Lv
		[Index(2)]
		public virtual int Escort_Npc_Lv { get; set; }

		// Escort_Npc_Grade
		[Index(3)]
		public virtual int Escort_Npc_Grade { get; set; }

		// Escort_Npc_AI_Normal_Type
		[Index(4)]
		public virtual string Escort_Npc_AI_Normal_Type { get; set; }

		// Ui_Icon_Type_Idx
		[Index(5)]
		public virtual int Ui_Icon_Type_Idx { get; set; }

		// Ui_Icon_Type_Value
		[Index(6)]
		public virtual int Ui_Icon_Type_Value { get; set; }
	}
}
