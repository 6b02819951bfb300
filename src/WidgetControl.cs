/*
 * Anchors the chosen widget on Awake to a UI camera: the popup camera when _isUISubCam is set,
 * otherwise _uiCamera, or the UIManager camera when _uiCamera is empty.
 */
using UnityEngine;

public class WidgetControl : MonoBehaviour
{
        public UIWidget _selectWidget;
        public GameObject _uiCamera;
        public bool _isUISubCam;

        void Awake()
        {
            if (_selectWidget == null)
            {
                return;
            }
            
            if (_isUISubCam) 
            {
                _selectWidget.SetAnchor(UIPopup.Instance._Cam.gameObject);
            }
            else 
            {
                if (_uiCamera == null)
                {
                    _selectWidget.SetAnchor(UIManager._Instance._UICamera.gameObject);
                }
                else
                {
                    _selectWidget.SetAnchor(_uiCamera);
                }
            }
        }
}
