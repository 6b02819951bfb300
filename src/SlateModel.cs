/*
 * One crest slot on a slate page. Setup finds the server record for this slot index and page, then
 * shows a locked style with its open level, an empty slot, or a crest. The crest child is copied
 * from _insertPrefabs the first time it is needed and then reused. _Status is the live state, and
 * _originalStatus is a snapshot taken in Setup and Save; IsChanged, IsFreeChange and GetRemoveCost
 * compare against that snapshot. A click passes the crest model and this slot to the callback
 * given in Setup.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SlateModel : MonoBehaviour
{
    public GameObject _lock;
    public int _slateSlotIndex;
    public UILabel _openLevel;
    public GameObject _insertPrefabs;
    public GameObject _canEnterAble;

    public Model.Slate_Slot_Base_Table _crestSlateSlotBase;
    public enum eOpenType
    {
        locked,
        opened,
        max,
    }

    public enum eSlateStatus
    {
        empty,
        locked,
        equiped,
        max,
    }

    /// <summary>
    /// Set by Setup; until then OnClick does nothing.
    /// </summary>
    Action<CrestModel, SlateModel> _onClick;
    CrestModel _crestModel;

    public eSlateStatus _Status { get; set; }
    eSlateStatus _originalStatus { get; set; }
    /// <summary>
    /// Charges only when the slot was equipped at the last snapshot, and uses the table of the
    /// crest held now; a slot that was empty then costs 0.
    /// </summary>
    public int GetRemoveCost()
    {
        return _originalStatus == eSlateStatus.equiped ? _crestModel._CrestBase._table.Crest_Remove_Cost : 0;
    }

    public void InsertChest(int crestIndex)
    {
        SetupCrestStyle(crestIndex);
        PlayInsertDirector();
    }

    /// <summary>
    /// Does nothing if no crest child was ever created. The child is kept and only the status goes
    /// back to empty, so a later insert reuses it.
    /// </summary>
    public void RemoveChest()
    {
        if (_crestModel != null)
        {
            SetupEmptyStyle();
            PlayRemoveDirector();
        }
    }

    public bool IsSameType(int checkType)
    {
        return _crestSlateSlotBase.Slate_Slot_Type_Idx == checkType;
    }

    /// <summary>
    /// Reads the held crest model, so a crest must have been shown on this slot before this is
    /// called.
    /// </summary>
    public int GetCrestIndex()
    {
        return _crestModel._CrestBase._table.Crest_Idx;
    }

    public DataForm.CrestBase GetCrestInfo()
    {
        return _crestModel._CrestBase;
    }

    void PlayInsertDirector()
    {
        _crestModel.PlayInsertDirectorBySlate();
    }

    void PlayRemoveDirector()
    {
        _crestModel.PlayRemoveDirectorBySlate();
    }

    public void Setup(List<PacketModel.RuneMastery> runInfos, int pageIndex, Action<CrestModel, SlateModel> onClick)
    {
        // The old crest is hidden and the selection cleared before the new page's data is applied,
        // so nothing from a previous page stays visible.
        HideCrest();
        SetSelected(false);
        _crestSlateSlotBase = GameData.GetTable<DataTable.CrestSlateSlotBase>().GetData(_slateSlotIndex);
        PacketModel.RuneMastery info = runInfos.Find(obj => obj.rune_slot_idx == _slateSlotIndex && obj.rune_page_idx == pageIndex);
        // The record's open_type is compared with eOpenType.opened as an int; in an open slot a
        // rune_idx of 0 means empty.
        if(info.open_type == eOpenType.opened.ToInt())
        {
            if(info.rune_idx == 0)
            {
                SetupEmptyStyle();
            }
            else
            {
                SetupCrestStyle(info.rune_idx);
            }
        }
        else
        {
            SetupLockStyle(_crestSlateSlotBase.Slate_Slot_Open_Level);
        }

        // The snapshot is taken after the style has set _Status, so a freshly loaded page counts
        // as unchanged.
        _originalStatus = _Status;
        _onClick = onClick;
    }

    void HideCrest()
    {
        if (_crestModel != null)
        {
            _crestModel.Hide();
        }
    }

    public void PlayLockOpenEffect()
    {
        BLUtils.CreateGameObjectWithParent(gameObject, ConstValues.ResName._UISlateLockOpen);
    }

    public void Save()
    {
        _originalStatus = _Status;
    }

    public bool IsChanged()
    {
        return _originalStatus != _Status;
    }

    /// <summary>
    /// True when the slot was empty or locked at the last snapshot.
    /// </summary>
    public bool IsFreeChange()
    {
        return _originalStatus != eSlateStatus.equiped;
    }

    void SetupCrestStyle(int insertCrestIndex)
    {
        _Status = eSlateStatus.equiped;

        BLUtils.SetGameObjectActive(_lock, false);
        BLUtils.SetGameObjectActive(_openLevel.gameObject, false);
        // The crest child is created only once and later inserts reuse it.
        if(_crestModel == null)
        {
            var crestObj = BLUtils.CopyGameObjectWithParent(_insertPrefabs, gameObject);
            _crestModel = crestObj.GetComponent<CrestModel>();
        }
       
        _crestModel.SetupArrangeMentSlateStyle(insertCrestIndex); 
    }

    void OnClick()
    {
        if (_onClick != null) _onClick(_crestModel,this);
    }
    public void SetSelected(bool isSelected)
    {
        _canEnterAble.SetActive(isSelected);
    }

    /// <summary>
    /// Removes an equipped crest and saves the snapshot right away, so IsChanged stays false
    /// afterwards.
    /// </summary>
    public void InitSlate()
    {
        if(_Status == eSlateStatus.equiped)
        {
            RemoveChest();
            Save();
        }
    }

    public void SetupEmptyStyle()
    {
        _Status = eSlateStatus.empty;
        BLUtils.SetGameObjectActive(_lock, false);
        BLUtils.SetGameObjectActive(_openLevel.gameObject, false);
    }

    /// <summary>
    /// Shows the lock and the slot's open level as text from GetLevelString.
    /// </summary>
    void SetupLockStyle(int openLevel)
    {
        _Status = eSlateStatus.locked;
        BLUtils.SetGameObjectActive(_lock, true);
        BLUtils.SetGameObjectActive(_openLevel.gameObject, true);
        BLUtils.SetLabelText(_openLevel, BLUtils.GetLevelString(openLevel));
     }
}
