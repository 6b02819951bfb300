/*
 * Runs a one-second countdown on a label, replaying the animator's play state each tick, then
 * hides the label and calls the stored callback at zero. Every start path seeds _disCountValue and
 * starts the same coroutine by name, so Hide can stop it by name. _isRun blocks StartDisCounter
 * and only Hide clears it, so a finished countdown needs Hide before StartDisCounter works again.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class NumberDisCounter : MonoBehaviour
{
    public int _disCount;
    public UILabel _labelNumber;
    public Animator _anim;
    public bool _isRun = false;

    private int _disCountValue;
    private const float _updateInterval = 0.1f;

    private Action _onFinsh;

    private bool _isDisCounterSoundPlay;

    public void Hide()
    {
        _isRun = false;
        StopCoroutine("_coDisCountAni");
        gameObject.SetActive(false);
    }

    private void Show()
    {

        gameObject.SetActive(true);
    }

    public void StartDisCounter(Action onFinsh, bool discounterSound = false)
    {
        if (_isRun)
        {
            return;
        }
        _disCountValue = _disCount;
        Show();
        _isDisCounterSoundPlay = discounterSound;
        _onFinsh = onFinsh;
        SetNumber(_disCountValue);
        StopCoroutine("_coDisCountAni");
        StartCoroutine("_coDisCountAni");
    }

    void SetNumber(int num)
    {
        _labelNumber.text = string.Format("{0}", num);
    }

    void StartAnim()
    {
        if (_isDisCounterSoundPlay)
        {
            SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.TimeUp, 1.0f);
        }

        _isRun = true;
        _anim.Play("play", -1, 0);
    }

    IEnumerator _coDisCountAni()
    {
        _isRun = true;
        _labelNumber.gameObject.SetActive(true);
        WaitForSeconds data = new WaitForSeconds(1);
        while(_disCountValue != 0)
        {
            SetNumber(_disCountValue);
            _anim.Play("play", -1, 0);
            yield return data;
            _disCountValue--;
        }
        if (_disCountValue == 0)
        {
            // The number label is hidden at the end and turned back on when a countdown starts.
            _labelNumber.gameObject.SetActive(false);
            if (_onFinsh != null)
            {
                _onFinsh();
            }
        }
    }

    public void ForceDiscountValueUpdate(int number)
    {
        _disCountValue = number;
        SetNumber(number);
        // Hide then Show stops any running countdown and re-activates the object; Show must come
        // before StartCoroutine because a coroutine cannot be started on an inactive object.
        Hide();
        Show();
        StartCoroutine("_coDisCountAni");
    }

    public void ForceDiscountValueUpdate(TimeSpan span)
    {
        // Splits the span into whole ticks and a leading delay: 5.3 s gives the value 4 and a 0.3
        // s wait, and the ticks 4 to 1 then end 4.3 s after the call.
        _disCountValue = Math.Max(0, (int)span.TotalSeconds - 1);

        // Cancels a pending delayed start, so repeated calls leave only one.
        CancelInvoke("DealyStartAnimation");

        float time = ((float)span.Milliseconds / 1000f);

        SetNumber(_disCountValue);
        Hide();

        // Set again after Hide cleared it, so StartDisCounter stays blocked during the delay.
        _isRun = true;
        Invoke("DealyStartAnimation", time);
    }

    private void DealyStartAnimation()
    {
        Show();

        StartCoroutine("_coDisCountAni");
    }
}
