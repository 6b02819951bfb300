using UnityEngine;

/// <summary>
/// Puts the UI string of key into the label on the same object when it is enabled. Code that
/// writes the label itself disables this component first.
/// </summary>
[RequireComponent(typeof(UILabel))]
public class LocalizeUILabel : MonoBehaviour
{
    public string key;

    void OnEnable()
    {
        if (string.IsNullOrEmpty(key) == false)
            GetComponent<UILabel>().text = DataString.GetUIString(key);
    }
}
