/*
 * Wraps GuildLevel_Open_Contents rows in one list for ZeroFormatter serialization.
 */
using System.Collections.Generic;
using ZeroFormatter;

namespace Model
{
	[ZeroFormattable]
	public class GuildLevel_Open_ContentsList
	{
		[Index(0)] public virtual List<GuildLevel_Open_Contents> DataList { get; set; }
	}
}
