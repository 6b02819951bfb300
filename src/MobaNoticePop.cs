/*
 * Shows a popup message with a team-coloured label outline, restarts its "Play" animation from the
 * start and plays a sound. EvtDisAble hides it again.
 */
using UnityEngine;
using System;
using Share.Standard.NGame.NLogic.NGroup;

public class MobaNoticePop : MonoBehaviour
{
    public UILabel _label;

    public Color _redTeam;
    public Color _blueTeam;

    public Animator _anim;

    public void Setup(E_Team.Enum teamColor, string msg)
    {
        gameObject.SetActive(true);

        // Any team other than Red, including None, gets the blue colour.
        _label.effectColor = teamColor == E_Team.Enum.Red ? _redTeam : _blueTeam;
        _label.text = msg;

        _anim.Play("Play", -1, 0f);

        SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.Next_Go);
    }

    public void EvtDisAble()
    {
        gameObject.SetActive(false);
    }

}
