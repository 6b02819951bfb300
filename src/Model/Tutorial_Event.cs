/*
 * One ZeroFormatter tutorial event row. It holds an Idx key and event type, a float PosX and PosY
 * pair, a box shape index, a resource name and a string index. It also holds battle mode values, a
 * float Delay, and button and sound indices.
 */
using ZeroFormatter;
using System;

namespace Model {
	[ZeroFormattable]
	public class Tutorial_Event
	{
		[Index(0)]
		public virtual int Idx { get; set; }

		[Index(1)]
		public virtual int Event_Type_Idx { get; set; }

		[Index(2)]
		public virtual float PosX { get; set; }

		[Index(3)]
		public virtual float PosY { get; set; }

		[Index(4)]
		public virtual int Box_Shape_Idx { get; set; }

		/// <summary>
		/// Resoure_Name is the only string member of this row.
		/// </summary>
		[Index(5)]
		public virtual string Resoure_Name { get; set; }

		[Index(6)]
		public virtual int String_Idx { get; set; }

		[Index(7)]
		public virtual int Battle_Mode_Type_Idx { get; set; }

		[Index(8)]
		public virtual int Battle_Mode_Type_Value { get; set; }

		[Index(9)]
		public virtual float Delay { get; set; }

		[Index(10)]
		public virtual int Button_Type_Number { get; set; }

		[Index(11)]
		public virtual int Button_Idx { get; set; }

		[Index(12)]
		public virtual int Sound_Idx { get; set; }

	}
}
