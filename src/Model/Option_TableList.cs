/*
 * Serializes rows that each hold an integer Idx and three integer levels, High_Value, Normal_Value
 * and Low_Value, with a list wrapper for them. ZeroFormatter fixes each field's slot by its Index,
 * so reordering the declarations alone does not change the layout.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ZeroFormatter;

namespace Model
{
	[ZeroFormattable]
	public class Option_Table
	{
		[Index(0)]
		public virtual int Idx { get; set; }
		[Index(1)]
		public virtual int High_Value { get; set; }
		[Index(2)]
		public virtual int Normal_Value { get; set; }
		[Index(3)]
		public virtual int Low_Value { get; set; }
	}
	
	[ZeroFormattable]
	public class Option_TableList
	{
		[Index(0)]
		public virtual List<Model.Option_Table> DataList { get; set; }
	}
}
