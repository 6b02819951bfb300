/*
 * Serializable row defining a field object. It holds the object's id and name, its resource and
 * asset bundle strings, and its physics, destruction and team settings. It also holds effect time,
 * interval and after-delete values, three attribute index and value pairs, three buff types, a
 * position with a random area, and landing and sync ints. Ints, floats and strings are mixed, and
 * the three strings are null on a freshly constructed row.
 */
using System;
using ZeroFormatter;
using ZeroFormatter.Shims;

namespace Model
{
	/// <summary>
	/// The 27 indexes run from 0 through 26 without gaps. The index, not the source order, fixes
	/// each value's place in the data, so a new field takes 27 and the existing numbers must stay
	/// as they are.
	/// </summary>
	[ZeroFormattable]
	public class Field_Object_Table
	{
		
		public Field_Object_Table()
		{
		}

		//table field values
		// Object_Id
		[Index(0)]
		public virtual int Object_Id { get; set; }

		// Object_Name
		[Index(1)]
		public virtual string Object_Name { get; set; }

		// Object_Type_Idx
		[Index(2)]
		public virtual int Object_Type_Idx { get; set; }

		// Object_Resource
		[Index(3)]
		public virtual string Object_Resource { get; set; }

		// Res_AssetBundle_Name
		[Index(4)]
		public virtual string Res_AssetBundle_Name { get; set; }

		// Physics_State
		[Index(5)]
		public virtual int Physics_State { get; set; }

		// Destruction_Type_Idx
		[Index(6)]
		public virtual int Destruction_Type_Idx { get; set; }

		// Object_Team_Type_Idx
		[Index(7)]
		public virtual int Object_Team_Type_Idx { get; set; }

		// Apply_Team_Type_Idx
		[Index(8)]
		public virtual int Apply_Team_Type_Idx { get; set; }

		// Effect_Time
		[Index(9)]
		public virtual float Effect_Time { get; set; }

		// Effect_Interval
		[Index(10)]
		public virtual float Effect_Interval { get; set; }

		// Effect_After_Delete
		[Index(11)]
		public virtual int Effect_After_Delete { get; set; }

		// Attribute_Idx_1
		[Index(12)]
		public virtual int Attribute_Idx_1 { get; set; }

		// Attribute_Val_1
		[Index(13)]
		public virtual float Attribute_Val_1 { get; set; }

		// Attribute_Idx_2
		[Index(14)]
		public virtual int Attribute_Idx_2 { get; set; }

		// Attribute_Val_2
		[Index(15)]
		public virtual float Attribute_Val_2 { get; set; }

		// Attribute_Idx_3
		[Index(16)]
		public virtual int Attribute_Idx_3 { get; set; }

		// Attribute_Val_3
		[Index(17)]
		public virtual float Attribute_Val_3 { get; set; }

		// Buff_Type_idx_1
		[Index(18)]
		public virtual int Buff_Type_idx_1 { get; set; }

		// Buff_Type_idx_2
		[Index(19)]
		public virtual int Buff_Type_idx_2 { get; set; }

		// Buff_Type_idx_3
		[Index(20)]
		public virtual int Buff_Type_idx_3 { get; set; }

		// Position_X
		[Index(21)]
		public virtual float Position_X { get; set; }

		// Position_Y
		[Index(22)]
		public virtual float Position_Y { get; set; }

		// Rand_Area_X
		[Index(23)]
		public virtual float Rand_Area_X { get; set; }

		// Rand_Area_Y
		[Index(24)]
		public virtual float Rand_Area_Y { get; set; }

		// Object_Landing
		[Index(25)]
		public virtual int Object_Landing { get; set; }

		// Sync
		[Index(26)]
		public virtual int Sync { get; set; }
	}
}
