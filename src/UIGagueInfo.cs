/*
 * Drives a gauge made of an optional slider and an optional label. Setup writes a given fill value
 * and text, SetupExp takes both from hero data, and Hide and Show toggle the whole object. A
 * missing slider or label is skipped.
 */
using UnityEngine;
using DataForm;
using DataTable;
using QueryForm;
using PacketModel;

public class UIGagueInfo : MonoBehaviour
{
    public UISlider _slider;
    public UILabel _labelInfo;

    public void Setup(float curValue, string infoText)
    {
        if (_slider != null)
        {
            _slider.value = curValue;
        }

        if (_labelInfo != null)
        {
            _labelInfo.text = infoText;
        }
    }

    public void SetupExp(HeroInfoData data)
    {
        if (_slider != null)
        {
            // The fill and its text both come from HeroInfoData, so they stay consistent with each
            // other.
            _slider.value = data.CalcExpSliderValue();
        }

        if (_labelInfo != null)
        {
            _labelInfo.text = data.GetExpString();
        }
    }
    
    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }
}
