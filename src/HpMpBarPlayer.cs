/*
 * Drives the head-up bar over a player unit: the MP and experience sliders, nickname, level,
 * ranking sprite, the kill-streak or revenge label, a platform marker and a small row of buff
 * icons. Init runs the base setup and then hides the nickname, ranking and level info until their
 * setters show them. It also hides the MP slider for non-hero or away units and hides the dev
 * offset. SetBuffIcons fills icon slots whose _buffIdx is 0 and records each buff index in
 * _displayBuffIcons. RemoveEndBuffIcon resets the slots whose buff is no longer on the unit.
 */
using System.Collections.Generic;
using DataForm;
using Share.Standard.NGame.NLogic.NBattleInfo;
using StaticFunction;
using UIDataModel;
using UnityEngine;

public class HpMpBarPlayer : HpMpBarBase
{
    public UISlider _mpSlider;
    public UISlider _expSlider;
    public UILabel _labelNickName;
    public UISprite _sprNickNameBackground;
    public UILabel _labelLevel;
    public UISprite _sprRanking;

    public GameObject _offsetPlatformDownMark;

    public UISprite _expBackground;

    public GameObject _levelInfo;

    //버프 아이콘
    public List<BuffIconModel> _bufficons;
    private const int _maxDisplayBuffIcon = 3;
    /// <summary>
    /// Buff data indices that currently occupy an icon slot. SetBuffIcons uses it to skip buffs
    /// already shown, and RemoveEndBuffIcon uses it to find entries whose buff has gone.
    /// </summary>
    private List<int> _displayBuffIcons = new List<int>();

    /// <summary>
    /// Start sort number handed to the base class through GetStartSortNo.
    /// </summary>
    private int _playerStartSortNo = 1000;
    public GameObject _offsetDev;
    public UILabel _devLabel;
    public UILabel _killInfo;
    
    public override void Init(Unit unit, int sortOrder)
    {
        
        base.Init(unit, sortOrder);
        
        BaseHide();

        CheckMpBar();
        CheckDevLabel();
    }

    public override void InitBuffIcons()
    {
        // Clearing the tracked indices together with re-initialising every icon keeps the list and
        // the slots in step.
        _displayBuffIcons.Clear();
        _bufficons.ForEach(obj => { obj.Init(); });
    }

    public override void RemoveEndBuffIcon(Unit unit)
    {
        var unitBuff = unit._BuffManager._Buffs;

        if (_displayBuffIcons.Count > 0)
        {
            // Walks backwards so that RemoveAt(index) does not shift entries that have not been
            // visited yet.
            for (int i = _displayBuffIcons.Count - 1; i >= 0; i--)
            {
                // Copy of i captured by the lambdas below.
                var index = i;

                // Find returns null when no buff on the unit has this data index. The buff's
                // _IsRuning flag is not checked here.
                if (unitBuff.Find(buff => buff._Data._Idx == _displayBuffIcons[index]) == null)
                {
                    // Every slot holding that index is reset, not only the first one.
                    _bufficons.ForEach(o =>
                    {
                        if (o._buffIdx == _displayBuffIcons[index])
                        {
                            o.Init();
                        }
                    });

                    _displayBuffIcons.RemoveAt(index);
                }
            }
        }
    }

    public override void SetBuffIcons(Unit unit)
    {
        var buffs = unit._BuffManager._Buffs;
        var displayCount = 0;
        // The cap is the number of icon models in the list. displayCount counts only icons added
        // in this call. For example, with 3 slots, 2 already shown and 5 new running buffs, the
        // cap would allow 3, but only 1 free slot exists. Find then returns null for the other 4,
        // so they are skipped.
        var maxIconCount = _bufficons.Count;
        
        foreach (var buff in buffs)
        {
            if (!buff._IsRuning) continue;
            if (displayCount >= maxIconCount) continue;
            if (_displayBuffIcons.Contains(buff._Data._Idx)) continue;

            var resName = buff._Data._HeadUpIconName;
            if (GameUtils.IsValidResName(resName) == false) continue;

            // A slot counts as free when its _buffIdx is 0. When no slot is free, the buff is not
            // recorded, so a later call can place it after RemoveEndBuffIcon frees a slot.
            var icon = _bufficons.Find(o => o._buffIdx == 0);
            if (icon != null)
            {
                icon.Set(buff._Data._Idx, resName, buff._StackCount);
                _displayBuffIcons.Add(buff._Data._Idx);
                displayCount++;
            }
        }
    }

