/*
 * A serializable three-step size scale: Small is 0, Medium 1, Large 2.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace Daltara.Stickers
{
	[System.Serializable]
	public enum StickerSize
	{
		Small,
		Medium,
		Large,
	}
}
