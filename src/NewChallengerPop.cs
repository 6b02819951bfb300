/*
 * Plays a popup announcing a new challenger or a player change, with a hero illustration placed
 * from a per-hero position list. Each start method sets the label text, gradient and background,
 * activates the object, sets the sprite, positions it and restarts the "play" animation from frame
 * 0. OnAnimFinsh hides the popup and OnSoundPlayEffect plays the challenger sound.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Share.Standard.NGame.NLogic.NGroup;

public class NewChallengerPop : MonoBehaviour
{
    public UISprite _sprHero;
    public Animator _anim;
    public UISprite _background;
    public UILabel _label;

    /// <summary>
    /// Inspector-editable pair mapping a hero to the local position of its illustration.
    /// </summary>
    [Serializable]
    public struct CharPos
    {
        public eUnitName name;
        public Vector2 pos;
    }

    public List<CharPos> _charPos;

    public Color _blueColor;
    public Color _redColor;

    public string _challenger = "NEW \n   CHALLENGER";
    public string _change = "CHANGE \n   PLAYER";

    public Color _blueGradientTop;
    public Color _blueGradientBottom;

    public Color _redGradientTop;
    public Color _redGradientBottom;

    public void StartNewChallengerPop(eUnitName unitName)
    {
        _label.text = _challenger;
        _label.gradientTop = _redGradientTop;
        _label.gradientBottom = _redGradientBottom;

        _background.color = _redColor;

        // Activated before the animation plays, since an Animator on an inactive object does not
        // play.
        gameObject.SetActive(true);
        BLUtils.SetHeroIllustSprite(_sprHero, unitName);
        if(_charPos != null)
        {
            // List.Find returns a default CharPos when no entry matches, so an unlisted hero is
            // placed at local (0, 0).
            var pos = _charPos.Find(obj => {
                return obj.name == unitName;
            });
            _sprHero.transform.localPosition = pos.pos;
        }

        // Layer -1 with normalized time 0 replays from the beginning, even if the popup is already
        // showing.
        _anim.Play("play", -1, 0f);
    }

    public void StartChangePlayer(eUnitName unitName, E_Team.Enum team)
    {
        // Both branches set the change text with the red gradient and background.
        if(team == E_Team.Enum.Blue)
        {
            _label.text = _change;
            _label.gradientTop = _redGradientTop;
            _label.gradientBottom = _redGradientBottom;

            _background.color = _redColor;
        }
        else
        {
            _label.text = _change;
            _label.gradientTop = _redGradientTop;
            _label.gradientBottom = _redGradientBottom;

            _background.color = _redColor;
        }
        
        gameObject.SetActive(true);
        BLUtils.SetHeroIllustSprite(_sprHero, unitName);
        if (_charPos != null)
        {
            // Same lookup as in StartNewChallengerPop, so an unlisted hero again lands at (0, 0).
            var pos = _charPos.Find(obj => {
            return obj.name == unitName;
            });
            _sprHero.transform.localPosition = pos.pos;
        }
        
        _anim.Play("play", -1, 0f);
    }

    public void OnAnimFinsh()
    {
        gameObject.SetActive(false);
    }

    public void OnSoundPlayEffect()
    {
        SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.PVP_NewChallenger);
    }
}
