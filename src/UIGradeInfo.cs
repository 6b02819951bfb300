/*
 * Shows or hides one grade label, and Setup turns the object on before writing the given text.
 */
using DataTable;
using UnityEngine;

/// <summary>
/// 슬록의 단계 정보.
/// </summary>
public class UIGradeInfo : MonoBehaviour
{
    public UILabel _value;

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void Setup(string value)
    {
        gameObject.SetActive(true);
        _value.text = value;
    }
}
