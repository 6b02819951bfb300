/*
 * Pairs a log message's text with its Unity LogType severity.
 */
using UnityEngine;

internal struct LogMessage
{
    public string message;
    public LogType type;
}
