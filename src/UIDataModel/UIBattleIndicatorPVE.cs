/*
 * Off-screen marker for PVE. After the base setup it always uses the plain outline sprite,
 * whatever the unit's team, and layers it just above the face icon.
 */
using UnityEngine;
using UIDataModel;

namespace UIDataModel
{
	public class UIBattleIndicatorPVE : UIBattleIndicator
	{
		public override void Set(Unit playerUnit, Unit owner, Camera uiCam)
		{
			base.Set(playerUnit, owner, uiCam);

			SetIndicatorSprite(owner);
		}



		private void SetIndicatorSprite(Unit owner)
		{
			BLUtils.NGUISpriteChange(this._sprIndicator, "Indicator_outline");
			SetSprIndicatorDepth(owner);
		}

	}


}
