/*
 * Holds scene references to the joystick's stick, its range and center, and the platform-down key.
 */
using UnityEngine;

public class UIModelJoyStick : MonoBehaviour {
    public Transform _stickObject;
    public Transform _stickMaxRange;
    public GameObject _platFormDownKey;
    public Transform _stickCenter;
}
