/*
 * A lobby button that toggles the main-lobby cheat flag, refreshes the roll-down menu buttons, and
 * swaps its label between the open-all and close-all strings. The local _isCheated is reset to
 * false in each Start, separately from the static flag.
 */
using UnityEngine;
using DataForm;
using QueryForm;

public class DevMainLobbyCheat : MonoBehaviour
{
    public UILabel _btnName;
    void Start()
    {
        _isCheated = false;

        StBtnName();
    }

    private bool _isCheated;
    public void DevCheatMainLobbyAllOpen()
    {
        if( ! _isCheated )
        {
            DevCheatMainLobby.ActiveCheat();
            UIManager._Instance._MainLobbyRollDownMenu.UpdateButton();

            _isCheated = true;

            StBtnName();
        }
        else
        {
            DevCheatMainLobby.DeActiveCheat();
            UIManager._Instance._MainLobbyRollDownMenu.UpdateButton();

            _isCheated = false;

            StBtnName();
        }


       
    }

    void StBtnName()
    {
        // While the cheat is on, the label offers closing; while it is off, it offers opening.
        _btnName.text = DataString.GetUIString(_isCheated ? "ui_all_close_string": "ui_all_open_string");
    }
}
