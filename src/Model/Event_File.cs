/*
 * Serializable row pairing a file URL string with an int version; the URL is null until it is set.
 */
using System;
using ZeroFormatter;
using ZeroFormatter.Shims;

namespace Model
{
	[ZeroFormattable]
	public class Event_File
	{
		
		public Event_File()
		{
		}

		// file_url
		//파일리스트값
		[Index(0)]
		public virtual string file_url { get; set; }

		// version
		[Index(1)]
		public virtual int version { get; set; }
	}
}
