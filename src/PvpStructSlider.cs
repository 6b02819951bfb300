/*
 * Swaps a structure's live sprite for its dead sprite in the first frame its health slider reads
 * exactly 0, and does not swap back.
 */
using UnityEngine;

public class PvpStructSlider : MonoBehaviour
{
    public UISlider _slider;
    public UISprite _liveSpr;
    public UISprite _dieSpr;

    bool _isDie;

    void Start()
    {
        _dieSpr.gameObject.SetActive(false);
        _liveSpr.gameObject.SetActive(true);
        _isDie = false;
    }

    void Update()
    {
        if(_slider.value == 0f && !_isDie)
        {
            _isDie = true;
            _dieSpr.gameObject.SetActive(true);
            _liveSpr.gameObject.SetActive(false);
        }
    }
}
