/*
 * Builds the league team match result screen. Setup runs the shared base steps, sets the reward
 * toggles, places a row per player in team slots and shows the winning team marker. It then starts
 * a popup chain: a tier change notice if the tier moved, the hero stamp reward and stamp popups if
 * stamps exist, and finally a chance-based free hero purchase popup. Each step passes the next as
 * its close callback, so the popups show one after another.
 */
using UnityEngine;
using DataTable;
using System.Collections.Generic;
using System.Linq;
using Network;

public class PVPResultTeam : PVPResultBase
{
    protected PVPResultUIModelTeam _UIModel;

    public override void Setup(PVP.ResultData result)
    {
        _UIModel = UnityEngine.Object.FindObjectOfType<PVPResultUIModelTeam>();
        _UIModel.Setup(this);

        SetUIBaseMode(_UIModel);
        base.Setup(result);

        SetRewardType();
        SetUserInfoList(result);
        SetWinLose(result);
        CreateLeagueUpDownNotice(result, SetHeroStampReward);
    }

    protected virtual void CreateLeagueUpDownNotice(PVP.ResultData result, System.Action nextFunc)
    {
        var meData = GetMineScoreData();
        // The same tier skips the notice and moves straight on; otherwise nextFunc runs when the
        // notice is closed.
        if (meData._afterTier == meData._beforeTier)
        {
            nextFunc();
            return;
        }

        GameObject popup = BLUtils.CreateGameObjectWithParent(UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_3), ConstValues.PopsNames._seasonResultTierUpDownNotice);
        UIPVPTierChangeNotice tierUpDownNotice = popup.GetComponent<UIPVPTierChangeNotice>();
        tierUpDownNotice.Setup(meData.name, meData._beforeTier, meData._afterTier, () => nextFunc());
    }

    /// <summary>
    /// CreateLeagueUpDownNotice 에서 연결
    /// </summary>
    protected void SetHeroStampReward()
    {
        // No stamps means no reward popups; the chain jumps to the free hero step.
        if (_resultData._heroStampList == null || _resultData._heroStampList.Count == 0)
        {
            SetFreeHeroBuyPopup();
            return;
        }

        UIPopRewardGet rp = UIManager._Instance.CreateRewardPop(
            eRewardType.HeroStamp,
            eRewardTitle.congratulations,
            SetHeroStampPopup,
            UIPopup.ePopLayer.Layer_1);

        // For a stamp list of 12, 0, 7 the shown hero is 7 and table row 2 is read, since only
        // positive entries count.
        int activeHeroSeq = _resultData._heroStampList.FindLast(o => o > 0);
        Model.PVP_Hero_Stamp hero_stamp = GameData.GetTable<PVPHeroStamp>().GetData(_resultData._heroStampList.Count(o => o > 0));
        rp._RewardModel.SetItem(hero_stamp.Reward_Item_Idx, hero_stamp.Reward_Item_Count);

        // Also adds the reward to the item data held in QueryData.
        QueryData._HeroInfo.UpdateItem(hero_stamp.Reward_Item_Idx, hero_stamp.Reward_Item_Count);

        rp._RewardModel.SetHero((eUnitName)activeHeroSeq);
    }

    /// <summary>
    /// 히어로 스탬프 팝업 생성
    /// </summary>
    protected void SetHeroStampPopup()
    {
        GameObject popup = BLUtils.CreateGameObjectWithParent
            (UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_3), ConstValues.PopsNames._heroStampPop);

        UIPvpHeroStampPopup heroStampPopup = popup.GetComponent<UIPvpHeroStampPopup>();

        List<int> stampList = new List<int>();
        // The popup gets its own copy of the stamp list and calls SetFreeHeroBuyPopup when done.
        for (int i = 0; i < _resultData._heroStampList.Count; ++i)
        {
            stampList.Add(_resultData._heroStampList[i]);
        }

        heroStampPopup.Creat(stampList, false, true,SetFreeHeroBuyPopup);
    }

    /// <summary>
    /// 히어로 스탬프 들을 모두 보여준 이후에 실행
    /// </summary>
    protected void SetFreeHeroBuyPopup()
    {
        // 무료인지 체크
        ServerControl._RealServer.PvPFreeHeroList((o) =>
        {
            // Decided after the server call returns, from the free hero list held in QueryData.
            if (IsShowFreeHeroBuyPopup())
            {
                GameObject popupfreeherobuy = BLUtils.CreateGameObjectWithParent
                                      (UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_3),
                                             ConstValues.PopsNames._freeHeroBuyPopup);

                UIPvpFreeHeroBuyPopup freeHeroBuyPopup = popupfreeherobuy.GetComponent<UIPvpFreeHeroBuyPopup>();
                freeHeroBuyPopup.Create(() => { }, QueryData._Pvp._freeHeroList);
            }
        });
    }

    bool IsShowFreeHeroBuyPopup()
    {
        bool costIsFree = ( QueryData._Pvp._freeHeroList != null && QueryData._Pvp._freeHeroList.Count > 0 );
        int baseRandomGemPercent = GameData.GetTable<PvpTeamMatchRule>().GetValue(PvpTeamMatchRule.eTeamMatchRule.Free_Hero_Buy_Random);
        int addRandomGemPercent = GameData.GetTable<PvpTeamMatchRule>().GetValue(PvpTeamMatchRule.eTeamMatchRule.Free_Hero_Buy_Random_Add);
        // The chance grows with free hero uses and is capped at 100: base 10, add 5 and three uses
        // give 25 percent.
        int randomgempercent = ( baseRandomGemPercent + ( addRandomGemPercent * _resultData.freeHeroUseCount ) );
        // There is no chance at all when the free hero list is null or empty.
        return costIsFree && BLUtils._Random.IsInNext100( Mathf.Min( randomgempercent, 100 ) );
    }

    protected virtual void SetRewardType()
    {
        _UIModel._matchRewardToogle.Setup(true);

        PVP.ScoreData meData = GetMineScoreData();
        eGainCoinFullType status = GetCoinPointStatus(meData._coinPoint);
        // The league coin toggle is on only when no cap was hit; a cap shows the daily or weekly
        // notice text instead.
        _UIModel._leagueCoinToogle.Setup(status == eGainCoinFullType.none);

        if (status == eGainCoinFullType.none)
        {
            return;
        }

        _UIModel._leagueCoinFullText.text = status == eGainCoinFullType.daily ? DataString.GetUIString("Hero_Coin_Day_Reward_Over_Result") : DataString.GetUIString("Hero_Coin_Weekly_Reward_Over_Result");
    }

    eGainCoinFullType GetCoinPointStatus(int coinPoint)
    {
        // Negative coin points are markers: -1 for the daily cap and -2 for the weekly cap; any
        // other value is a normal count.
        if (coinPoint == -1)
        {
            return eGainCoinFullType.daily;
        }

        if (coinPoint == -2)
        {
            return eGainCoinFullType.weekend;
        }

        return eGainCoinFullType.none;
    }

    protected void SetUserInfoList(PVP.ResultData data)
    {
        // 각 오브젝트에 원하는 내용 세팅
        // data는 반드시 정렬되어 있어야 함 (scoreData리스트) 팀별 정렬까지 상관없고 같은 팀끼리 최종점수순 정렬 되어 있으면 됨
        int rankingCounter = 0;
        int indexCount = 0;

        int blueCount = 0;
        int redCount = 3;

        data.scoreData.ForEach(obj =>
        {
            // Blue entries take slots from 0 and red entries from 3, in list order: B, R, B, R
            // fill slots 0, 3, 1, 4; a fourth blue entry would share slot 3 with the first red.
            indexCount = obj.team == Share.Standard.NGame.NLogic.NGroup.E_Team.Enum.Blue ? blueCount : redCount;

            GameObject go = BLUtils.CopyGameObjectWithParent(_UIModel._userInfoPrefab, _UIModel._userInfoOffsetList[indexCount]._offset);
            PVPResultModeTeam resultTag = go.GetComponent<PVPResultModeTeam>();
            // rankingCounter is the position in the whole list, not within a team, so the list
            // order sets the ranks.
            resultTag.Setup(obj, data.pvpMode, data.myUID == obj.id, rankingCounter, (obj.team == data.eWinTeam), obj._level);
            resultTag.RegistUserInfoCallback(OnAnotherInfo);
            ++rankingCounter;

            blueCount += (obj.team != Share.Standard.NGame.NLogic.NGroup.E_Team.Enum.Blue) ? 0 : 1;
            redCount += (obj.team != Share.Standard.NGame.NLogic.NGroup.E_Team.Enum.Red) ? 0 : 1;
        });
    }

    protected void SetWinLose(PVP.ResultData data)
    {
        _UIModel._winTeamList.ForEach(o =>
        {
            // Each marker is shown only if its team color is the winner.
            o._offset.SetActive(o._teamColor == data.eWinTeam);
        });
    }

    public override void OnClickComfirm()
    {
        base.OnClickComfirm();

        SceneLoader.LoadScene(eBLSceneName.Loading);

        SingletonScene<ShortCutManager>.Instance.ShortCut(eBattleModeType.Warrior_Hall_Main);
    }

    protected override void UpdatePvpQuest()
    {
        PVP.ScoreData meData = GetMineScoreData();

        // Only the two league modes report quests; any other mode reports nothing.
        if (_resultData.pvpMode == eBattleModeType.Warrior_Hall_League_AttDef)
        {
            QuestProcessMgr.Check_TeamMatch_AttDef_Complete((_resultData.eWinTeam == meData.team), meData);
        }
        else if (_resultData.pvpMode == eBattleModeType.Warrior_Hall_League_Domin)
        {
            QuestProcessMgr.Check_TeamMatch_Domin_Complete((_resultData.eWinTeam == meData.team), meData);
        }
    }

    public override void SetupBattleStatistics()
    {
        GameObject popup = BLUtils.CreateGameObjectWithParent(UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_1), ConstValues.ResName._resPopBattleStatsForPVP);
        UIStaticsticsForPVP statisticsPop = popup.GetComponent<UIStaticsticsForPVP>();
        // The mode passed is fixed to the league AttDef value, whatever _resultData.pvpMode is.
        statisticsPop.Setup(eBattleModeType.Warrior_Hall_League_AttDef, _resultData);
    }
}
