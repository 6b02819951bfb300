/*
 * Represents one clickable emblem choice in a picker grid. Setup tints the sprite from the table's
 * hex colour for colour items, or swaps in the named sprite from the emblem atlas for marks and
 * backgrounds. It then stores the index, part and click callback and starts the item unselected.
 */
using System;
using UnityEngine;
using DataTable;
using Model;
using Guild_Emblem = DataTable.Guild_Emblem;

public class GuildCreateSelectModel : MonoBehaviour
{
	public int _index { get; set; }
	public eEmblemElement _emblemType { get; set; }
	public GameObject _selected;
	public UISprite _sprite;

	private Action<GuildCreateSelectModel> _onClick;

	public void Setup(eEmblemElement type, int index, Action<GuildCreateSelectModel> onClick)
	{
		if (type == eEmblemElement.color)
		{
			string color = GameData.GetTable<Guild_Emblem>().GetColor(index);
			_sprite.color = BLUtils.HexToColor(color);
		}
		else if (type == eEmblemElement.mark)
		{
			string mark = GameData.GetTable<Guild_Emblem>().GetMark(index);
			BLUtils.NGUISpriteChangeWithAtlas(ConstValues.UIAtlas._atlasEmblemIcon, _sprite, mark);
		}
		else if (type == eEmblemElement.bg)
		{
			string bg = GameData.GetTable<Guild_Emblem>().GetBg(index);
			BLUtils.NGUISpriteChangeWithAtlas(ConstValues.UIAtlas._atlasEmblemIcon, _sprite, bg);
		}

		_index = index;
		_emblemType = type;
		_onClick = onClick;
		SetSelected(false);
	}

	public void SetSelected(bool isSelected)
	{
		_selected.SetActive(isSelected);
	}

	/// <summary>
	/// Passes the item itself so the owner can read its part and index. With no callback set, the
	/// click does nothing.
	/// </summary>
	public void OnClick()
	{
		if (_onClick != null)
		{
			_onClick(this);
		}
	}
}
