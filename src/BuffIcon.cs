/*
 * Drives a single buff or debuff popup label, showing the same text on whichever of two labels
 * matches the buff type.
 */
using UnityEngine;

public class BuffIcon : MonoBehaviour
{
    public UILabel _buffLabel;
    public UILabel _debuffLabel;

    public void Init()
    {
    }

    public void Setup()
    {
    }

    public void Play(string labelText, eBuffType type)
    {
        _buffLabel.text = labelText;
        _debuffLabel.text = labelText;

        // Only the label matching the type stays active, so any type other than buff or debuff
        // leaves both hidden.
        _buffLabel.gameObject.SetActive(type == eBuffType.buff);
        _debuffLabel.gameObject.SetActive(type == eBuffType.debuff);
    }
}
