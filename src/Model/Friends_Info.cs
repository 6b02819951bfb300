/*
 * Serializable row pairing a string Value_Name with an int Value_Int, so each named setting takes
 * one row.
 */
using System;
using ZeroFormatter;
using ZeroFormatter.Shims;

namespace Model
{
	[ZeroFormattable]
	public class Friends_Info
	{
		
		public Friends_Info()
		{
		}

		//table field values
		// Value_Name
		[Index(0)]
		public virtual string Value_Name { get; set; }

		// Value_Int
		[Index(1)]
		public virtual int Value_Int { get; set; }
	}
}
