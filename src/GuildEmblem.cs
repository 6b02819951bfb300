/*
 * Draws a guild emblem from three table indices: a background sprite, a mark sprite and a tint
 * applied to the mark. _dataModel keeps the last index set for each of the three elements.
 */
using UnityEngine;
using System.Collections.Generic;

public class GuildEmblem : MonoBehaviour
{
	public UISprite _bg;
	public UISprite _mark;
	
	public Dictionary<eEmblemElement, int> _dataModel = new Dictionary<eEmblemElement, int>()
	{
		{eEmblemElement.color, 0},
		{eEmblemElement.mark, 0},
		{eEmblemElement.bg, 0}
	};
	
	public void SetEmblem(int colorIdx, int markIdx, int bgIdx)
	{
		SetEmblem(eEmblemElement.color, colorIdx);
		SetEmblem(eEmblemElement.mark, markIdx);
		SetEmblem(eEmblemElement.bg, bgIdx);
	}
	
	public void SetEmblem(eEmblemElement type, int idx)
	{
		DataTable.Guild_Emblem emblem = GameData.GetTable<DataTable.Guild_Emblem>();
		
		if (type == eEmblemElement.bg)
		{
			BLUtils.NGUISpriteChangeWithAtlas(ConstValues.UIAtlas._atlasEmblemIcon, _bg, emblem.GetBg(idx), false);
		}
		else if (type == eEmblemElement.mark)
		{
			BLUtils.NGUISpriteChangeWithAtlas(ConstValues.UIAtlas._atlasEmblemIcon, _mark, emblem.GetMark(idx), false);
		}
		else if (type == eEmblemElement.color)
		{
			// Color changes no sprite; it only tints the mark.
			_mark.color = BLUtils.HexToColor(emblem.GetColor(idx));
		}
		
		_dataModel[type] = idx;
	}
	
	public void SetActive(bool active)
	{
		gameObject.SetActive(active);
	}
	
	/// <summary>
	/// Blanks both sprites and resets every element index to 0, while the mark's tint stays as it
	/// was.
	/// </summary>
	public void SetEmpty()
	{
		_bg.spriteName = string.Empty;
		_mark.spriteName = string.Empty;
		
		_dataModel[eEmblemElement.bg] = 0;
		_dataModel[eEmblemElement.mark] = 0;
		_dataModel[eEmblemElement.color] = 0;
	}
}
