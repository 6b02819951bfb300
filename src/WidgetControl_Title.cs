/*
 * Anchors the widget to a UICamera-tagged object, if one exists.
 */
using UnityEngine;

public class WidgetControl_Title : MonoBehaviour
{
	public UIWidget _selectWidget;
	
	void Awake()
    {
	    var UICamera = GameObject.FindWithTag("UICamera");
		if (UICamera != null)
		{
			_selectWidget.SetAnchor(UICamera);
		}
	}
}
