/*
 * One emote-wheel slot. Setup keeps its table row, names the object after the emoji resource,
 * shows that sprite and routes drag-over events to the given handler.
 */
using Model;
using UnityEngine;

public class UIPvpCommunityPanelObject : MonoBehaviour
{
	public UISprite _sprCommand;
	public Communi_Panel _panelData;

    public void Setup(Communi_Panel panelData, UIEventListener.VoidDelegate onDragOver)
    {

		_panelData = panelData;
		name = string.Format("commmunity_panel_{0}", panelData.Emoji_Resource);
		BLUtils.NGUISpriteChange(_sprCommand, panelData.Emoji_Resource, false);
		UIEventListener.Get(gameObject).onDragOver = onDragOver;
	}
}
