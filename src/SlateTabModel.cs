/*
 * One numbered tab on the slate page. SetupBase sets both number sprites and loads the tab's slate
 * table row. The tab then shows one of three states: open with its number, add-able, or locked.
 * SetupNewTabOpen plays the open effect and uses Unity Invoke to switch to the open state after
 * 1.5 s, then after 2.5 s hides the effect and calls the given callback.
 */
using System;
using UnityEngine;

public class SlateTabModel : MonoBehaviour
{
    public GameObject _noneSelect;
    public GameObject _selected;
    public GameObject _addStatus;
    public GameObject _lockStatus;
    public UISprite _activeNumber;
    public UISprite _inActiveNumber;

    public Model.Slate_Table _SlateInfo { get; set; }
    public GameObject _openEffect;

    public enum eSlateTabStatus
    {
        none,
        open,
        addAble,
        locked,
        max,
    }

    public eSlateTabStatus _SlateTabStatus { get; set; }
    public int _TabIndex { get; set; }

    public void SetupBase(int tabIndex)
    {
        _openEffect.SetActive(false);
        _TabIndex = tabIndex;
        SetTabNumber(tabIndex);
        SetSlateInfo(tabIndex);
    }

    /// <summary>
    /// With these values the tab turns open at 1.5 s and the finish callback runs 1 s later, at 2.5
    /// s.
    /// </summary>
    float _durationAllEndTime = 2.5f;
    float _durationNewOpenTime = 1.5f;
    Action _onFinshOpenEffect;

    public void SetupNewTabOpen(Action onFinshOpenEffect)
    {
        _onFinshOpenEffect = onFinshOpenEffect;
        _openEffect.SetActive(true);
        // Invoke looks the methods up by their string names, so renaming SetupOpen or
        // OpenEffectFinsh stops these calls.
        Invoke("SetupOpen", _durationNewOpenTime);
        Invoke("OpenEffectFinsh", _durationAllEndTime);
    }

    void OpenEffectFinsh()
    {
        _openEffect.SetActive(false);
        if (_onFinshOpenEffect != null) _onFinshOpenEffect();
    }

    public void SetupOpen()
    {
        Set(true, false, false, eSlateTabStatus.open);
    }

    public void SetupLock()
    {
        Set(false, false, true,eSlateTabStatus.locked);
    }

    public void SetupAddAble()
    {
        Set(false, true, false, eSlateTabStatus.addAble);
    }


    /// <summary>
    /// Records the status and then sets the three visual parts; each public setter turns exactly
    /// one of them on.
    /// </summary>
    void Set(bool acitveNumber, bool activeAddStatus, bool aciveLockStatus, eSlateTabStatus status)
    {
        _SlateTabStatus = status;
        SetTabNumberActive(acitveNumber);
        SetAddStatus(activeAddStatus);
        SetLockStatus(aciveLockStatus);
    }

    /// <summary>
    /// The selected look is shown when onSelected is true and the unselected look when it is false.
    /// </summary>
    public void SetSelectStatus(bool onSelected)
    {
        bool isCreate = true;
        BLUtils.SetGameObjectActive(_selected, (onSelected == isCreate));
        BLUtils.SetGameObjectActive(_noneSelect, !onSelected);
    }

    void SetSlateInfo(int number)
    {
        // _SlateInfo stays null when the table has no row for this number.
        _SlateInfo = GameData.GetTable<DataTable.CrestSlate>().GetData(number);

        if(_SlateInfo == null)
        {
            return;
        }
    }
    void SetTabNumber(int number)
    {
        // Tab 3, for example, uses sprite "Num_3" for both the active and the inactive number.
        BLUtils.NGUISpriteChange(_activeNumber, "Num_" + number);
        BLUtils.NGUISpriteChange(_inActiveNumber, "Num_" + number);
    }

    void SetTabNumberActive(bool isShow)
    {
        BLUtils.SetGameObjectActive(_activeNumber.gameObject, isShow);
        BLUtils.SetGameObjectActive(_inActiveNumber.gameObject, isShow);
    }

    void SetAddStatus(bool isAddAble)
    {
        BLUtils.SetGameObjectActive(_addStatus, isAddAble);
    }

    void SetLockStatus(bool isLocked)
    {
        BLUtils.SetGameObjectActive(_lockStatus, isLocked);
    }
}
