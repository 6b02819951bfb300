/*
 * Chooses the minimap camera's local position and orthographic size once, based on the screen's
 * aspect ratio.
 */
using System.Collections.Generic;
using UnityEngine;

public class MinimapResolution : MonoBehaviour
{
    /// <summary>
    /// Holds one preset: the transform only supplies a local position, and _cameraSize becomes the
    /// orthographic size.
    /// </summary>
    [System.Serializable]
    public class RatioInfo
    {
        public Transform _transform;
        public float _cameraSize;
    }

    public Camera _camera;
    /// <summary>
    /// Needs at least four entries, in the order 4:3, 3:2, 16:9 and 16:10.
    /// </summary>
    public List<RatioInfo> _ratioList;

    void Awake ()
    {
        Vector2 ratio = AspectRatio.GetAspectRatio(Screen.width, Screen.height, true);

        // For example, a ratio of (16, 10) selects index 3.
        if (ratio.x == 4 && ratio.y == 3)
        {
            _camera.transform.localPosition = _ratioList[0]._transform.localPosition;

            _camera.orthographicSize = _ratioList[0]._cameraSize;
        }
        else if (ratio.x == 3 && ratio.y == 2)
        {
            _camera.transform.localPosition = _ratioList[1]._transform.localPosition;

            _camera.orthographicSize = _ratioList[1]._cameraSize;
        }
        else if (ratio.x == 16 && ratio.y == 9)
        {
            _camera.transform.localPosition = _ratioList[2]._transform.localPosition;

            _camera.orthographicSize = _ratioList[2]._cameraSize;
        }
        else if (ratio.x == 16 && ratio.y == 10)
        {
            _camera.transform.localPosition = _ratioList[3]._transform.localPosition;

            _camera.orthographicSize = _ratioList[3]._cameraSize;
        }
        else
        {
            // Any ratio not listed falls back to the 16:9 preset.
            _camera.transform.localPosition = _ratioList[2]._transform.localPosition;

            _camera.orthographicSize = _ratioList[2]._cameraSize;
        }


    }
}
