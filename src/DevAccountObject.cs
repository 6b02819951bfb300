/*
 * Holds inspector-assigned labels for an account's email, password and nickname, plus a button.
 */
using UnityEngine;

public class DevAccountObject : MonoBehaviour {

    public UILabel _email;
    public UILabel _password;
    public UILabel _nickName;

    public GameObject _button;
}
