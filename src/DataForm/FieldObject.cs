/*
 * Record for one placed field object. It holds identity and resources, physics and type enums, the
 * team that owns it and the team it affects, and effect timing. It also holds a base position with
 * a random spread, landing and sync settings, and its attribute and buff lists.
 */
using System.Collections.Generic;

namespace DataForm
{
	public class FieldObject
	{
		public int Object_Id;

		public string Object_Name;

		public string Object_Resource;

		public string Res_AssetBundle_Name;

		public int Physics_State;

		public eFieldObjectType Object_Type_Idx;

		public eDestructionType Destruction_Type_Idx;

		public eTeamType Object_Team_Type_Idx;

		public eTeamType Apply_Team_Type_Idx;

		public float Effect_Time;

		public float Effect_Interval;

		public bool Effect_After_Delete;

		public float Position_X;

		public float Position_Y;

		public float Rand_Area_X;

		public float Rand_Area_Y;

		public bool Object_Landing;

		public eFieldObjectSync Sync;

		/// <summary>
		/// Both lists are created empty here, so code can add to them without first checking for
		/// null.
		/// </summary>
		public List<FieldObjectAttribute> _attributeList = new List<FieldObjectAttribute>();

		public List<BuffInfo> _buffInfoList = new List<BuffInfo>();
	}
}
