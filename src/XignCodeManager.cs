/*
 * Wraps a native Android plugin class. InitXignCode creates the plugin and calls its log hook, and
 * GetXignCodeAndroidCookie asks it for a cookie built from a seed. On each resume from pause,
 * CheckXignCode requests a seed from the server when the player is logged in.
 */
using Common;
using ICSharpCode.SharpZipLib.Zip;
using UnityEngine;

public class XignCodeManager : SingletonMono<XignCodeManager>
{
    private     AndroidJavaClass                _plugin;

    public          void                CheckXignCode()                                                    
    {
        if (GameData._IsLogined == false)
            return;

        Network.ServerControl._RealServer.GetXignCodeSeed((seed) => 
        {
        });
    }
    public          string              GetXignCodeAndroidCookie(string seed)
    {
        string str = string.Empty;
        // Without a plugin, or with an empty seed, the cookie is an empty string.
        if(_plugin == null || string.IsNullOrEmpty(seed) == true)
        {
            str = string.Empty;
        }
        else
        {
            str = _plugin.CallStatic<string>("GetCookie", seed);
        }

        return str;
    }
    #region 유니티 함수
    void        OnApplicationPause(bool pause)                                                      { if (pause == true) return; CheckXignCode(); }

    #endregion

    #region 플러그인


    public void InitXignCode()
    {
        _plugin = new AndroidJavaClass("com.jaldarex.addbattleleague.UnityPlayerActivity");
        _plugin.CallStatic("CallUnityLog");
    }

    public void UnityLog(string param)
    {
    }
    #endregion
}
