// Stand-in for NGUI's event side (EventDelegate, UICamera, UIEventListener, UIEventTrigger, buttons, toggles, bars, input, popup list, drag helpers); clicks arrive as go.SendMessage("OnClick").
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class EventDelegate
{
	public delegate void Callback();

	public MonoBehaviour target;
	public string methodName;
	Callback mCallback;

	public EventDelegate() { }
	public EventDelegate(Callback call) { mCallback = call; }
	public EventDelegate(MonoBehaviour target, string methodName) { this.target = target; this.methodName = methodName; }

	// Runs the callback, or the target's parameterless method of that name.
	public bool Execute()
	{
		if (mCallback != null) { mCallback(); return true; }
		if (target == null || string.IsNullOrEmpty(methodName)) return false;
		for (System.Type t = target.GetType(); t != null; t = t.BaseType)
		{
			MethodInfo m = t.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, System.Type.EmptyTypes, null);
			if (m == null) continue;
			m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
			return true;
		}
		return false;
	}

	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		foreach (EventDelegate d in list.ToArray())
			if (d != null) d.Execute();
	}

	/// <summary>
	/// Always appends a new entry, even when the list already holds the same callback; NGUI's Add
	/// returns the existing entry instead of adding a second one.
	/// </summary>
	public static EventDelegate Add(List<EventDelegate> list, Callback callback)
	{
		EventDelegate d = new EventDelegate(callback);
		list.Add(d);
		return d;
	}
}

public class UICamera : MonoBehaviour
{
	public class MouseOrTouch
	{
		public Vector2 pos;
		public Camera pressedCam;
	}

	public static Camera currentCamera;
	public static MouseOrTouch currentTouch;
	public static GameObject selectedObject;

	// The game's copy: touchPressure runs once per touch whose pressure reaches fPresureEvent; PressureEventName names it.
	public System.Action touchPressure;
	public string PressureEventName;
	public float fPresureEvent;
	bool mPressureFired;

	/// <summary>
	/// Only the pressure check runs here; NGUI's UICamera.Update also processes mouse, touch and
	/// keyboard input and raycasts for the hovered object, which this stub does not.
	/// </summary>
	protected void Update()
	{
		bool over = false;
		for (int i = 0; i < Input.touchCount; i++)
			if (Input.GetTouch(i).pressure >= fPresureEvent) over = true;
		if (over && !mPressureFired && touchPressure != null) touchPressure();
		mPressureFired = over;
	}
}

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);
	public delegate void BoolDelegate(GameObject go, bool state);

	// The game's copy: told after every click that reached a handler (the tutorial listens here).
	public static System.Action _actOnclick;

	public VoidDelegate onClick;
	public BoolDelegate onPress;
	public VoidDelegate onDragOver;

	protected void OnClick()
	{
		if (onClick == null) return;
		onClick(gameObject);
		if (_actOnclick != null) _actOnclick();
	}
	protected void OnPress(bool isPressed) { if (onPress != null) onPress(gameObject, isPressed); }
	protected void OnDragOver() { if (onDragOver != null) onDragOver(gameObject); }

	public static UIEventListener Get(GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		if (listener == null) listener = go.AddComponent<UIEventListener>();
		return listener;
	}
}

public class UIEventTrigger : MonoBehaviour
{
	public static UIEventTrigger current;

	public List<EventDelegate> onPress = new List<EventDelegate>();
	public List<EventDelegate> onRelease = new List<EventDelegate>();
	public List<EventDelegate> onClick = new List<EventDelegate>();

	protected void OnPress(bool pressed)
	{
		if (current != null) return;
		current = this;
		EventDelegate.Execute(pressed ? onPress : onRelease);
		current = null;
	}

	protected void OnClick()
	{
		if (current != null) return;
		current = this;
		EventDelegate.Execute(onClick);
		current = null;
	}
}

public class UIButtonColor : MonoBehaviour
{
	// The game's copy: told when an enabled button is pressed down (the tutorial listens here).
	public static System.Action _actOnPress;

	/// <summary>
	/// No color change happens here; NGUI's UIButtonColor tweens its target's color to the pressed
	/// or normal state.
	/// </summary>
	protected virtual void OnPress(bool isPressed)
	{
		if (enabled && isPressed && _actOnPress != null) _actOnPress();
	}
}

public class UIButton : UIButtonColor
{
	public static UIButton current;
	// The game's copy: told after every click on an enabled button (the tutorial listens here).
	public static System.Action _actOnclick;

	public List<EventDelegate> onClick = new List<EventDelegate>();
	bool mIsEnabled = true;

	// Switching a button off also switches off its colliders, so it can't be hit.
	public bool isEnabled
	{
		get { return enabled && mIsEnabled; }
		set
		{
			mIsEnabled = value;
			foreach (Collider2D c in GetComponents<Collider2D>()) c.enabled = value;
			foreach (Collider c in GetComponents<Collider>()) c.enabled = value;
		}
	}

	protected virtual void OnClick()
	{
		if (current != null || !isEnabled) return;
		current = this;
		EventDelegate.Execute(onClick);
		current = null;
		if (_actOnclick != null) _actOnclick();
	}
}

public class UIButtonScale : MonoBehaviour { }

public class UIToggle : MonoBehaviour
{
	public static List<UIToggle> list = new List<UIToggle>();
	public static UIToggle current;

	public int group;
	public bool startsActive;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	bool mIsActive = true;
	bool mStarted;

	public bool value
	{
		get { return mStarted ? mIsActive : startsActive; }
		set
		{
			if (!mStarted) startsActive = value;
			else if (group == 0 || value) Set(value, true);
		}
	}

