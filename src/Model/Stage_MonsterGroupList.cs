/*
 * Wraps a list of Stage_MonsterGroup rows as one ZeroFormatter object.
 */
using ZeroFormatter;
using System;
using System.Collections.Generic;

namespace Model {

	[ZeroFormattable]
	public class Stage_MonsterGroupList
	{
		[Index(0)]
		public virtual List<Stage_MonsterGroup> DataList { get; set; }

	}
}
