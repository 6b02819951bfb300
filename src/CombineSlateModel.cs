/*
 * One slot of the crest combine screen, holding nothing or a single crest view. The first equip
 * instantiates _insertPrefabs under _slateOffset and keeps that CrestModel for every later equip,
 * so emptying a slot only hides the crest. Equipping marks the slot equipped, sets the crest up in
 * slate style, plays its insert animation and shows the info label and slot tween. Clicks are
 * passed to one registered callback together with the slot.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;
using ZeroFormatter;

// 문양 합성 슬롯 아이템
public class CombineSlateModel : MonoBehaviour
{
    public enum eCombineSlateType
    {
        left,
        right,
        result,

        max
    }

    public enum eSlotStatus
    {
        empty,
        equiped,

        max
    }

    private CrestModel _currentCrest = null;
    private Action<CombineSlateModel> _onClick = null;

    public CombineSlateModel.eCombineSlateType _combineSlateType;
    public UILabel _crestInfo;
    public UITweener _tweens;
    public GameObject _crestInfoOffset;

    public GameObject _insertPrefabs;
    public GameObject _slateOffset;
    public GameObject _emptyEffect;

    public eSlotStatus _SlotStatus { get; set; }

    public void SetEmptyStyle()
    {
        _SlotStatus = eSlotStatus.empty;
        HideCrest();
        BLUtils.SetGameObjectActive(_emptyEffect, true);
        BLUtils.SetGameObjectActive(_crestInfoOffset, false);
    }

    /// <summary>
    /// A result slot empties like the others but without the empty effect, because SetEmptyStyle
    /// turns that effect on and this turns it back off.
    /// </summary>
    public void SetResultStyle()
    {
        SetEmptyStyle();
        BLUtils.SetGameObjectActive(_emptyEffect, false);
    }

    /// <summary>
    /// The animation depends on the type of the slot passed in, not on this slot's own
    /// _combineSlateType: a result slot gets the result effect, and left or right gets the plain
    /// insert effect.
    /// </summary>
    public void SetCrestEquipStyle(CombineSlateModel slot, int crestIndex)
    {
        //  인벤토리 -> 합성슬롯
        _SlotStatus = eSlotStatus.equiped;

        if (_currentCrest == null)
        {
            var go = BLUtils.CopyGameObjectWithParent(_insertPrefabs, _slateOffset);
            _currentCrest = go.GetComponent<CrestModel>();
        }

        _currentCrest.SetupCombineSlateStyle(crestIndex);

        if (slot._combineSlateType == eCombineSlateType.result)
        {
            _currentCrest.PlayResultInsertDirectorBySlate();
        }
        else
        {
            _currentCrest.PlayInsertDirectorBySlate();
        }

        BLUtils.SetGameObjectActive(_emptyEffect, false);
        SetupLabelInfo(_currentCrest);
        PlayTween();
    }

    public void RegistCallback(Action<CombineSlateModel> onClick)
    {
        _onClick = onClick;
    }

    public int GetCrestIndex()
    {
        return _currentCrest._CrestBase._table.Crest_Idx;
    }

    /// <summary>
    /// A crest from an earlier equip stays attached after SetEmptyStyle, so the status check keeps
    /// an emptied slot at cost 0.
    /// </summary>
    public int GetCombineCost()
    {
        if (_currentCrest == null)
            return 0;

        if (_SlotStatus != eSlotStatus.equiped)
            return 0;

        return _currentCrest._CrestBase._table.Crest_Synthesize_Cost;
    }

    private void SetupLabelInfo(CrestModel crest)
    {
        BLUtils.SetGameObjectActive(_crestInfoOffset, true);
        BLUtils.SetLabelText(_crestInfo, GameData.GetTable<DataTable.CrestBase>().GetCrestInfoString(crest._CrestBase._item_Idx));
    }

    private void PlayTween()
    {
        BLUtils.PlayTween(_tweens);
    }

    private void HideCrest()
    {
        if (_currentCrest != null)
            _currentCrest.Hide();
    }

    private void OnClick()
    {
        if (_onClick != null)
            _onClick(this);
    }
}
