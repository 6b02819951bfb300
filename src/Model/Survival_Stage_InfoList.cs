/*
 * Wraps a list of Survival_Stage_Info rows as one ZeroFormatter object.
 */
using ZeroFormatter;
using System;
using System.Collections.Generic;

namespace Model {

	[ZeroFormattable]
	public class Survival_Stage_InfoList
	{
		[Index(0)]
		public virtual List<Survival_Stage_Info> DataList { get; set; }

	}
}
