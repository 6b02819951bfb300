/*
 * One permission row for a member position, serialized by ZeroFormatter: an integer per guild
 * action, a limit, a stamina maximum and a display string.
 */
using ZeroFormatter;

namespace Model
{
	[ZeroFormattable]
	public class Guild_Member_Position
	{
		[Index(0)] public virtual int Permission_Idx { get; set; }// Int
		/// <summary>
		/// Fields from Emblem to Dissolution each hold one integer per action; this class puts no
		/// range on them.
		/// </summary>
		[Index(1)] public virtual int Emblem { get; set; }// Int
		[Index(2)] public virtual int Public { get; set; }// Int
		[Index(3)] public virtual int Intro { get; set; }// Int
		[Index(4)] public virtual int Notice { get; set; }// Int
		[Index(5)] public virtual int Invite { get; set; }// Int
		[Index(6)] public virtual int Exile { get; set; }// Int
		[Index(7)] public virtual int approval { get; set; }// Int
		[Index(8)] public virtual int Appointment { get; set; }// Int
		[Index(9)] public virtual int Handover { get; set; }// Int
		[Index(10)] public virtual int Dissolution { get; set; }// Int
		[Index(11)] public virtual int Limit { get; set; }// Int
		[Index(12)] public virtual int Contribution_Stamina_Max { get; set; }// Int
		[Index(13)] public virtual string Position_String { get; set; }// String
	}
}
