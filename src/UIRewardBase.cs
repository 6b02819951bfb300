/*
 * The base for one reward view inside the reward popup. Setup activates the view and stores a
 * single callback, replacing any earlier one, and OnClick invokes it. SetLabeles must run before
 * SetBtnLabel or SetRewardComment, because the label fields stay unset until then. The data
 * setters do nothing here; each derived view overrides the ones it uses.
 */
using UnityEngine;
using System;
using UIDataModel;

public abstract class UIRewardBase : MonoBehaviour
{
    protected UILabel _desc1Label;
    protected UILabel _desc2Label;
    protected UILabel _desc3Label;
    protected UILabel _btnLabel;

    /// <summary>
    /// Holds only the last callback passed to Setup. A null value makes OnClick do nothing.
    /// </summary>
    public Action _rewardGetCallBack;
    
    public virtual void Setup(Action callBack)
    {
        gameObject.SetActive(true);
        RegisterCallBack(callBack);
    }

    public virtual void OnClick()
    {
        if (_rewardGetCallBack != null)
            _rewardGetCallBack.Invoke();
    }

    private void RegisterCallBack(Action callBack)
    {
        _rewardGetCallBack = callBack;
    }

    public void SetBtnLabel()
    {
         // The button text comes from the override of GetBtnString, which is empty in this base
         // class.
         _btnLabel.text = GetBtnString();
    }

    public void SetBtnLabel(string btnLabel)
    {
        _btnLabel.text = btnLabel;
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
          
    public void SetLabeles(UILabel desc1, UILabel desc2, UILabel btnLabel, UILabel desc3)
    {
        _desc1Label = desc1;
        _desc2Label = desc2;
        _desc3Label = desc3;
        _btnLabel = btnLabel;
    }

    /// <summary>
    /// Called with no arguments, it clears all three description labels.
    /// </summary>
    public void SetRewardComment(string desc1 = "", string desc2 = "", string desc3 = "")
    {
        _desc1Label.text = desc1;
        _desc2Label.text = desc2;
        _desc3Label.text = desc3;
    }

    public virtual void SetItem(int itemIdx, int count)
    {
        return;
    }

    public virtual void SetItem(int[] itemIdx, int[] count, eBattleModeType battleType = eBattleModeType.Non)
    {
        return;
    }

    public virtual void SetStat(float[] stats)
    {
        return;
    }
 
    public virtual void SetHero(eUnitName unitName)
    {
        return;
    }

    public virtual void SetSkill(eUnitName unitName, eSkillSlot skillSlot)
    {
        return;
    }

    /// <summary>
    /// Derived views return their localized button caption.
    /// </summary>
    protected virtual string GetBtnString()
    {
        return string.Empty;
    }
}
