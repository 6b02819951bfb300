/*
 * Shows a red-side or blue-side swap banner with a hero illustration and a name, then plays its
 * animation. OnAnimFinsh hides the banner again, and the next SetChange call shows it.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChangePlayerPop : MonoBehaviour
{
    [System.Serializable]
    public struct CharPos
    {
        public eUnitName name;
        public Transform trans;
    }
    public Animator _anim;
    public UILabel _redLabel;
    public UILabel _blueLabel;
    public UISprite _charSprite;
    public GameObject _redObj;
    public GameObject _blueObj;

    public List<CharPos> _charPos;

    public void SetChange(string name, eUnitName unitName, bool isBlue)
    {
        gameObject.SetActive(true);

        _redObj.SetActive(!isBlue);
        _blueObj.SetActive(isBlue);

        UILabel label = isBlue ? _blueLabel : _redLabel;
        label.text = name;
        BLUtils.SetHeroIllustSprite(_charSprite, unitName);

        if(_charPos != null)
        {
            // Find returns a default CharPos when no entry matches, so trans is null and the
            // sprite keeps its current position and scale.
            var target = _charPos.Find(obj => obj.name == unitName);

            if (target.trans != null)
            {
                _charSprite.transform.localPosition = target.trans.localPosition;
                _charSprite.transform.localScale = target.trans.localScale;
            }
        }


        // Restarts the state from normalized time 0, even if it is already playing.
        _anim.Play("Ui_Tagmatch_r", -1, 0);
    }

    public void OnAnimFinsh()
    {
        gameObject.SetActive(false);
    }
}
