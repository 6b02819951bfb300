/*
 * A serializable shop setup record and its list wrapper; each record names a shop type and a
 * category and carries renewal and time window settings.
 */
using System.Collections.Generic;

using ZeroFormatter;
namespace Model
{
 [ZeroFormattable]
 public class Shop_Base_Info
    {
		[Index(0)]	public virtual int Shop_Type_Idx { get; set; }
		[Index(1)]	public virtual string Shop_Type { get; set; }
		[Index(2)]	public virtual int Battle_Mode_Type_Idx { get; set; }
		[Index(3)]	public virtual int Category_Idx { get; set; }
		[Index(4)]	public virtual string Category_Type { get; set; }
		/// <summary>
		/// Renewal and Time_Setting are bytes, so their values must fit in 0 to 255.
		/// </summary>
		[Index(5)]	public virtual byte Renewal { get; set; }
		[Index(6)]	public virtual int Renewal_idx { get; set; }
		/// <summary>
		/// Renewal_Time, Start_Time and End_Time stay strings, and no parsing happens here.
		/// </summary>
		[Index(7)]	public virtual string Renewal_Time { get; set; }
		[Index(8)]	public virtual int User_Renewal_Forced { get; set; }
		[Index(9)]	public virtual int Free_Renewal { get; set; }
		[Index(10)]	public virtual byte Time_Setting { get; set; }
		[Index(11)]	public virtual string Start_Time { get; set; }
		[Index(12)]	public virtual string End_Time { get; set; }
    }

[ZeroFormattable]

	public class Shop_Base_InfoList
	{
		[Index(0)] public virtual List<Shop_Base_Info>  DataList { get; set; }
	}
}
