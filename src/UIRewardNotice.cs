/*
 * A notice view. It exposes the title and info labels that the popup uses as its description
 * labels, and it uses the common OK button caption.
 */
using System;
using UnityEngine;

public class UIRewardNotice : UIRewardBase
{
    public UILabel _titleLabel;
    public UILabel _infoLabel;

    public override void Setup(Action callBack)
    {
        base.Setup(callBack);
    }

    protected override string GetBtnString()
    {        

        return DataString.GetUIString("common_pop_button_ok_button");
    }
}
