/*
 * Tracks the chain of open popups in static state. _curPopup is the popup on top, and _popupList
 * holds the popups beneath it in the order they were opened, so its last entry is the one to
 * return to. AddPopup pushes the old current popup onto the list, destroys the listed popups when
 * too many shops pile up, and hides the ones below. BackOrExitProc exits the current popup and
 * restores the last listed one. CloseAllPopUps and AllClearPopUps tear everything down.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// UI pop up stack
/// </summary>
public class UIPopUpStack
{
    /// <summary>
    /// Stack data
    /// </summary>
    public class StackData
    {
        public UIBaseModel _targetModel;
        public Action _createrExit;
        public Action _selfExit;   //destroy
        public Action _workBeforeExit;

        public GameObject _targerGameobject;

        /// <summary>
        /// Captures the model's GameObject and its Exit and WorkBeforeExit methods as delegates.
        /// Later checks use _targerGameobject because Unity reports a destroyed GameObject as null;
        /// _createrExit is not assigned here.
        /// </summary>
        public StackData(UIBaseModel targetObject)
        {
            _targetModel = targetObject;
            _targerGameobject = _targetModel.gameObject;
            _selfExit = _targetModel.Exit;
            _workBeforeExit = _targetModel.WorkBeforeExit;
        }
    }

    /// <summary>
    /// Cur popup object
    /// </summary>
    private static StackData _curPopup = null;

    /// <summary>
    /// Pre popup object
    /// </summary>
    private static StackData _prePopup = null;

    /// <summary>
    /// Popup List
    /// </summary>
    public static List<StackData> _popupList = new List<StackData>();

    /// <summary>
    /// Add popup
    /// </summary>
    /// <param name="targetObject"></param>
    public static void AddPopup(UIBaseModel targetObject)
    {
        // _prePopup still refers to the replaced popup after it has been pushed, and
        // GetPrvBackupPop returns it.
        _prePopup = _curPopup;

        _curPopup = new StackData(targetObject);

        if (_prePopup != null)
        {
            _popupList.Add(_prePopup);
        }

        //! store는 연속 2번까지 가능 하다
        //! shop은 연속2번
        if (_curPopup._targetModel.IsBattleModeType(eBattleModeType.Shop) || _curPopup._targetModel.IsBattleModeType(eBattleModeType.Rune_Shop))
        {
            // Counts the shop and rune-shop popups already in the list, not counting the new one.
            // When two are listed and a third shop opens, the count reaches _maxStoreEnterCount
            // (2), so every listed popup is destroyed and only the new current one remains.
            int storeCount = 0;
            foreach (var stack in _popupList)
            {
                if (stack._targetModel.IsBattleModeType(eBattleModeType.Shop) || stack._targetModel.IsBattleModeType(eBattleModeType.Rune_Shop))
                {
                    ++storeCount;
                }
            }

            if (storeCount >= _maxStoreEnterCount)
                PopupListClear();
        }

        // A popup of type Non leaves the popups below it visible.
        if (!_curPopup._targetModel.IsBattleModeType(eBattleModeType.Non))
        {
            //다른 팝업 감추기
            foreach (var popup in _popupList)
            {
                popup._targetModel.Hide();
            }
        }
    }

    /// <summary>
    /// Get pre popup object
    /// </summary>
    /// <returns></returns>
    public static StackData GetPrevious()
    {
        // Peeks at the entry without removing it, and returns null when nothing lies under the
        // current popup.
        if (_popupList.Count > 0)
        {
            StackData previous = _popupList[_popupList.Count - 1];
            return previous;
        }
        return null;
    }

    /// <summary>
    /// Remove previous popup
    /// </summary>
    public static void RemovePrevious()
    {
        if (_popupList.Count > 0)
        {
            _popupList.RemoveAt(_popupList.Count - 1);
        }
    }

    /// <summary>
    /// Get current popup
    /// </summary>
    /// <returns></returns>
    public static StackData GetCurrent()
    {
        return _curPopup;
    }

    public static void BackOrExitProc()
    {
        BackOrExitProc(null);
    }

    /// <summary>
    /// back
    /// </summary>
    public static void BackOrExitProc(Action canNotBack)
    {
        // Both references are read before the previous entry is popped. As a result, the list
        // shrinks by one even when the current popup cannot be exited.
        var cur = _curPopup;
        var prev = GetPrevious();

        RemovePrevious();

        if (cur != null)
        {
            // The current popup is exited and destroyed only while its GameObject still exists.
            // Otherwise _curPopup keeps pointing at it unless prev replaces it below.
            if (cur._selfExit != null && cur._targerGameobject != null)
            {
                cur._selfExit();
                cur._targetModel.Destroy();
                _curPopup = null;
                cur = null;
            }
        }

        // With no previous popup, _curPopup is left empty, and
        // canNotBack is the only notice.
        if(null == prev)
        {
            if(null != canNotBack)
                canNotBack();
            return;
        }

        if(null == prev._targetModel)
        {
            if(null != canNotBack)
                canNotBack();
            return;
        }


        if (prev._targetModel != null)
        {
            prev._targetModel.Show();
            prev._targetModel.RefreshUI();

            // When the restored popup is of type Non, the next popup down is shown as well, and it
            // stays in the list.
            if (prev._targetModel.IsBattleModeType(eBattleModeType.Non))
            {
                var pre = GetPrevious();
                if(pre != null && pre._targetModel != null)
                    pre._targetModel.Show();
            }

            _curPopup = prev;
        }
    }

    /// <summary>
    /// back
    /// </summary>
    public static StackData GetPrvBackupPop()
    {
        return _prePopup;
    }

    
    /// <summary>
    /// Close all popup
    /// </summary>
    public static void CloseAllPopUps()
    {
        // Copies the list first, so the loop does not enumerate _popupList directly while each
        // popup's back handlers run.
        List<StackData> popsPopList = new List<StackData>();

        foreach (var pop in _popupList)
        {
            popsPopList.Add(pop);
        }

        foreach (var pop in popsPopList)
        {
            pop._targetModel.ClearBtnPopUpBackReplace();
            pop._targetModel.BtnPopUpBack();
        }
        popsPopList.Clear();
        // _popupList itself is not cleared here. _curPopup is set to null only after its back
        // handler has run.
        if (_curPopup != null && _curPopup._targetModel != null && _curPopup._targerGameobject != null)
        {
            _curPopup._targetModel.ClearBtnPopUpBackReplace();
            _curPopup._targetModel.BtnPopUpBack();
            _curPopup = null;
        }
    }

    /// <summary>
    /// All Clear Pop Ups
    /// </summary>
    public static void AllClearPopUps()
    {
        // Destroys the current popup without calling Exit, unlike BackOrExitProc. It then resets
        // both references and destroys every listed popup.
        if (_curPopup != null && _curPopup._targetModel != null && _curPopup._targerGameobject != null)
        {
            _curPopup._targetModel.Destroy();
        }

        _curPopup = null;
        _prePopup = null;

        PopupListClear();
    }

    /// <summary>
    /// max store enter count
    /// </summary>
    private static int _maxStoreEnterCount = 2;

    /// <summary>
    /// popup list clear
    /// </summary>
    private static void PopupListClear()
    {
        // Skips entries whose GameObject is already gone, but still removes every entry from the
        // list.
        foreach (var pop in _popupList)
        {
            if (pop != null && pop._targetModel != null && pop._targerGameobject != null)
            {
                pop._targetModel.Destroy();
            }
        }
        _popupList.Clear();
    }
}
