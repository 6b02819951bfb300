/*
 * Fills the arena result screen. It binds the scene's arena UI model and runs the shared base
 * setup. It then overwrites the rank change with the player's rank before and after, taken from
 * QueryData, and starts the rank and store point counters. A best rank gem reward opens a reward
 * popup, and confirming returns to the lobby with a shortcut into the expert arena.
 */
using UnityEngine;
using DataTable;
using System.Collections.Generic;

public class PVPResultArenaPlay : PVPResultBase
{
    PVPResultUIModelArenaPlay _UIModel;

    public override void Setup(PVP.ResultData result)
    {
        // The model must be bound and registered as _baseModel before base.Setup, which writes
        // through _baseModel.
        _UIModel = UnityEngine.Object.FindObjectOfType<PVPResultUIModelArenaPlay>();
        _UIModel.Setup(this);

        SetUIBaseMode(_UIModel);
        base.Setup(result);

        SetWinLose(result);
        SetIllust();

        uint before = (uint)QueryData._BestHeroInfo._myInfo.rank_before;
        uint after = (uint)QueryData._BestHeroInfo._myInfo.rank_now;

        // Unless the blue team won and QueryData marks a rank change, before is set equal to
        // after, so no change is shown.
        if (result.eWinTeam != Share.Standard.NGame.NLogic.NGroup.E_Team.Enum.Blue || !QueryData._BestHeroInfo._isRankChange)
        {
            before = after;
        }

        // Runs after base.Setup, so this text and color replace what the base wrote to the same
        // label.
        SetScoreChangeValue(before, after);
        SetRankingPoint(before, after);
        SetCoinPoint(QueryData._BestHeroInfo.GetStorePoint());

        if(0 < QueryData._BestHeroInfo._asyncBestPvpBestRankChangeGem.best_rank_gem)
        {
            CreateRewardPop
                (
                    QueryData._HeroInfo._MemberInfo.nickname,
                    QueryData._BestHeroInfo._asyncBestPvpBestRankChangeGem.best_rank_gem
                );
        }
    }
    public override void SetupBattleStatistics()
    {
        PvpBestHeroMatchRule _pvpArenaRule = GameData.GetTable<PvpBestHeroMatchRule>();
        GameObject popup = BLUtils.CreateGameObjectWithParent(UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_1), ConstValues.ResName._resPopBattleStatsForPVE);
        UIStaticsticsForPVEAndAreanPop statisticsPop = popup.GetComponent<UIStaticsticsForPVEAndAreanPop>();
        statisticsPop.Setup(_pvpArenaRule.GetValue("Battle_Play_Time"));
    }

    public void CreateRewardPop(string nickName, int gemCount)
    {
        UIPopRewardGet rp = UIManager._Instance.CreateRewardPop(
            eRewardType.Item,
            eRewardTitle.congratulations,
            null, UIPopup.ePopLayer.Layer_1);

        List<int> itemIdxList = new List<int>();
        List<int> itemCntList = new List<int>();

        string popText = DataString.GetUIString("BHM_UI_Best_Reward", new string[] { "<>value<>", nickName });
        string btnText = DataString.GetUIString("common_pop_button_ok_button");

        rp._RewardModel.SetRewardComment(popText, string.Empty, string.Empty);
        rp._RewardModel.SetBtnLabel(btnText);

        // One fixed item index carries the gem count; the two lists must stay the same length.
        itemIdxList.Add(451001);
        itemCntList.Add(gemCount);

        rp._RewardModel.SetItem(itemIdxList.ToArray(), itemCntList.ToArray());
    }

    private void SetWinLose(PVP.ResultData result)
    {
        bool isWin = result.eWinTeam == Share.Standard.NGame.NLogic.NGroup.E_Team.Enum.Blue;
        _UIModel._win.SetActive(isWin);
        _UIModel._lose.SetActive(!isWin);
    }

    public override void OnClickComfirm()
    {
        base.OnClickComfirm();

        SceneLoader.LoadScene(eBLSceneName.main_lobby);
        SingletonScene<ShortCutManager>.Instance.ShortCut(eBattleModeType.Arena_Expert);
    }

    protected override void UpdatePvpQuest()
    {
    }

    void SetIllust()
    {
        List<int> heroList = new List<int>();
        GameData._heroInfoList.ForEach(obj =>
        {
            heroList.Add(obj._heroInfo.hero_seq);
        });
        // Indexes _illustHero by hero list position, so the model needs at least as many sprites
        // as GameData._heroInfoList has heroes.
        for (int i = 0; i < heroList.Count; ++i)
        {
            BLUtils.SetHeroIllustSprite(_UIModel._illustHero[i], (eUnitName)heroList[i]);
        }
    }

    void SetCoinPoint(int point)
    {
        _UIModel._stroePoint.StartCounter(point);
    }

    void SetScoreChangeValue(uint before, uint after)
    {
        string rateFont = string.Empty;

        // Here a falling number shows ▲: before 10, after 7 gives "▲3", shows the back object and,
        // via GetRateColor(now = before, before = after), the increase color.
        if (before < after)
        {
            rateFont = "▼";
        }
        else if (before > after)
        {
            rateFont = "▲";
        }

        BLUtils.SetGameObjectActive(_baseModel._rankChangeBack, (before > after));

        // For before 5, after 8 the unsigned difference wraps, the int cast gives -3 and Mathf.Abs
        // yields 3.
        BLUtils.SetLabelText(_baseModel._rankChange, string.Format("{0}{1}", rateFont, BLUtils.SetCommaString(Mathf.Abs((int)(before - after)))));
        _baseModel._rankChange.color = GetRateColor((int)before, (int)after);
    }

    void SetRankingPoint(uint before, uint after)
    {
        _UIModel._rankBefore.StartCounter((int)before);
        _UIModel._rankAfter.StartCounter((int)after);
    }
}
