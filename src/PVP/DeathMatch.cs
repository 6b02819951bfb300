namespace PVP
{
	/// <summary>
	/// Death match: the plain match rules on the death match map.
	/// </summary>
	public class DeathMatch : Match
	{
		public override void CreateMapControl()
		{
			this._MapControl = new DeathMatchMapControl();
		}
	}
}
