// Stand-in for NGUI's layout (UIGrid, UITable, UIScrollView, UICenterOnChild): it places children and moves panels; nothing is rendered.
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public enum Arrangement { Horizontal, Vertical }

	public Arrangement arrangement;
	public int maxPerLine;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool hideInactive = true;
	public bool repositionNow;

	protected void Start() { Reposition(); }
	protected void Update() { if (repositionNow) { repositionNow = false; Reposition(); } }

	// Cells run left to right (Horizontal) or top to bottom (Vertical), maxPerLine to a line.
	public void Reposition()
	{
		int x = 0, y = 0;
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform t = transform.GetChild(i);
			if (hideInactive && !t.gameObject.activeSelf) continue;
			float z = t.localPosition.z;
			t.localPosition = arrangement == Arrangement.Horizontal ? new Vector3(cellWidth * x, -cellHeight * y, z) : new Vector3(cellWidth * y, -cellHeight * x, z);
			if (++x >= maxPerLine && maxPerLine > 0) { x = 0; ++y; }
		}
	}
}

public class UITable : MonoBehaviour
{
	public int columns;
	public Vector2 padding = Vector2.zero;
	public UIWidget.Pivot pivot = UIWidget.Pivot.TopLeft;
	public bool hideInactive = true;
	public bool repositionNow;

	protected void Start() { Reposition(); }
	protected void Update() { if (repositionNow) { repositionNow = false; Reposition(); } }

	public List<Transform> GetChildList()
	{
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform t = transform.GetChild(i);
			if (!hideInactive || t.gameObject.activeSelf) list.Add(t);
		}
		return list;
	}

	// Rows of `columns` children (0: one row), each column as wide and each row as tall as its largest child's widgets, then shifted to the pivot.
	public void Reposition()
	{
		List<Transform> list = GetChildList();
		int cols = columns > 0 ? columns : Mathf.Max(1, list.Count);
		int rows = (list.Count + cols - 1) / cols;
		Bounds[] b = new Bounds[list.Count];
		float[] colW = new float[cols], rowH = new float[rows];
		for (int i = 0; i < list.Count; i++)
		{
			b[i] = NGUIMath.CalculateRelativeWidgetBounds(list[i], list[i]);
			colW[i % cols] = Mathf.Max(colW[i % cols], b[i].size.x);
			rowH[i / cols] = Mathf.Max(rowH[i / cols], b[i].size.y);
		}
		float totalW = 0f, totalH = 0f;
		foreach (float w in colW) totalW += w + padding.x * 2f;
		foreach (float h in rowH) totalH += h + padding.y * 2f;
		Vector2 po = NGUIMath.GetPivotOffset(pivot);
		float y = 0f;
		for (int r = 0; r < rows; r++)
		{
			float x = 0f;
			for (int c = 0; c < cols && r * cols + c < list.Count; c++)
			{
				int i = r * cols + c;
				Vector3 p = list[i].localPosition;
				p.x = x + padding.x - b[i].min.x - po.x * totalW;
				p.y = y - padding.y - b[i].max.y + (1f - po.y) * totalH;
				list[i].localPosition = p;
				x += colW[c] + padding.x * 2f;
			}
			y -= rowH[r] + padding.y * 2f;
		}
	}
}

public class UIScrollView : MonoBehaviour
{
	public enum Movement { Horizontal, Vertical, Unrestricted, Custom }

	public Movement movement = Movement.Horizontal;
	public UIWidget.Pivot contentPivot = UIWidget.Pivot.TopLeft;
	public Vector3 currentMomentum = Vector3.zero;

	public UIPanel panel { get { return GetComponent<UIPanel>(); } }

	// Scrolls so the content's contentPivot corner sits at the same corner of the view.
	public void ResetPosition()
	{
		Vector2 po = NGUIMath.GetPivotOffset(contentPivot);
		SetDragAmount(po.x, 1f - po.y, false);
	}

	// 0..1 across the scrollable range on each axis the view moves along (0,0: content's top-left at the view's top-left). No scroll bars here, so the last flag changes nothing.
	public void SetDragAmount(float x, float y, bool updateScrollbars)
	{
		UIPanel p = panel;
		if (p == null) return;
		Bounds b = NGUIMath.CalculateRelativeWidgetBounds(transform, transform);
		if (b.size.x == 0f && b.size.y == 0f) return;
		Vector2 view = p.GetViewSize();
		float cx = Mathf.Lerp(b.min.x + view.x * 0.5f, b.max.x - view.x * 0.5f, x);
		float cy = Mathf.Lerp(b.max.y - view.y * 0.5f, b.min.y + view.y * 0.5f, y);
		Vector2 offset = p.clipOffset;
		Vector3 pos = transform.localPosition;
		if (movement != Movement.Vertical) { float nx = cx - p.baseClipRegion.x; pos.x -= nx - offset.x; offset.x = nx; }
		if (movement != Movement.Horizontal) { float ny = cy - p.baseClipRegion.y; pos.y -= ny - offset.y; offset.y = ny; }
		transform.localPosition = pos;
		p.clipOffset = offset;
		currentMomentum = Vector3.zero;
	}
}

public class UICenterOnChild : MonoBehaviour
{
	public delegate void OnCenterCallback(GameObject centeredObject);

	public OnCenterCallback onCenter;
}
