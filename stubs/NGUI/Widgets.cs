// Stand-in for NGUI's widgets, panel, atlas and draw calls (UIWidget, UIBasicSprite, UISprite, UITexture, UILabel, UIPanel, UIAtlas, UIDrawCall, UITextList); nothing is rendered.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Nothing draws these widgets, so they only hold their fields, and width and height change only
/// through UILabel's estimated text size, UITexture's texture size or code that sets them.
/// </summary>
public class UIWidget : MonoBehaviour
{
	public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

	public Color color = Color.white;
	public Pivot pivot = Pivot.Center;
	public int depth;
	public int width = 100;
	public int height = 100;
	protected Material mMaterial;
	internal GameObject mAnchor;

	public float alpha { get { return color.a; } set { Color c = color; c.a = value; color = c; } }
	public Vector2 localSize { get { return new Vector2(width, height); } }
	public virtual Material material { get { return mMaterial; } set { mMaterial = value; } }

	public Vector2 pivotOffset { get { return NGUIMath.GetPivotOffset(pivot); } }

	/// <summary>
	/// The object is only stored and no edge follows it, unlike NGUI, which points all four anchors
	/// at it and updates them.
	/// </summary>
	public void SetAnchor(GameObject go) { mAnchor = go; }
	public virtual void MakePixelPerfect() { }
}

public class UIBasicSprite : UIWidget
{
	float mFillAmount = 1f;
	public float fillAmount { get { return mFillAmount; } set { mFillAmount = Mathf.Clamp01(value); } }
}

public class UISprite : UIBasicSprite
{
	public UIAtlas atlas;
	public string spriteName;
	bool mGrayScale;

	public override Material material { get { return mMaterial ?? (atlas != null ? atlas.spriteMaterial : null); } set { mMaterial = value; } }

	// The game's copy: draw the sprite with the atlas's own shader, or with a gray-scale one.
	public void SetupShaderBasic() { mGrayScale = false; }
	public void SetupShaderGrayScale() { mGrayScale = true; }
}

public class UITexture : UIBasicSprite
{
	public Texture mainTexture;

	public override void MakePixelPerfect()
	{
		if (mainTexture == null) return;
		width = mainTexture.width;
		height = mainTexture.height;
	}
}

public class UILabel : UIWidget
{
	public enum Effect { None, Shadow, Outline, Outline8 }
	public enum Overflow { ShrinkContent, ClampContent, ResizeFreely, ResizeHeight }

	string mText = "";
	int fontSize = 16;
	public bool applyGradient;
	public Color gradientTop = Color.white;
	public Color gradientBottom = new Color(0.7f, 0.7f, 0.7f);
	public Effect effectStyle;
	public Color effectColor = Color.black;
	public int maxLineCount;
	public bool supportEncoding = true;
	public NGUIText.Alignment alignment;
	public Overflow overflowMethod;

	public string text
	{
		get { return mText; }
		set
		{
			mText = value ?? "";
			if (overflowMethod == Overflow.ResizeFreely) { Vector2 s = printedSize; width = Mathf.RoundToInt(s.x); height = Mathf.RoundToInt(s.y); }
			else if (overflowMethod == Overflow.ResizeHeight) height = Mathf.RoundToInt(printedSize.y);
		}
	}

	// No font here: half the font size per narrow character, the full size per wide one, one font size per line.
	public Vector2 printedSize
	{
		get
		{
			string[] lines = System.Text.RegularExpressions.Regex.Replace(mText, supportEncoding ? @"\[[0-9a-fA-F]{6}\]|\[-\]|\[/?[bisuc]\]" : "$^", "").Split('\n');
			float w = 0f;
			foreach (string line in lines)
			{
				float lw = 0f;
				foreach (char ch in line) lw += ch < 0x1100 ? fontSize * 0.5f : fontSize;
				w = Mathf.Max(w, lw);
			}
			return new Vector2(w, lines.Length * fontSize);
		}
	}
}

public class UIPanel : MonoBehaviour
{
	public int depth;
	public int sortingOrder;
	public float alpha = 1f;
	public Vector2 clipOffset;
	public Vector4 baseClipRegion;

	public Transform cachedTransform { get { return transform; } }
	public float width { get { return GetViewSize().x; } }

	public Vector2 GetViewSize()
	{
		if (baseClipRegion.z > 0f || baseClipRegion.w > 0f) return new Vector2(baseClipRegion.z, baseClipRegion.w);
		return new Vector2(Screen.width, Screen.height);
	}

	// Whether the world point lies inside the clip region (a panel without clipping sees everything).
	public bool IsVisible(Vector3 worldPos)
	{
		if (baseClipRegion.z <= 0f || baseClipRegion.w <= 0f) return true;
		Vector3 p = transform.InverseTransformPoint(worldPos);
		float cx = baseClipRegion.x + clipOffset.x, cy = baseClipRegion.y + clipOffset.y;
		return Mathf.Abs(p.x - cx) <= baseClipRegion.z * 0.5f && Mathf.Abs(p.y - cy) <= baseClipRegion.w * 0.5f;
	}

	/// <summary>
	/// Both bodies are empty here, so a call changes nothing; in NGUI, Refresh redraws the panel
	/// and ResetAndUpdateAnchors recomputes its anchors.
	/// </summary>
	public void Refresh() { }
	public void ResetAndUpdateAnchors() { }
}

public class UIAtlas : MonoBehaviour
{
	public UIAtlas replacement;
	public Material spriteMaterial;
}

public class UIDrawCall : MonoBehaviour
{
	// Nothing is drawn, so there are no inactive draw calls to release.
	public static void ReleaseInactive() { }
}

public class UITextList : MonoBehaviour
{
	public UILabel textLabel;
	int paragraphHistory = 100;
	readonly List<string> mParagraphs = new List<string>();

	public void Add(string text)
	{
		mParagraphs.Add(text);
		if (mParagraphs.Count > paragraphHistory) mParagraphs.RemoveAt(0);
		if (textLabel != null) textLabel.text = string.Join("\n", mParagraphs);
	}
}
