/*
 * A static on/off flag for the main-lobby cheat, set and cleared by explicit calls.
 */
using UnityEngine;

public class DevCheatMainLobby
{
    static bool _cheatActive = false;

    public static bool IsActiveCheat() { return _cheatActive; }

    public static void ActiveCheat()
    {
        _cheatActive = true;
    }

    public static void DeActiveCheat()
    {
        _cheatActive = false;
    }
}
