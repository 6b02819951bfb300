/*
 * Serializable row pairing a Text_Value string with a ReText string; both are null until they are
 * set.
 */
using System;
using ZeroFormatter;
using ZeroFormatter.Shims;

namespace Model
{
	[ZeroFormattable]
	public class Filter_Table
	{
		
		public Filter_Table()
		{
		}

		// Text_Value
		[Index(0)]
		public virtual string Text_Value { get; set; }

		// ReText
		[Index(1)]
		public virtual string ReText { get; set; }
	}
}