	protected void OnEnable() { list.Add(this); }
	protected void OnDisable() { list.Remove(this); }

	protected void Start()
	{
		if (mStarted) return;
		mIsActive = !startsActive;
		mStarted = true;
		Set(startsActive, true);
	}

	protected void OnClick() { if (enabled) value = !value; }

	// Switching one of a group on switches the others off; onChange runs with UIToggle.current set.
	public void Set(bool state, bool notify = true)
	{
		if (!mStarted) { mIsActive = state; startsActive = state; return; }
		if (mIsActive == state) return;
		if (group != 0 && state)
			foreach (UIToggle t in list.ToArray())
				if (t != this && t.group == group) t.Set(false, notify);
		mIsActive = state;
		if (!notify) return;
		UIToggle prev = current;
		current = this;
		EventDelegate.Execute(onChange);
		current = prev;
	}
}

public class UIToggledObjects : MonoBehaviour
{
	public List<GameObject> activate = new List<GameObject>();
	public List<GameObject> deactivate = new List<GameObject>();

	protected void Awake()
	{
		UIToggle toggle = GetComponent<UIToggle>();
		if (toggle != null) EventDelegate.Add(toggle.onChange, Toggle);
	}

	void Toggle()
	{
		if (!enabled) return;
		bool val = UIToggle.current.value;
		foreach (GameObject go in activate) if (go != null) NGUITools.SetActive(go, val);
		foreach (GameObject go in deactivate) if (go != null) NGUITools.SetActive(go, !val);
	}
}

public class UIProgressBar : MonoBehaviour
{
	public static UIProgressBar current;

	public UIWidget foregroundWidget;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	float mValue = 1f;

	// A change of value runs onChange with UIProgressBar.current set.
	public float value
	{
		get { return mValue; }
		set
		{
			// Only the stored value and onChange change here; NGUI's UIProgressBar also resizes
			// the foreground widget to show the new value.
			float v = Mathf.Clamp01(value);
			if (mValue == v) return;
			mValue = v;
			if (current != null) return;
			current = this;
			EventDelegate.Execute(onChange);
			current = null;
		}
	}

	public float alpha
	{
		get { return foregroundWidget != null ? foregroundWidget.alpha : 1f; }
		set { if (foregroundWidget != null) foregroundWidget.alpha = value; }
	}
}

public class UISlider : UIProgressBar { }

public class UIInput : MonoBehaviour
{
	public static UIInput current;

	public UILabel label;
	public int characterLimit;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	string mValue = "";
	string mDefaultText = "";

	public string defaultText
	{
		get { return mDefaultText; }
		set { mDefaultText = value; if (label != null && string.IsNullOrEmpty(mValue)) label.text = value; }
	}

	public string value { get { return mValue; } set { Set(value, true); } }

	public bool isSelected
	{
		get { return UICamera.selectedObject == gameObject; }
		set
		{
			if (value) UICamera.selectedObject = gameObject;
			else if (UICamera.selectedObject == gameObject) UICamera.selectedObject = null;
		}
	}

	// Cuts the text to characterLimit, shows it (or the default text) on the label, and runs onChange.
	public void Set(string value, bool notify = true)
	{
		value = value ?? "";
		if (characterLimit > 0 && value.Length > characterLimit) value = value.Substring(0, characterLimit);
		if (mValue == value) return;
		mValue = value;
		if (label != null) label.text = string.IsNullOrEmpty(value) ? mDefaultText : value;
		if (!notify) return;
		UIInput prev = current;
		current = this;
		EventDelegate.Execute(onChange);
		current = prev;
	}
}

public class UIPopupList : MonoBehaviour
{
	public static UIPopupList current;

	public List<string> items = new List<string>();
	public List<object> itemData = new List<object>();
	public List<EventDelegate> onChange = new List<EventDelegate>();
	string mSelectedItem;

	public string value { get { return mSelectedItem; } set { Set(value, true); } }

	// The data added with the selected item.
	public object data
	{
		get
		{
			int i = items.IndexOf(mSelectedItem);
			return i >= 0 && i < itemData.Count ? itemData[i] : null;
		}
	}

	// As NGUI's with keepValue off (no caller sets it): the value shown chosen again runs onChange again.
	public void Set(string value, bool notify = true)
	{
		mSelectedItem = value;
		if (value == null || !notify) return;
		UIPopupList prev = current;
		current = this;
		EventDelegate.Execute(onChange);
		current = prev;
	}

	public void AddItem(string text) => AddItem(text, null);

	public void AddItem(string text, object data)
	{
		items.Add(text);
		itemData.Add(data);
	}

	public void Clear()
	{
		items.Clear();
		itemData.Clear();
	}

	// The game's copy: removes the item whose data equals the given one.
	public void RemoveItemByData(object data)
	{
		int i = itemData.IndexOf(data);
		if (i < 0) return;
		items.RemoveAt(i);
		itemData.RemoveAt(i);
	}
}

public class UIDragScrollView : MonoBehaviour
{
	public UIScrollView scrollView;
}

public class UIDragDropItem : MonoBehaviour
{
	/// <summary>
	/// Empty in this stub; NGUI's base method ends the drag by reparenting the item or destroying a
	/// dragged clone.
	/// </summary>
	protected virtual void OnDragDropRelease(GameObject surface) { }
}

public class UIDraggableCamera : MonoBehaviour
{
	public Transform rootForBounds;
}

public class UIDragCamera : MonoBehaviour
{
}
