namespace PVP
{
	/// <summary>
	/// Domination: the team match rules on the domination map, whose control the domination UI reads.
	/// </summary>
	public class DominationMatch : TeamMatch
	{
		public override void CreateMapControl()
		{
			this._MapControl = new DominationMapControl();
		}
	}
}
