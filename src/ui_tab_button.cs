/*
 * Base tab button that writes one text to every label in _lblTab, shows or hides itself and its
 * notice object, and sets its toggle state.
 */
using UnityEngine;

public class ui_tab_button : MonoBehaviour {

	public UILabel[] _lblTab;
	public GameObject _notice;
	public UIToggle _toggle;

	public void SetActive(bool isActive) {
		gameObject.SetActive (isActive);
	}

	public virtual void SetLabel(string val) {

		for (int i = 0; i < _lblTab.Length; i++) {
			_lblTab [i].text = val;
		}
	}

	public void SetNotice(bool isNoti) {
		_notice.SetActive (isNoti);
	}

	public void SetToggle(bool isActive) {
		_toggle.Set (isActive, true);
	}
}
