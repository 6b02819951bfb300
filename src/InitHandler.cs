/*
 * Starts the platform SDK at scene start, passing SdkCallbackHandler.Instance.onResult as its
 * result callback.
 */
using WellaTra;
using UnityEngine;

public class InitHandler : MonoBehaviour
{
    private void Start()
    {
        PlatformGame.game().initSDK(SdkCallbackHandler.Instance.onResult);
    }
}
