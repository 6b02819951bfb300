/*
 * A jewel slot view that only toggles the inspector-linked objects and labels it is given, plus
 * three pieces of state: the open flag, the slot record and the jewel record. SetSlotOpen decides
 * which group of objects is visible, and the other setters fill one widget each. SetSlotData and
 * SetJewelData only store references for other code to read back, and nothing in this class reads
 * them itself.
 */
using DataTable;
using System.Collections.Generic;
using UnityEngine;

public class Jewel_Slot_Info : MonoBehaviour
{
    #region Inspector연결
    // 보석 색상변경 파트
    public List<GameObject> _jewelBg;
    public UISprite _jewelIcon;
    public GameObject _jewelInfoObj;
    public UILabel _jewelName;
    public UILabel _jewelDesc;

    // 보석 등급
    public GameObject _jewelGradeObj;
    public UILabel _jewelGrade;

    // 빈 슬롯
    public GameObject _slotEmpty;

    // 슬롯 잠김
    public GameObject _slotLock;
    public UILabel _slotOpenLv;

    // 장착 가능 이펙트
    public GameObject _equipPossibleEff;
    // 장착 시 이펙트
    public GameObject _equipEff;

    // 선택 이펙트
    public GameObject _selectEff;
    #endregion
    
    #region 이벤트
    public JewelSlotInfo _slotInfo;
    public DataForm.Jewel_Base_Table _slotInJewelInfo;
    #endregion
    
    public enum SlotStatus
    {
        None,
        Empty,
        JewelEquip,
        Lock,
    }

    #region 슬롯 정보
    private bool _isOpen;
    #endregion
    
    /// <summary>
    /// The enum value is used as a 1-based index. For example, a type whose value is 1 shows
    /// _jewelBg[0]. The value must therefore lie between 1 and the list count. All backgrounds are
    /// hidden first, so exactly one stays active.
    /// </summary>
    public void SetJewelBackground(eJewelType type)
    {
        int idx = (int)type;
        _jewelBg.ForEach(obj=> {
            obj.SetActive(false);
        });

        _jewelBg[idx - 1].SetActive(true);
    }

    /// <summary>
    /// A locked slot shows only the lock object. An open slot shows either the empty marker or the
    /// icon, grade and info objects together, never both. The open-level label is written in every
    /// case, so it stays current even while hidden.
    /// </summary>
    public void SetSlotOpen(bool isOpen, bool isEmpty, int openLv)
    { 
        _isOpen = isOpen;

        BLUtils.SetGameObjectActive(_slotEmpty, _isOpen && isEmpty);
        BLUtils.SetGameObjectActive(_jewelIcon.gameObject, _isOpen && !isEmpty);
        BLUtils.SetGameObjectActive(_jewelGradeObj, _isOpen && !isEmpty);
        BLUtils.SetGameObjectActive(_jewelInfoObj, _isOpen && !isEmpty);
        BLUtils.SetGameObjectActive(_slotLock, !_isOpen);
        BLUtils.SetLabelText(_slotOpenLv, BLUtils.GetLevelString(openLv));
        
    }

    public void SetEquipPossibleEff(bool isPossible) {

        BLUtils.SetGameObjectActive(_equipPossibleEff, isPossible);
    }

    public void SetEquipEff(bool isActive)
    {
        BLUtils.SetGameObjectActive(_equipEff, isActive);
    }

    #region 슬롯 정보
    public void SetSlotData(JewelSlotInfo data)
    {
        _slotInfo = data;
    }

    public void SetJewelData(DataForm.Jewel_Base_Table jewelData)
    {
        _slotInJewelInfo = jewelData;
    }

    public void SetJewelIcon(string spriteName)
    {
        DataForm.ItemHeader.SetItemSpr(_jewelIcon, eItem_Type_Idx.Jewel, spriteName);
    }

    public void SetJewelGrade(int grade)
    {
        BLUtils.SetLabelText(_jewelGrade, grade.ToString());
    }

    public void SetName(string name) {
        BLUtils.SetLabelText(_jewelName, name);
    }

    public void SetDesc(string Desc) {
        BLUtils.SetLabelText(_jewelDesc, Desc);
    }

    /// <summary>
    /// Returns the flag from the last SetSlotOpen call. It is false until that method has run.
    /// </summary>
    public bool IsSlotOpen() {
        return _isOpen;
    }
    #endregion
}
