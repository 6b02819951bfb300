/*
 * Guild content screens switch the top menu to its guild-popup style.
 */
using PacketModel;
using UnityEngine;

public class GuildContentBase : UIBaseModel
{
	protected override void SetTopMenuStyle()
	{
		UIManager._Instance._TopMenu.ChangeTopMenuStyle(eTopMenuStyle.GuildPopupMenu, false);
	}
}
