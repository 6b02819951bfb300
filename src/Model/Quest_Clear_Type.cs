/*
 * Declares a single serialized record that holds a Clear_Type_Idx and a Quest_Tab_Idx, each with a
 * string. Unlike the other types it has no list wrapper, so it does not import
 * System.Collections.Generic.
 */
using System;
using UnityEngine;
using ZeroFormatter;

namespace Model
{
	[ZeroFormattable]
	public class Quest_Clear_Type
	{
		[Index(0)]
		public virtual int Clear_Type_Idx { get; set; }
		[Index(1)]
		public virtual string Clear_Type { get; set; }
		[Index(2)]
		public virtual int Quest_Tab_Idx { get; set; }
		[Index(3)]
		public virtual string Quest_Tab { get; set; }
	}
}
