/*
 * Defines a serialized row that holds an integer StringKey, a CloseAction string, a PopStyleIndex
 * number and one text column each for Kor, Eng, Chn_gan, Chn_bun, Jpn and Ind, plus Cf_Info,
 * together with a list wrapper for these rows. ZeroFormatter writes the fields by Index 0 through
 * 9, and any of the string columns can be null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ZeroFormatter;

namespace Model
{
	[ZeroFormattable]
	public class Network_Error
	{
		[Index(0)]
		public virtual int StringKey { get; set; }
		[Index(1)]
		public virtual string CloseAction { get; set; }
		[Index(2)]
		public virtual int PopStyleIndex { get; set; }
		[Index(3)]
		public virtual string Kor { get; set; }
		[Index(4)]
		public virtual string Eng { get; set; }
		[Index(5)]
		public virtual string Chn_gan { get; set; }
		[Index(6)]
		public virtual string Chn_bun { get; set; }
		[Index(7)]
		public virtual string Jpn { get; set; }
		[Index(8)]
		public virtual string Ind { get; set; }
		[Index(9)]
		public virtual string Cf_Info { get; set; }
	}
	
	[ZeroFormattable]
	public class Network_ErrorList
	{
		[Index(0)]
		public virtual List<Model.Network_Error> DataList { get; set; }
	}
}
