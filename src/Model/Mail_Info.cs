/*
 * Maps each mail type key to an icon resource and three string keys for its text, title and sender
 * name, with a list wrapper for the table.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using ZeroFormatter;

namespace Model
{
	/// <summary>
	/// All string keys are stored as strings here, unlike Leader_Skill_Table's int key, so lookups
	/// on them use text keys.
	/// </summary>
	[ZeroFormattable]
	public class Mail_Type_Info
	{
		// Mail_Type_Idx(int), Key
		[Index(0)]
		public virtual int Mail_Type_Idx { get; set; }

		// Mail_Type_Icon_Res(string)
		[Index(1)]
		public virtual string Mail_Type_Icon_Res { get; set; }

		// Mail_Type_String_Key(string)
		[Index(2)]
		public virtual string Mail_Type_String_Key { get; set; }

		// Mail_Type_Title_String_Key(string)
		[Index(3)]
		public virtual string Mail_Type_Title_String_Key { get; set; }

		// Mail_Type_SendName_String_Key(string)
		[Index(4)]
		public virtual string Mail_Type_SendName_String_Key { get; set; }

	}

	/// <summary>
	/// Every mail type row sits under index 0.
	/// </summary>
	[ZeroFormattable]
	public class Mail_Type_InfoList
	{
		// DataList
		[Index(0)]
		public virtual List<Mail_Type_Info> DataList { get; set; }
	}
}
