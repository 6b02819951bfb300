/*
 * One ZeroFormatter row tying an opening team level to a battle mode type, an area, a string index
 * and an integer Lobby_Show value.
 */
using ZeroFormatter;
using System;

namespace Model {
	[ZeroFormattable]
	public class TeamLevel_Open_Contents
	{
		[Index(0)]
		public virtual int Open_Team_Level { get; set; }

		[Index(1)]
		public virtual int Battle_Mode_Type_Idx { get; set; }

		[Index(2)]
		public virtual int Area_Idx { get; set; }

		[Index(3)]
		public virtual int String_Idx { get; set; }

		[Index(4)]
		public virtual int Lobby_Show { get; set; }

	}
}
