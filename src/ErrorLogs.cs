using UnityEngine;
using SimpleJSON;

/// <summary>
/// Sends error text to the first UITextList found in the scene.
/// </summary>
public class ErrorLogs : MonoBehaviour {


    static bool _enable = true;

    public static bool Enable
    {
        get { return _enable; }
        set { _enable = value; }
    }

    public static UITextList _ErrorLogs = null;
    

    public static void AddErrorLogs(string strError)
    {
        if (Enable)
        {            
            if( _ErrorLogs == null)
            {
                // The lookup is cached; if no UITextList exists, the text is not added to any
                // list.
                _ErrorLogs = FindObjectOfType<UITextList>();
            }

            if (_ErrorLogs != null)
                _ErrorLogs.Add(strError);
        }
    }
}
