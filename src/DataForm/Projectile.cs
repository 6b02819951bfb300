/*
 * Plain data describing a projectile: trajectory and easing, resource and preload count, range,
 * speed, count limit, delay, start offset, area, camera follow and penetration type. It holds no
 * logic.
 */
namespace DataForm 
{
	public class Projectile 
	{
		public int Projectile_Idx { get; set; }
		public eTrajectoryType Trajectory_Type_Idx { get; set; }
		/// <summary>
		/// Starts as linear easing unless it is assigned, while the other members start at their
		/// type defaults.
		/// </summary>
		public iTween.EaseType Accelerando_Type = iTween.EaseType.linear;
		public float Angle_Val { get; set; }
		public string Projectile_Resource { get; set; }
		public int Projectile_Resource_Count { get; set; }
		public eTargetRangeType Projectile_Range_Type_Idx { get; set; }
		public float Projectile_Range_Val { get; set; }
		public float Projectile_Speed { get; set; }
		public int Projectile_Use_Animation_Trigger { get; set; }
		public int Projectile_Max_Cnt { get; set; }
		public float Projectile_Delay { get; set; }
		public byte Projectile_Next_Ani { get; set; }
		public float Projectile_Start_Point_X { get; set; }
		public float Projectile_Start_Point_Y { get; set; }
		public float Projectile_Area_X { get; set; }
		public float Projectile_Area_Y { get; set; }
		public float Angle_Limit { get; set; }
		public float Projectile_Range_Val_Y { get; set; }
		public int Projectile_Resource_Preload_Cnt { get; set; }
		public byte Camera_Follow { get; set; }
		public bool IsSync { get; set; }

		public ePenetrationType Penetration_Type_Idx;
	}
}
