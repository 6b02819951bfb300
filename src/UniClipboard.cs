/*
 * Gives static clipboard access that forwards to a platform board: on Android a Java clipboard
 * class reached through JNI, elsewhere Unity's systemCopyBuffer.
 */
using UnityEngine;

interface IBoard
{
    // Setter
    void SetText(string str);
    // Getter
    string GetText();
}

public class UniClipboard
{
    private static IBoard _board;

    private static IBoard board
    {
        get
        {
            // The board is created on first use and reused for later calls.
            if (_board == null)
            {
                // AndroidBoard is used only on an Android device; elsewhere EditorBoard is used.
                if (Application.platform == RuntimePlatform.Android)
                    _board = new AndroidBoard();
                else
                    _board = new EditorBoard();
                
            }
            return _board;
        }
    }
    // Setter
    public static void SetText(string str) {
        Debug.Log("SetText");
        board.SetText(str);
    }
    // Getter
    public static string GetText() {
        return board.GetText();
    }
}

class EditorBoard : IBoard
{
    public void SetText(string str) {
        // In the editor and on other platforms, Unity's system copy buffer holds the text.
        UnityEngine.GUIUtility.systemCopyBuffer = str;
    }

    public string GetText() {
        return UnityEngine.GUIUtility.systemCopyBuffer;
    }
}

class AndroidBoard : IBoard
{
    /// <summary>
    /// The Java class's static setText and getText methods do the work.
    /// </summary>
    AndroidJavaClass cb = new AndroidJavaClass("jp.ne.donuts.uniclipboard.Clipboard");

    public void SetText(string str)
    {
        Debug.Log("Set Text At AndroidBoard: "+str);
        cb.CallStatic("setText", str);
    }

    public string GetText()
    {
        return cb.CallStatic<string>("getText");
    }
}
