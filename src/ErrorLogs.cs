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
                // The lookup is cached; if no UITextList exists, the Add below receives a null
                // list.
                _ErrorLogs = FindObjectOfType<UITextList>();
            }

            _ErrorLogs.Add(strError);
        }
    }
}
