/*
 * Internal contract for an object that accepts a text string through SetText and hands text back
 * through GetText.
 */
using UnityEngine;

internal interface IBoard
{
    void SetText(string str);
    string GetText();
}
