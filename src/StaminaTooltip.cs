/*
 * Serializable holder for the stamina tooltip object and its two refresh labels.
 */
using UnityEngine;
using System;

[Serializable]
public class StaminaTooltip
{
    public GameObject _objStaminaToolTip;
    public UILabel _labelStaminaRefreshTime;
    public UILabel _labelStaminaRefreshInfo;
}
