/*
 * Defines rows for the Loding table, each carrying an output value, a window of string indexes, a
 * hero index and an image resource name, with a list wrapper.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using ZeroFormatter;

namespace Model
{
	/// <summary>
	/// String_Index_Min and String_Index_Max bound a range of string indexes. Nothing here keeps
	/// Min at or below Max, so that order depends on the data.
	/// </summary>
	[ZeroFormattable]
	public class Loding_Table
	{
		// Loding_Idx(int), Key
		[Index(0)]
		public virtual int Loding_Idx { get; set; }

		// Output_Val(int), Range: 0 ~ 2147483647
		[Index(1)]
		public virtual int Output_Val { get; set; }

		// String_Index_Min(int), Range: 0 ~ 2147483647
		[Index(2)]
		public virtual int String_Index_Min { get; set; }

		// String_Index_Max(int), Range: 0 ~ 2147483647
		[Index(3)]
		public virtual int String_Index_Max { get; set; }

		// Hero_Idx(int), Range: 0 ~ 2147483647
		[Index(4)]
		public virtual int Hero_Idx { get; set; }

		// Loding_Image_Resource(string)
		[Index(5)]
		public virtual string Loding_Image_Resource { get; set; }

	}

	/// <summary>
	/// List of all Loding rows at index 0.
	/// </summary>
	[ZeroFormattable]
	public class Loding_TableList
	{
		// DataList
		[Index(0)]
		public virtual List<Loding_Table> DataList { get; set; }
	}
}
