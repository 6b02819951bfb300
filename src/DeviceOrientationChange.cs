/*
 * Tracks device orientation on a singleton MonoBehaviour by polling Input.deviceOrientation every
 * half second in a coroutine. It invokes OnOrientationChange when the orientation switches between
 * the two landscape orientations. InitOrientation or ResetEvent clears the listeners and starts
 * the coroutine once; AddEvent registers further listeners, so it must be called after them.
 * OnDestroy stops the loop.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Events;

public class DeviceOrientationChange : SingletonMono<DeviceOrientationChange>
{
    public DeviceOrientationChange()
    { }

    public UnityEvent OnOrientationChange = new UnityEvent();

    DeviceOrientation _orientationDevice;

    public void InitOrientation()
    {
        if (OnOrientationChange == null)
            OnOrientationChange = new UnityEvent();
        // RemoveAllListeners also drops every listener added through AddEvent.
        OnOrientationChange.RemoveAllListeners();
        OnOrientationChange.AddListener(OnOrientationChangeEvent);

        // The null check keeps a second call from starting a second polling loop.
        if (_checkForChange == null)
            _checkForChange = StartCoroutine(CheckForChange());
        return;
    }

    public void ResetEvent()
    {
        if (OnOrientationChange == null)
            OnOrientationChange = new UnityEvent();
        OnOrientationChange.RemoveAllListeners();
        OnOrientationChange.AddListener(OnOrientationChangeEvent);

        if (_checkForChange == null)
            _checkForChange = StartCoroutine(CheckForChange());
    }

    public void AddEvent(UnityAction eventAction)
    {
        // Removing first keeps the same delegate from being registered twice.
        OnOrientationChange.RemoveListener(eventAction);
        OnOrientationChange.AddListener(eventAction);
    }

    void OnOrientationChangeEvent()
    {
    }

    public DeviceOrientation GetCurDeviceOrientation()
    {
        return _orientationDevice;
    }

    public bool IsOrientationLeft()
    {
        // True for LandscapeLeft, both portrait orientations, FaceUp and FaceDown; false for
        // LandscapeRight and Unknown.
        return (_orientationDevice == DeviceOrientation.LandscapeLeft ||
                _orientationDevice == DeviceOrientation.PortraitUpsideDown ||
                _orientationDevice == DeviceOrientation.Portrait ||
                _orientationDevice == DeviceOrientation.FaceUp ||
                _orientationDevice == DeviceOrientation.FaceDown) ? true : (_orientationDevice == DeviceOrientation.LandscapeRight) ? false : false;
        // DeviceOrientation.Portrait은 뭔지모르지만 혹시몰라 표시
    }

    IEnumerator CheckForChange()
    {
        // Seeds the field with the current reading, which may be a non-landscape value until the
        // first landscape change.
        _orientationDevice = Input.deviceOrientation;

        while (_isAlive)
        {
            switch (Input.deviceOrientation)
            {
                case DeviceOrientation.LandscapeLeft:
                case DeviceOrientation.LandscapeRight:
                    // Only landscape readings update _orientationDevice, so turning from
                    // LandscapeLeft through portrait and back to LandscapeLeft fires nothing.
                    if (_orientationDevice != Input.deviceOrientation)
                    {
                        _orientationDevice = Input.deviceOrientation;
                        OnOrientationChange.Invoke();
                    }
                    break;
                case DeviceOrientation.PortraitUpsideDown:  // 예외처리로 추가
                default:
                    break;
            }

            yield return _checkDelayWait;
        }
    }

    WaitForSeconds _checkDelayWait = new WaitForSeconds(_checkDelay);
    Coroutine _checkForChange;
    static float _checkDelay = 0.5f;

    bool _isAlive = true;

    void OnDestroy()
    {
        if (_checkForChange != null)
        {
            StopCoroutine(_checkForChange);
            _checkForChange = null;
        }

        _isAlive = false;
    }
}
