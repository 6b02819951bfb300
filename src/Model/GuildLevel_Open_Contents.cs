/*
 * One row of four integer fields, serialized by ZeroFormatter with each field's slot fixed by its
 * Index.
 */
using ZeroFormatter;

namespace Model
{
	[ZeroFormattable]
	public class GuildLevel_Open_Contents
	{
		[Index(0)] public virtual int Guild_Level { get; set; }// Int
		[Index(1)] public virtual int Battle_Mode_Type_Idx { get; set; }// Int
		[Index(2)] public virtual int Area_Idx { get; set; }// Int
		[Index(3)] public virtual int Lobby_Show { get; set; }// Int
	}
}