    private void BaseHide()
    {
        _levelInfo.SetActive(false);
        BLUtils.SetGameObjectActive(_labelNickName.gameObject, false);
        BLUtils.SetGameObjectActive(_sprRanking.gameObject, false);
    }

    protected override int GetStartSortNo()
    {
        return _playerStartSortNo;
    }

    private bool IsCheckNeedUnit()
    {
        // True only for the local player's own controllable unit. The platform marker toggles
        // depend on it.
        return _unit._isMine && _unit.AmIControllablePlayer();
    }

    private bool IsHideMpbar()
    {
        // Any non-hero unit and any away player get no MP bar.
        return _unit._UnitType != eUnitType.hero || _unit.IsAwayPlayer();
    }

    private void CheckMpBar()
    {
        // This only ever hides the slider; nothing in this class turns it back on.
        if (IsHideMpbar())
        {
            BLUtils.SetGameObjectActive(_mpSlider.gameObject, false);
        }
    }

    public override void SetExpBackgroundColor(Color color)
    {
        _expBackground.color = color;
    }

    public override void SetNickNameColor(Color color)
    {
        _labelNickName.color = color;
    }

    public override void SetNickNameOutLineColor(Color color)
    {
        _labelNickName.effectStyle = UILabel.Effect.Outline;
    }

    public override void SetNickNameBackgroundColor(Color color)
    {
        _sprNickNameBackground.color = color;
    }

    public override void ShowPlatformMark()
    {
        // Only the local controllable player shows the platform marker; calls for other units do
        // nothing.
        if (IsCheckNeedUnit())
        {
            _offsetPlatformDownMark.SetActive(true);
        }
    }

    public override void HidePlatformMark()
    {
        if (IsCheckNeedUnit())
        {
            _offsetPlatformDownMark.SetActive(false);
        }
    }

    public override void SetNickName(string nickName)
    {
        BLUtils.SetGameObjectActive(_labelNickName.gameObject, true);
        BLUtils.SetLabelText(_labelNickName, nickName);
    }

    public override void SetKillInfo(E_KillEvent.Enum type, int count)
    {
        switch (type)
        {
            // default falls through to none, so any kill event not listed here hides the label.
            default:
            case E_KillEvent.Enum.none:
            case E_KillEvent.Enum.ContinuousKill_Block:
                BLUtils.SetGameObjectActive(_killInfo.gameObject, false);
                break;
            case E_KillEvent.Enum.Revenge:
                SetupKillInfo(DataString.GetUIString("PVP_Revenge_Targets"), ConstValues.UIColor._revengeGradientTopColor,
                    ConstValues.UIColor._revengeGradientBottomColor);
                break;
            case E_KillEvent.Enum.ContinuousKill:
                // count replaces the "<>value<>" token in the localized text; for example, a count
                // of 3 puts "3" in place of the token.
                SetupKillInfo(DataString.GetUIString("PVP_Streaming_Kill", "<>value<>", count.ToString()),
                    ConstValues.UIColor._consecutiveGradientTopColor,
                    ConstValues.UIColor._consecutiveGradientBottomColor);
                break;
        }
    }

    private void SetupKillInfo(string text, string gradientTop, string gradientBottom)
    {
        BLUtils.SetLabelText(_killInfo, text);
        BLUtils.SetGameObjectActive(_killInfo.gameObject, true);
        // The gradient colours are stored as hex strings and converted on every call.
        _killInfo.gradientTop = BLUtils.HexToColorRGBA(gradientTop);
        _killInfo.gradientBottom = BLUtils.HexToColorRGBA(gradientBottom);
    }

    public override void SetLevel(int level)
    {
        // When _levelInfo is unassigned, this returns before touching _labelLevel.
        if (_levelInfo == null) return;
        BLUtils.SetGameObjectActive(_levelInfo, true);
        BLUtils.SetLabelText(_labelLevel, string.Format("{0}", level));
    }

    public override void SetRanking(int ranking)
    {
        // The sprite name is built from the rank; for example, ranking 2 gives "rank_2".
        var styleName = string.Format("rank_{0}", ranking);
        BLUtils.NGUISpriteChange(_sprRanking, styleName);
        BLUtils.SetGameObjectActive(_sprRanking.gameObject, true);
    }

    public override void SetMpSlider(float value)
    {
        _mpSlider.value = value;
    }

    public override void SetExpSlider(float value)
    {
        _expSlider.value = value;
    }

    private void CheckDevLabel()
    {
        // The dev offset is always hidden during Init.
        BLUtils.SetGameObjectActive( _offsetDev, false);
    }
}
