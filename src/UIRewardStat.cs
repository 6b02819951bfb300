/*
 * A stat reward view. Setup plays the level-up sound after the base setup, and SetStat feeds each
 * stat widget its own value.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class UIRewardStat : UIRewardBase
{
    public List<UIStatProperty> _stats;

    public override void Setup(Action callBack)
    {
        base.Setup(callBack);
        SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.LevelUp, 1.0f);
    }

    protected override string GetBtnString()
    {
        return DataString.GetUIString("common_pop_button_ok_button");
    }

    public override void OnClick()
    {
        base.OnClick();
    }

    public override void SetStat(float[] stats)
    {
        _stats.ForEach(obj =>
        {
            // Each widget reads the entry at its statProperty's enum value, so stats must be long
            // enough for the largest value used.
            var value = stats[(int)obj.statProperty];
            obj.SetupAddValue(value, obj.statProperty);
        }
        );

    }
}
