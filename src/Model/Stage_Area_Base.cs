/*
 * A serializable area record and its list wrapper for ZeroFormatter. Indexes 0 to 8 hold the
 * area's identity, map resource, open conditions and counts. Indexes 9 to 38 hold three star chest
 * blocks of ten fields each. Each block starts with an open count and then lists three rewards as
 * type, item and count triples. So reward R of chest N starts at index 9 + 10*(N-1) + 1 + 3*(R-1);
 * for example, chest 2 reward 3 starts at 9 + 10 + 1 + 6 = 26.
 */
using System.Collections.Generic;

using ZeroFormatter;
namespace Model
{
 [ZeroFormattable]
 public class Stage_Area_Base
    {
		[Index(0)]	public virtual int Area_Idx { get; set; }
		[Index(1)]	public virtual int Battle_Mode_Type_Idx { get; set; }
		[Index(2)]	public virtual int Area_Title_Name_Idx { get; set; }
		[Index(3)]	public virtual string Area_Map_Resource { get; set; }
		[Index(4)]	public virtual int Area_Open_Level { get; set; }
		[Index(5)]	public virtual int Area_Open_Stage { get; set; }
		[Index(6)]	public virtual int Elite_Open_Stage { get; set; }
		[Index(7)]	public virtual int Area_Stage_Max_Cnt { get; set; }
		/// <summary>
		/// Code binds to property names while the serialized form goes by index, so a rename means
		/// changing every caller but leaves stored data readable.
		/// </summary>
		[Index(8)]	public virtual int Total_StarChet_Cnt { get; set; }
		/// <summary>
		/// The first chest block covers indexes 9 to 18; for example, StarChest1_Item_Cnt_2 is the
		/// count of its second reward, at index 15.
		/// </summary>
		[Index(9)]	public virtual int StarChest1_Open_Cnt { get; set; }
		[Index(10)]	public virtual int StarChest1_Item_Type_Idx_1 { get; set; }
		[Index(11)]	public virtual int StarChest1_Item_Idx_1 { get; set; }
		[Index(12)]	public virtual int StarChest1_Item_Cnt_1 { get; set; }
		[Index(13)]	public virtual int StarChest1_Item_Type_Idx_2 { get; set; }
		[Index(14)]	public virtual int StarChest1_Item_Idx_2 { get; set; }
		[Index(15)]	public virtual int StarChest1_Item_Cnt_2 { get; set; }
		[Index(16)]	public virtual int StarChest1_Item_Type_Idx_3 { get; set; }
		[Index(17)]	public virtual int StarChest1_Item_Idx_3 { get; set; }
		[Index(18)]	public virtual int StarChest1_Item_Cnt_3 { get; set; }
		/// <summary>
		/// The second block repeats the same layout at indexes 19 to 28.
		/// </summary>
		[Index(19)]	public virtual int StarChest2_Open_Cnt { get; set; }
		[Index(20)]	public virtual int StarChest2_Item_Type_Idx_1 { get; set; }
		[Index(21)]	public virtual int StarChest2_Item_Idx_1 { get; set; }
		[Index(22)]	public virtual int StarChest2_Item_Cnt_1 { get; set; }
		[Index(23)]	public virtual int StarChest2_Item_Type_Idx_2 { get; set; }
		[Index(24)]	public virtual int StarChest2_Item_Idx_2 { get; set; }
		[Index(25)]	public virtual int StarChest2_Item_Cnt_2 { get; set; }
		[Index(26)]	public virtual int StarChest2_Item_Type_Idx_3 { get; set; }
		[Index(27)]	public virtual int StarChest2_Item_Idx_3 { get; set; }
		[Index(28)]	public virtual int StarChest2_Item_Cnt_3 { get; set; }
		/// <summary>
		/// The third block fills indexes 29 to 38, the last in the record, so a new field needs an
		/// unused index of 39 or above.
		/// </summary>
		[Index(29)]	public virtual int StarChest3_Open_Cnt { get; set; }
		[Index(30)]	public virtual int StarChest3_Item_Type_Idx_1 { get; set; }
		[Index(31)]	public virtual int StarChest3_Item_Idx_1 { get; set; }
		[Index(32)]	public virtual int StarChest3_Item_Cnt_1 { get; set; }
		[Index(33)]	public virtual int StarChest3_Item_Type_Idx_2 { get; set; }
		[Index(34)]	public virtual int StarChest3_Item_Idx_2 { get; set; }
		[Index(35)]	public virtual int StarChest3_Item_Cnt_2 { get; set; }
		[Index(36)]	public virtual int StarChest3_Item_Type_Idx_3 { get; set; }
		[Index(37)]	public virtual int StarChest3_Item_Idx_3 { get; set; }
		[Index(38)]	public virtual int StarChest3_Item_Cnt_3 { get; set; }
    }

[ZeroFormattable]

	public class Stage_Area_BaseList
	{
		[Index(0)] public virtual List<Stage_Area_Base>  DataList { get; set; }
	}
}
