/*
 * Holds an integer preference value together with a flag recording whether it was loaded.
 */
using LitJson;
using UnityEngine;

public struct PrefsKeyInfo
{
    public int Value;
    public bool bLoaded;
}
