/*
 * Shows every Unity log message in an on-screen scroll list that survives scene loads. Only the
 * message text and log type are kept; the stack trace is dropped.
 */
using UnityEngine;
using System.Collections.Generic;
public class CustomLog : MonoBehaviour
{
    public int MaxHistory = 50;
    private List<LogMessage> messages = new List<LogMessage>();  
    private Vector2 scrollPos = Vector2.zero;     

    private void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

    void OnEnable()
    {
        // Paired with the removal in OnDisable, so a disabled or destroyed object stops receiving
        // messages.
        Application.logMessageReceived += HandleLog;        
    }
    
    void OnDisable() 
    {
        Application.logMessageReceived -= HandleLog;
    }
    
    void OnGUI () 
    {
        scrollPos = GUILayout.BeginScrollView(scrollPos, GUILayout.ExpandWidth(true), GUILayout.ExpandHeight(true));

        for (int i = 0; i < messages.Count; i++) 
        {
            Color color = Color.white;
             // Warnings are yellow, plain logs white, and every other type, such as errors,
             // asserts and exceptions, is red.
             if (messages[i].type == LogType.Warning) { color = Color.yellow; } else if (messages[i].type != LogType.Log)  { color = Color.red;    }
             GUI.color = color;

            GUILayout.Label(messages[i].message);
        }
        GUILayout.EndScrollView();
    }    
    
    void HandleLog(string message, string stackTrace, LogType type)     
    {
        LogMessage msg = default(LogMessage);
        msg.message = message;
        msg.type = type;

        messages.Add(msg);   

        // The trim runs after the add and uses >=, so with MaxHistory at 50 the list drops back to
        // 49 entries once it reaches 50.
        if (messages.Count >= MaxHistory)
        {
            messages.RemoveAt(0);
        }

        scrollPos.y = 1000;
    }
}
