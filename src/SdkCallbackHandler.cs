using UnityEngine;

/// <summary>
/// Receives the platform SDK's results (JSON text) when InitHandler starts the SDK.
/// </summary>
public class SdkCallbackHandler
{
    static SdkCallbackHandler _instance;

    public static SdkCallbackHandler Instance
    {
        get
        {
            if (_instance == null)
                _instance = new SdkCallbackHandler();
            return _instance;
        }
    }

    public void onResult(string jsonParam)
    {
        Debug.Log(jsonParam);
    }
}
