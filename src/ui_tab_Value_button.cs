/*
 * Tab button whose label is a localized string with the inspector-set _value1 put in for the
 * <>Value<> token at start, plus a lock overlay toggled by SetLock.
 */
using UnityEngine;

public class ui_tab_Value_button : ui_tab_button {

	public GameObject _lockTab;
	public string _stringKey;
	public int _value1;

	// Use this for initialization
	void Start () {
		SetLabel (DataString.GetUIString (_stringKey, new string[] { "<>Value<>", "" + _value1 }));
	}

	public override void SetLabel(string val) {

		for (int i = 0; i < _lblTab.Length; i++) {
			_lblTab [i].text = val;
		}
	}

	public void SetLock(bool isLock) {
		_lockTab.gameObject.SetActive (isLock);
	}
}
