/*
 * Per-toggle component holding the cheat type that a popup toggle controls, along with its name
 * label.
 */
using UnityEngine;

public class DevCheateBaseItem : MonoBehaviour {

    public eCheatType _cheatType;
    public UILabel nameLabel;
}
