/*
 * NPC alarm bubble that, on click, shows itself, restarts the random bubble's timer, steps to the
 * next alarm string and plays a sound.
 */
using UnityEngine;

public class UI_AlarmEvent_Npc : UI_AlarmEvent_Base
{
    public override void OnClick()
    {
        ShowBubble();

        // This delegate is null until a random bubble has run Start.
        if (UI_AlarmEvent_Bubble.actRestart_UpdateRandomString != null)
            UI_AlarmEvent_Bubble.actRestart_UpdateRandomString();

        SetText();
        var soundIdx = BLUtils._Random.Next(70015, 70016);
        SingletonMono<BLAudioPlayer>.Instance.PlaySound(soundIdx, 1f, false);
    }

    protected override void SetText()
    {
        _label.text = Singleton<AlarmEventController>._Instance.NextString();
        ResizeColliderSize();
    }
}
