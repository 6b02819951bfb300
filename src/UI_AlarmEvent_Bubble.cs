/*
 * Alarm bubble that shows a random alarm string, replaces it on a timer read from the balance
 * table and, on click, jumps to the content behind the current string. A static delegate lets the
 * NPC restart the timer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UI_AlarmEvent_Bubble : UI_AlarmEvent_Base
{
    public static Action actRestart_UpdateRandomString;
    void Start() 
    {
        SetText();
        // Assigned after the first text is set, so the NPC can restart this bubble's timer; it
        // holds the most recently started bubble.
        actRestart_UpdateRandomString = Restart_UpdateRandomString;
    }

    void OnEnable() {
        StartCoroutine(IEnum_UpdateRandomString());
    }
    void OnDisable() {
        StopCoroutine(IEnum_UpdateRandomString());
    }

    void Restart_UpdateRandomString()
    {
        
        // Unity's equality reports a destroyed component as null, and the static delegate can
        // outlive this object.
        if (null == this)
            return;

        // Restarting resets the wait, so freshly shown text is not replaced at once.
        StopAllCoroutines();
        StartCoroutine(IEnum_UpdateRandomString());
    }

    protected override void SetText() 
    {
        _label.text = Singleton<AlarmEventController>._Instance.RandomString();
        ResizeColliderSize();
    }

    IEnumerator IEnum_UpdateRandomString()
    {
        float delay = GameData.GetBalanceTableValueByFloat(DataForm.Balance.Alarm_Change_Time);
        // One wait object is reused on every loop.
        var IenumDelay = new WaitForSeconds(delay);

        while (true)
        {
            yield return IenumDelay;
            SetText();
        }
    }

    public override void OnClick()
    {
        eBattleModeType battleType = Singleton<AlarmEventController>._Instance.GetCurrentBattleModeType();
        if (battleType == eBattleModeType.Non)
            return;

        if (Singleton<AlarmEventController>._Instance.IsAbleContent(battleType) == false)
        {
            // Locked content opens the closed-content popup instead of the shortcut.
            BLUtils.CreateCloseContentPop(battleType, () => { });
            return;
        }

        SingletonScene<ShortCutManager>.Instance.ShortCut(battleType, null, 0);
    }
}
