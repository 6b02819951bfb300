/*
 * Holds inspector references to a draggable camera and a stage map anchor.
 */
using UnityEngine;

public class UIMapUI : MonoBehaviour
{
    public UIBLDraggableCamera _camera;
    public GameObject _stageMapAnchor;
}
