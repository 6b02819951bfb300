/*
 * Static helpers that write to Unity's Debug log. Each message gets a prefix of a space, the local
 * time as yyyy-MM-dd HH:mm:ss, and another space. DebugLog and Log behave identically.
 */
using System;
using System.Text;
using UnityEngine;
namespace WellaTra
{
    class CYLog
    {
        private const string TAG = "";

        public static void DebugLog(object log)
        {
            Debug.Log(LogHead() + log);
        }

        public static void Log(object log)
        {
            Debug.Log(LogHead() + log);
        }

        public static void LogWarning(object log)
        {
            Debug.LogWarning(LogHead() + log);
        }

        public static void LogError(object log)
        {
            Debug.LogError(LogHead() + log);
        }

        private static string LogHead()
        {
            StringBuilder builder = new StringBuilder();
            // string.Empty adds nothing, so the head starts with the space.
            builder.Append(string.Empty).Append(" ")
                .Append(DateTime.Now.ToString(@"yyyy-MM-dd HH:mm:ss")).Append(" ");


            return builder.ToString();
        }
    }
}
