using UnityEngine;

namespace PVP
{
	public class DeathMatchMapControl : MapControl
	{
		/// <summary>
		/// Clear runs first so objects from the last match are reused. The forest needs myUID to
		/// mark the local player.
		/// </summary>
		protected override void OnLoadMapObjects(int myUID)
		{
			//이전 매칭에 사용한 것 재 활용.
			Clear();

			var map = FindMap();			
			CreateFairies(map);
			CreateWoodBox(map);
			SetForest(map, myUID);
		}
	}
}
