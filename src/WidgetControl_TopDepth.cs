/*
 * Anchors the widget to the UICamera-tagged object whose Camera has the greatest depth.
 */
using UnityEngine;

public class WidgetControl_TopDepth : MonoBehaviour
{
    public UIWidget _selectWidget;

    void Awake()
    {
        GameObject[] uiCameraObjs = GameObject.FindGameObjectsWithTag("UICamera");

        if (uiCameraObjs != null && uiCameraObjs.Length > 0)
        {
            GameObject maxDepthCamera = null;

            for (int i = 0; i < uiCameraObjs.Length; i++)
            {
                Camera maxDepthCam = (maxDepthCamera == null ? null : maxDepthCamera.GetComponent<Camera>());
                Camera compareCam = uiCameraObjs[i].GetComponent<Camera>();

                // Because of the >=, a tie keeps the earlier object: depths 0, 2, 2 pick the
                // second object.
                maxDepthCamera = (maxDepthCamera != null && maxDepthCam.depth >= compareCam.depth ? maxDepthCamera : uiCameraObjs[i]);
            }

            _selectWidget.SetAnchor(maxDepthCamera);
        }
    }
}
