/*
 * Attaches an ePrefsKey to an option button object.
 */
using UnityEngine;

public class UI_Button_Option : MonoBehaviour
{
    public ePrefsKey _eKey;
}
