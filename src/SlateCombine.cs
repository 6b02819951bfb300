/*
 * Runs the crest combine panel, whose slates are typed left, right or result. Clicking an empty
 * non-result slate moves the inventory's selected crest into it and lowers that crest's inventory
 * count. Clicking an equipped slate puts the crest back. The button style follows how full the
 * slates are: a guide while nothing is equipped, a disabled combine button while partly filled, an
 * enabled one once every non-result slate is full, and a confirm button after fusion. InitCombine
 * must run first so the slates call OnClickSlate, and SetAcitve(true) must be set or InsertCrest
 * ignores crests.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SlateCombine : UIBaseModel
{
    public List<CombineSlateModel> _slates;
    public UIButtonToogle _btnToogle;
    public GameObject _btnConfirm;
    public UITweenScore _tweenCost;
    public GameObject _combineCost;
    public CrestInven _inven;
    public GameObject _activeOffset;
    public GameObject _combineGuide;
    public GameObject _resultCicle;
    /// <summary>
    /// Static hook called after every slate click that OnClickSlate handles, whatever that click
    /// did, as long as it is set.
    /// </summary>
    public static Action _actOnclick;

    public enum eButtonStyle
    {
        CombineGuide,
        disAbleCombine,
        AbleCombine,
        Confirm,
    }

    eButtonStyle _buttonStyle;
    /// <summary>
    /// Only SetAcitve changes this; while false, InsertCrest drops every crest it is given.
    /// </summary>
    bool _isInsertAble { get; set; } = false;

    /// <summary>
    /// Empties all slates, hooks OnClickSlate onto each slate, resets the buttons to the guide and
    /// restarts the cost counter from the new total.
    /// </summary>
    public void InitCombine()
    {
        ClearAllSlateSlots();
        RegistSlateOnClickCallback();
        SetupButtonStyle(eButtonStyle.CombineGuide);
        SetCombineCost();
    }

    void RegistSlateOnClickCallback()
    {
        _slates.ForEach(o =>
        {
            o.RegistCallback(OnClickSlate);
        });
    }

    void SetGuide(bool isActive)
    {
        BLUtils.SetGameObjectActive(_combineGuide, isActive);
    }

    public void SetAcitve(bool bActive)
    {
        _isInsertAble = bActive;
        if (bActive == true) SetContentTitle(eBattleModeType.Rune_Compose);
        _activeOffset.SetActive(bActive);
    }

    void SetActiveCost(bool bActive)
    {
        BLUtils.SetGameObjectActive(_combineCost, bActive);
    }

    void ClearAllSlateSlots()
    {
        _slates.ForEach(obj =>
        {
            obj.SetEmptyStyle();
        });
    }

    void ClearStuffSlateSlots()
    {
        _slates.ForEach(obj =>
        {
            if (obj._combineSlateType != CombineSlateModel.eCombineSlateType.result) obj.SetEmptyStyle();
        });
    }

    void SetResultStyle()
    {
        _slates.ForEach(obj =>
        {
            obj.SetResultStyle();
        });
    }

    void SetCombineCost()
    {
        _tweenCost.StartCounter(GetComibneCost());
    }

    /// <summary>
    /// Sums GetCombineCost over every slate, the result slate included; slates reporting 100, 200
    /// and 0 give a total of 300.
    /// </summary>
    int GetComibneCost()
    {
         int cost = 0;
         _slates.ForEach(obj => { cost += obj.GetCombineCost(); });
         return cost;
    }

    /// <summary>
    /// Each equipped slate goes through RemoveCrest, so its crest returns to the inventory and the
    /// cancel sound plays once per slate.
    /// </summary>
    public void Restore()
    {
        _slates.ForEach(o =>
        {
            if(o._SlotStatus == CombineSlateModel.eSlotStatus.equiped)
            {
                RemoveCrest(o);
            }
        });
    }

    /// <summary>
    /// Stores the style first, so InsertCrest can later tell whether a result is being shown.
    /// </summary>
    void SetupButtonStyle(eButtonStyle buttonStyle)
    {
        _buttonStyle = buttonStyle;
        if(buttonStyle == eButtonStyle.CombineGuide)
        {
            SetGuide(true);
            _btnToogle.SetActive(false);
            SetActiveCost(false);
            BLUtils.SetGameObjectActive(_btnConfirm, false);
            BLUtils.SetGameObjectActive(_resultCicle, false);
            return;
        }

        // This branch does not touch _btnConfirm, so the confirm button keeps whatever state it
        // had.
        if(buttonStyle == eButtonStyle.AbleCombine || buttonStyle == eButtonStyle.disAbleCombine)
        {
            SetGuide(false);
            _btnToogle.SetActive(true);
            SetActiveCost(true);
            // The toggle is enabled and the result circle shown only for AbleCombine.
            _btnToogle.Setup(buttonStyle == eButtonStyle.AbleCombine ? true : false,null);
            BLUtils.SetGameObjectActive(_resultCicle, buttonStyle == eButtonStyle.AbleCombine ? true : false);
            return;
        }
        if(buttonStyle == eButtonStyle.Confirm)
        {
            SetGuide(false);
            _btnToogle.SetActive(false);
            SetActiveCost(false);
            BLUtils.SetGameObjectActive(_resultCicle, true);
            BLUtils.SetGameObjectActive(_btnConfirm, true);
            return;
        }
    }

    /// <summary>
    /// Checks run in order: a null crest or an inactive panel is ignored; while a result is
    /// showing, OnClickConfirm first clears every slate and returns the result, so a new crest
    /// starts a fresh combine; last, the slot must be an empty non-result slate.
    /// </summary>
    public void InsertCrest(CrestModel crest, CombineSlateModel slate)
    {
        if (crest == null) return;
        if (_isInsertAble == false) return;
        if (_buttonStyle == eButtonStyle.Confirm) OnClickConfirm();
        if (CanInsert(slate) == false) return;
        InsertSlateFromInven(slate, crest._CrestBase._table.Crest_Idx);
    }

    bool CanInsert(CombineSlateModel slate)
    {
        return slate._combineSlateType != CombineSlateModel.eCombineSlateType.result && slate._SlotStatus == CombineSlateModel.eSlotStatus.empty;
    }

    /// <summary>
    /// Also used to place the fusion result. Each call lowers the inventory count for crestIndex by
    /// one and then works out the button style and cost again.
    /// </summary>
    void InsertSlateFromInven(CombineSlateModel slot, int crestIndex)
    {
        slot.SetCrestEquipStyle(slot, crestIndex);
        _inven.Decrease(crestIndex);
        SetupButtonStyle(CanCombine() == true ? eButtonStyle.AbleCombine : eButtonStyle.disAbleCombine);
        SetCombineCost();
    }

    /// <summary>
    /// True when no non-result slate is still empty; a list with no such slates also counts as
    /// ready.
    /// </summary>
    bool CanCombine()
    {
        CombineSlateModel data = _slates.Find(obj => obj._SlotStatus == CombineSlateModel.eSlotStatus.empty && obj._combineSlateType != CombineSlateModel.eCombineSlateType.result);
        return data == null;
    }

    /// <summary>
    /// An equipped slot gives its crest back and an empty slot takes the inventory's selected
    /// crest; a slot in any other status changes nothing, but _actOnclick still runs.
    /// </summary>
    void OnClickSlate(CombineSlateModel slot)
    {
        if (slot._SlotStatus == CombineSlateModel.eSlotStatus.equiped)
        {
            RemoveCrest(slot);
        }
        else if(slot._SlotStatus == CombineSlateModel.eSlotStatus.empty)
        {
            SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.Menu_Select);
            InsertCrest(_inven._SelectedCrest, slot);
        }
        if (_actOnclick != null) _actOnclick();
    }

    /// <summary>
    /// Combine cannot be ready right after a slot is emptied, so the style goes back to the guide
    /// when no slate is left equipped, and otherwise to disabled combine.
    /// </summary>
    void RemoveCrest(CombineSlateModel slot)
    {
        SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.Menu_Cancel);
        slot.SetEmptyStyle();
        _inven.Increase(slot.GetCrestIndex());
        SetCombineCost();

        CombineSlateModel data = _slates.Find(o => o._SlotStatus == CombineSlateModel.eSlotStatus.equiped);
        SetupButtonStyle(data == null ? eButtonStyle.CombineGuide : eButtonStyle.disAbleCombine);
    }

    /// <summary>
    /// Needs every input slate filled and enough gold for the summed cost; each failure shows its
    /// own notice and stops before any request is sent.
    /// </summary>
    public void OnClickCombineStart()
    {
        if (CanCombine() == false)
        {
            CreatePopNotice.NeedCombineStuff();
            return;
        }

        if(UIContentChecker.IsEnoughGold(GetComibneCost()) == false)
        {
            CreatePopNotice.LessGold();
            return;
        }

        // Each Find expects exactly one slate of that type; GetCrestIndex is called on whatever it
        // returns.
        int leftCrestIndex = _slates.Find(obj => obj._combineSlateType == CombineSlateModel.eCombineSlateType.left).GetCrestIndex();
        int rightCrestIndex = _slates.Find(obj => obj._combineSlateType == CombineSlateModel.eCombineSlateType.right).GetCrestIndex();
        // Runs only after the server replies: it marks all slates with the result style, fills the
        // result slate, switches to confirm, refreshes the top menu and counts one compose for
        // quests.
        Network.ServerControl._RealServer.RuneFusion(leftCrestIndex, rightCrestIndex, result =>
        {
            SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.Buff);
            SetResultStyle();
            SetupResultItem(QueryData._CrestInfo.GetCombineResultItem());
            SetupButtonStyle(eButtonStyle.Confirm);
            UIManager._Instance.UpdateTopMenu();

            QuestProcessMgr.Check_Crest_Compose(1);
        });
    }

    /// <summary>
    /// The inventory count for the result is raised first and then lowered again by
    /// InsertSlateFromInven, so it is unchanged while the result is on display.
    /// </summary>
    void SetupResultItem(PacketModel.RuneFusionNewItem newItem)
    {
        CombineSlateModel resultSlate = _slates.Find(obj => obj._combineSlateType == CombineSlateModel.eCombineSlateType.result);
        InsertInvenFromSlate();
        InsertSlateFromInven(resultSlate, newItem.item_index);
    }

    /// <summary>
    /// After the slates are cleared, the result item is added to the inventory once more. Trace:
    /// the inputs were taken out of the inventory when inserted and are not returned, while the
    /// result ends one higher than before the fusion.
    /// </summary>
    public void OnClickConfirm()
    {
        SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.Menu_Cancel);
        ClearAllSlateSlots();
        SetupButtonStyle(eButtonStyle.CombineGuide);
        SetCombineCost();
        InsertInvenFromSlate();
    }

    void InsertInvenFromSlate()
    {
        // Reads the latest fusion result from QueryData, not from the slates.
        PacketModel.RuneFusionNewItem resultItem = QueryData._CrestInfo.GetCombineResultItem();
        _inven.Increase(resultItem.item_index);
    }
}
