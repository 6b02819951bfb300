/*
 * Shows the guild survival battle result. CreateResult runs the base win setup, then plays the win
 * or lose sound and shows the matching object based on GameData._battleResultData. Rewards come
 * from QueryData._Guild._guildSurvivalRewardItem, and the GSP labels come from
 * _guildSurvivalFinishGSP. The hero sliders show each hero's remaining HP fraction, not
 * experience. Leaving clears all popups and loads the guild lobby scene.
 */
using DataForm;
using PacketModel;
using System.Collections.Generic;
using UnityEngine;

public class UIPopGuildSurvivalResult : UIPopBattleResult
{
    public UILabel _guildGSP;
    public UILabel _myGSP;
    public UILabel _addGSP;

    public GameObject _winObj;
    public GameObject _loseObj;

    protected override void CreateResult()
    {
        SetResult();
    }

    /// <summary>
    /// The powered flag is ignored. Every exit clears the popup stack and the back key state, then
    /// loads the guild lobby.
    /// </summary>
    protected override void MoveLobby(bool powered = false)
    {
        UIPopUpStack.AllClearPopUps();
        SingletonMono<AndroidBackKeyManager>.Instance.ResetBackKey();
        SceneLoader.LoadScene(eBLSceneName.guild_lobby);
    }

    void SetResult()
    {
        SetupWin();

        // Any result other than Win plays the lose sound and shows _loseObj.
        if (GameData._battleResultData._battleResult == eBattleResult.Win)
        {
            SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.Battle_Win, 1f);
        }
        else
        {
            SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.Battle_Lose, 1f);
        }

        BLUtils.SetGameObjectActive(_winObj, GameData._battleResultData._battleResult == eBattleResult.Win);
        BLUtils.SetGameObjectActive(_loseObj, GameData._battleResultData._battleResult != eBattleResult.Win);
    }

    protected override void PlayResultAnimation()
    {
        string stateName = "idle";
        AnimatorWrapper.Play(_resultAnim, stateName);
    }

    /// <summary>
    /// One widget is made per reward entry, with no merging, and item_value is used as the shown
    /// count.
    /// </summary>
    protected override void CreatGrid()
    {
        List<GuildArenaFinishRewardItem> rewards = QueryData._Guild._guildSurvivalRewardItem;

        foreach (GuildArenaFinishRewardItem reward in rewards)
        {
            GameObject uiItemObject = BLUtils.CopyGameObjectWithParent(_itemUiObjectPrefabs, _attachItemAnchor);
            UIDataModel.UIItemObject item = uiItemObject.GetComponent<UIDataModel.UIItemObject>();
            ItemHeader itemHerder = DataForm.ItemHeader.GetItemHeader(reward.item_idx);
            item.SetDataBattleResult(_stageInfo.Battle_Mode_Type_Idx, _camera, itemHerder, reward.item_value, true);
        }

        _grid.Reposition();
    }

    protected override void SetupInfoData()
    {
        _beforeMember = QueryData._HeroInfo._OldMemberInfo;
        _afterMember = QueryData._HeroInfo._MemberInfo;
    }

    protected override void SetBeforeHeroInfo()
    {
        // Slider slot i follows the hero's position in GameData._heroInfoList, so a skipped hero
        // leaves its slider untouched.
        for (int i = 0; i < GameData._heroInfoList.Count; i++)
        {
            QueryForm.HeroInfoData heroBeforeData = GameData._heroInfoList[i];

            QueryForm.HeroInfoData heroAfterData = GetHeroInfoData(heroBeforeData._heroInfo.hero_no);

            if (heroAfterData == null)
            {
                continue;
            }

            QueryForm.HeroInfoData heroInfo = GetHeroInfoData(heroBeforeData._heroInfo.hero_no);
            DataTypes.UnitStatus unitStatus = new DataTypes.UnitStatus(heroInfo);
            UnitStat unitStat = new UnitStat(unitStatus, null, heroInfo);
            // Remaining HP comes from the survival record found by hero_seq. The slider shows it
            // over the hero's MaxHp stat, so 300 of 1200 gives 0.25.
            QueryForm.SurvivalHeroInfo resultHeroInfo = QueryData._Guild.FindHeroInfo(heroBeforeData._heroInfo.hero_seq);

            _unitExpSlider[i].SetSliderValue(resultHeroInfo._hp / unitStat.GetTotalStatValue(eProperty.MaxHp));

            // A hero is added to both lists only when the lookup by hero_no found it.
            _beforeHeroInfos.Add(heroAfterData._heroInfo);
            _playerList.Add(heroAfterData._heroInfo);
        }
    }

    protected override void SetAfterTeamInfo()
    {
        // Shows the guild total and the player's own GSP with comma grouping, and the gain with a
        // leading plus sign.
        BLUtils.SetLabelText(_guildGSP, BLUtils.SetCommaString(QueryData._Guild._guildSurvivalFinishGSP.nowguildgsp));
        BLUtils.SetLabelText(_myGSP, BLUtils.SetCommaString(QueryData._Guild._guildSurvivalFinishGSP.nowgsp));
        BLUtils.SetLabelText(_addGSP, $"+{BLUtils.SetCommaString(QueryData._Guild._guildSurvivalFinishGSP.getgsp)}");
    }

    public override void BtnGo_StageSelect()
    {
        UIManager._Instance.CreateGuildContent(eUIPopUpContent.GuildSurvival);
    }
}
