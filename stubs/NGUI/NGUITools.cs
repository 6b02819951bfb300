// Stand-in for NGUI's helpers NGUITools, NGUIMath and NGUIText (hierarchy, layers, widget bounds, springs).
using UnityEngine;

public static class NGUITools
{
	// The game's copy: whether NGUI's interface sounds play (the game's sound setting writes it).
	public static bool _isUseSound = true;

	// Instantiates the prefab under parent with a reset local transform and the parent's layer.
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = Object.Instantiate(prefab);
		if (go != null && parent != null)
		{
			Transform t = go.transform;
			t.SetParent(parent.transform, false);
			t.localPosition = Vector3.zero;
			t.localRotation = Quaternion.identity;
			t.localScale = Vector3.one;
			go.layer = parent.layer;
		}
		return go;
	}

	// Switching on also switches on every child below when none of them is on.
	public static void SetActive(GameObject go, bool state)
	{
		if (go == null) return;
		if (state) Activate(go.transform); else go.SetActive(false);
	}

	static void Activate(Transform t)
	{
		t.gameObject.SetActive(true);
		for (int i = 0; i < t.childCount; i++) if (t.GetChild(i).gameObject.activeSelf) return;
		for (int i = 0; i < t.childCount; i++) Activate(t.GetChild(i));
	}

	// A game object leaves its parent at once, so counts and layouts of the same frame no longer see it.
	public static void Destroy(Object obj)
	{
		if (!obj) return;
		GameObject go = obj as GameObject;
		if (go != null) go.transform.SetParent(null);
		Object.Destroy(obj);
	}

	public static void DestroyChildren(Transform t)
	{
		while (t.childCount > 0) Destroy(t.GetChild(0).gameObject);
	}

	public static string GetHierarchy(GameObject obj)
	{
		if (obj == null) return "";
		string path = obj.name;
		for (Transform t = obj.transform.parent; t != null; t = t.parent) path = t.name + "/" + path;
		return path;
	}

	public static void SetLayer(GameObject go, int layer)
	{
		go.layer = layer;
		Transform t = go.transform;
		for (int i = 0; i < t.childCount; i++) SetLayer(t.GetChild(i).gameObject, layer);
	}
}

public static class NGUIMath
{
	public static float WrapAngle(float angle)
	{
		while (angle > 180f) angle -= 360f;
		while (angle < -180f) angle += 360f;
		return angle;
	}

	// Fraction of a widget's size left of / below its pivot.
	public static Vector2 GetPivotOffset(UIWidget.Pivot pivot)
	{
		int i = (int)pivot;
		return new Vector2((i % 3) * 0.5f, 1f - (i / 3) * 0.5f);
	}

	public static Vector3 SpringLerp(Vector3 from, Vector3 to, float strength, float deltaTime)
	{
		return Vector3.Lerp(from, to, 1f - (float)System.Math.Exp(-strength * Mathf.Min(deltaTime, 1f)));
	}

	// How far the rect (min/max corners) must move to cover the area, or to lie inside it when it is the smaller one.
	public static Vector2 ConstrainRect(Vector2 minRect, Vector2 maxRect, Vector2 minArea, Vector2 maxArea)
	{
		Vector2 offset = Vector2.zero;
		for (int a = 0; a < 2; a++)
		{
			bool bigger = maxRect[a] - minRect[a] > maxArea[a] - minArea[a];
			if (bigger ? minRect[a] > minArea[a] : minRect[a] < minArea[a]) offset[a] = minArea[a] - minRect[a];
			else if (bigger ? maxRect[a] < maxArea[a] : maxRect[a] > maxArea[a]) offset[a] = maxArea[a] - maxRect[a];
		}
		return offset;
	}

	public static Bounds CalculateAbsoluteWidgetBounds(Transform trans) { return WidgetBounds(trans, null); }

	public static Bounds CalculateRelativeWidgetBounds(Transform relativeTo, Transform content) { return WidgetBounds(content, relativeTo); }

	// Union of the corners of the enabled widgets under content, in world space or in relativeTo's space.
	static Bounds WidgetBounds(Transform content, Transform relativeTo)
	{
		Vector3 min = Vector3.zero, max = Vector3.zero;
		bool any = false;
		foreach (UIWidget w in content.GetComponentsInChildren<UIWidget>())
		{
			if (!w.enabled) continue;
			Vector2 po = w.pivotOffset;
			for (int c = 0; c < 4; c++)
			{
				Vector3 p = w.transform.TransformPoint(new Vector3((c % 2 - po.x) * w.width, (c / 2 - po.y) * w.height, 0f));
				if (relativeTo != null) p = relativeTo.InverseTransformPoint(p);
				if (!any) { min = max = p; any = true; }
				for (int a = 0; a < 3; a++) { min[a] = Mathf.Min(min[a], p[a]); max[a] = Mathf.Max(max[a], p[a]); }
			}
		}
		if (!any) return new Bounds(relativeTo != null ? Vector3.zero : content.position, Vector3.zero);
		return new Bounds((min + max) * 0.5f, max - min);
	}
}

public static class NGUIText
{
	public enum Alignment { Automatic, Left, Center, Right, Justified }
}
