/*
 * Shows a reward popup. CreateReward hides the reward views, chooses one by reward type and gives
 * it the callback and the popup's labels. It then activates the matching title, plays a sound and
 * registers the Android back key. OnClickReward, reached from the button or the back key, runs the
 * chosen view's click, which invokes the callback. It then removes the back key and destroys the
 * popup.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIPopRewardGet : UIButtonController
{
    /// <summary>
    /// Pairs a title object with its kind. SetTitle activates every entry whose kind matches.
    /// </summary>
    [Serializable]
    public struct RewardTitle
    {
        public GameObject _title;
        public eRewardTitle _titleKind;
    }

    public UIRewardBase _rewardItem;
    public UIRewardBase _rewardStat;
    public UIRewardBase _rewardSkill;
    public UIRewardBase _rewardNotice;
    public UIRewardBase _rewardHeroStamp;
    public UIRewardBase _rewardGuildCenter;
    public UILabel _desc1Label;
    public UILabel _desc2Label;
    public UILabel _desc3Label;
    public UILabel _btnLabel;
    public List<RewardTitle> _titles;
    public Animator _titleAnimation;

    public UIRewardBase _RewardModel { get; set; }

    public void CreateReward(eRewardType type, eRewardTitle titleType, Action callBack)
    {
        AllHide();

        switch (type)
        {
            case eRewardType.Item:
                _RewardModel = _rewardItem;
                break;
            case eRewardType.Skill:
                _RewardModel = _rewardSkill;
                break;
            case eRewardType.Stat:
                _RewardModel = _rewardStat;
                break;
            case eRewardType.GuildCenter:
            case eRewardType.Notice:
                // Both notice-style types share this branch and differ only in which view is used.
                var noticeModel = type == eRewardType.GuildCenter ? _rewardGuildCenter : _rewardNotice;

                // Replaces the popup's own first two description labels with the notice view's
                // title and info labels. Later text is then written into the notice view.
                _desc1Label = noticeModel.GetComponent<UIRewardNotice>()._titleLabel;
                _desc2Label = noticeModel.GetComponent<UIRewardNotice>()._infoLabel;
                _RewardModel = noticeModel;
                break;
            case eRewardType.HeroStamp:
                _RewardModel = _rewardHeroStamp;
                break;
        }

        // Falls through when the type matches no case and the model was never set. In that case
        // setup and labels are skipped.
        if (_RewardModel)
        {
            _RewardModel.Setup(callBack);
            // The base class takes the labels in the order desc1, desc2, button, desc3.
            _RewardModel.SetLabeles(_desc1Label, _desc2Label, _btnLabel, _desc3Label);
            _RewardModel.SetBtnLabel();
        }

        SetTitle(titleType);

        SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.DropBoxOpen, 1.0f);
        // The back key runs the same path as tapping the reward.
        SingletonMono<AndroidBackKeyManager>.Instance.AddBackKey(OnClickReward);
    }

    private void AllHide()
    {
        _rewardItem.Hide();
        _rewardSkill.Hide();
        _rewardStat.Hide();
        _rewardNotice.Hide();
        _rewardHeroStamp.Hide();
    }

    private void SetTitle(eRewardTitle titleType)
    {
        _titles.ForEach(obj => obj._title.SetActive(obj._titleKind == titleType));
        string animationString = GetTitleAnimationString(titleType);
        AnimatorWrapper.Play(_titleAnimation, animationString, 0, 0, 1f);
    }

    string GetTitleAnimationString(eRewardTitle titleType)
    {
        switch (titleType)
        {
            case eRewardTitle.congratulations:
                return "UI_Pop_Clear";
            case eRewardTitle.newRecord:
                return "UI_Pop_Newrecord";

        }
        // Any title other than newRecord uses the clear animation.
        return "UI_Pop_Clear";
    }

    public void OnClickReward()
    {
        SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.Btn_Ok, 1.0f);

        // Expects CreateReward to have set a model. This call runs the callback registered in
        // Setup.
        _RewardModel.OnClick();

        SingletonMono<AndroidBackKeyManager>.Instance.DeleteBackKey(OnClickReward);

        // Destroying the GameObject removes the whole popup, including the reward views beneath
        // it.
        Exit();
    }

    public void Exit()
    {
        GameObject.Destroy(gameObject);
    }
}
