/*
 * Shows the result popup for a survival battle and chains the reward requests that follow it.
 * SetupInfoData takes the before and after member snapshots and sets the back button up as false.
 * SetupTeamGainGold counts up the gained survival points. SetAfterTeamInfo then asks the server
 * either for the all-clear reward or for a damage reward, and each server reply opens a reward
 * popup. The damage amount sent is kept in _claimedDamage, so the popup built in the reply shows
 * the same number, and the back button is set up as true once no further request is made.
 */
using System.Collections.Generic;
using UnityEngine;
using PacketModel;

public class UIPopSuvivalResult : UIPopBattleResult 
{
	public UIButtonToogle	_backBtn;
	public UILabel			_pointEventInfo;

	/// <summary>
	/// Damage total last sent to SurvivalDamageReward. CreateNewDameageRewardPopup reads it after
	/// the reply, because the reply callback does not pass the amount back.
	/// </summary>
	private int				_claimedDamage;

	/// <summary>
	/// Left empty so the base result flow builds no item grid for survival.
	/// </summary>
	protected override void CreatGrid() {}

	protected override void SetupInfoData()
	{
		_beforeMember	= QueryData._HeroInfo._OldMemberInfo;
		_afterMember	= QueryData._HeroInfo._MemberInfo;

		// 퀘스트 갱신
		QuestProcessMgr.Check_Survival_Complete(1);

		// The back button starts set up as false and is set up as true again once the reward chain
		// below finishes.
		_backBtn.Setup(false);
	}

	protected override void SetupTeamGainGold()
	{
        // The gain shown is the difference in sr_point between the two member snapshots, e.g. 1200
        // before and 1350 after counts up 150.
        _tweenScoreGold.StartCounter(_afterMember.sr_point - _beforeMember.sr_point);
    }

    protected override void SetAfterTeamInfo()
    {
        base.SetAfterTeamInfo();

        // A won battle at stage step 18 takes the all-clear branch, and the damage reward check
        // then continues only from that popup's callback.
        if(QueryData._SurvivalInfo.Get_CurrentStageStep() == 18 &&
			GameData._battleResultData._battleResult == eBattleResult.WIN)
        {
			Network.ServerControl._RealServer.SurvivalLastStageClearReward(18, 
			result => {
				CreateAllClearRewardPopup();
			});
		}
		else
		{
			// Cumulative damage is this battle's total plus the stored total, e.g. 30000 + 120000
			// = 150000, and that sum is what gets checked and sent.
			int curTotalDamage = GameData._battleResultData._totalDameage + QueryData._SurvivalInfo.GetCurrentTotalDameage();
			// Only a false result triggers the damage reward request. Otherwise nothing is pending
			// and the back button is set up as true.
			if(QueryData._SurvivalInfo.IsCheckGetNewDameageReward(curTotalDamage) == false)
			{
				// Stored before the request so the popup built in the reply shows exactly the
				// amount that was sent.
				_claimedDamage = curTotalDamage;
				Network.ServerControl._RealServer.SurvivalDamageReward(curTotalDamage, result => {
					CreateNewDameageRewardPopup();
				});
			}
			else
				_backBtn.Setup(true);
		}
    }

	private void CreateAllClearRewardPopup()
	{
		// OnAllClearRewardCallBack is handed to the popup, and the damage reward check for this
		// branch continues there.
		var popupAllClear = UIManager._Instance.CreateRewardPop(eRewardType.Item, eRewardTitle.congratulations, OnAllClearRewardCallBack);
		popupAllClear._RewardModel.SetRewardComment(DataString.GetUIString("Survival_All_Clear_Reward_Info"), string.Empty, string.Empty);

		// The reward row is chosen by the member's current level. With no row, the popup keeps
		// only its comment and gets no items.
		var clearRewardInfo = GameData.GetTable<DataTable.Survival_Progress_Reward>().GetAllClearRewardInfo(QueryData._HeroInfo._MemberInfo.level);
		if(clearRewardInfo == null)
		{
			return;
		}

		// Parallel lists: position i in both lists holds one item index and its count.
		var rewardIdxList	= new List<int>();
		var rewardCntList	= new List<int>();

		AddItemInfo(clearRewardInfo.Meterial_Idx_1, clearRewardInfo.Meterial_Idx_1_Cnt, ref rewardIdxList, ref rewardCntList);
		AddItemInfo(clearRewardInfo.Meterial_Idx_2, clearRewardInfo.Meterial_Idx_2_Cnt, ref rewardIdxList, ref rewardCntList);
		AddItemInfo(clearRewardInfo.Meterial_Idx_3, clearRewardInfo.Meterial_Idx_3_Cnt, ref rewardIdxList, ref rewardCntList);
		AddItemInfo(clearRewardInfo.Meterial_Idx_4, clearRewardInfo.Meterial_Idx_4_Cnt, ref rewardIdxList, ref rewardCntList);
		AddItemInfo(clearRewardInfo.Meterial_Idx_5, clearRewardInfo.Meterial_Idx_5_Cnt, ref rewardIdxList, ref rewardCntList);

		popupAllClear._RewardModel.SetItem(rewardIdxList.ToArray(), rewardCntList.ToArray());
    }

    /// <summary>
    /// An index of 0 marks an empty table slot and adds nothing to either list, which keeps both
    /// lists the same length.
    /// </summary>
    private void AddItemInfo(int index, int count, ref List<int> idxList, ref List<int> countList)
    {
        if (index != 0)
        {
            idxList.Add(index);
            countList.Add(count);
        }
    }

	private void CreateNewDameageRewardPopup()
	{
		// Uses _claimedDamage rather than the battle result so the text matches the amount sent to
		// the server.
		int curDamage	= _claimedDamage;

		string infotext1	= DataString.GetUIString("Survival_New_Record_Info1", "<>value<>", BLUtils.SetCommaString(curDamage));
		// The second line reads the stored survival total as it is now, after the server reply.
		string infotext2	= DataString.GetUIString("Survival_New_Record_Info2", "<>value<>", BLUtils.SetCommaString(QueryData._SurvivalInfo.GetCurrentTotalDameage()));

		var popup = UIManager._Instance.CreateRewardPop(eRewardType.Item, eRewardTitle.newRecord, OnNewDameageRewardCallBack);
		popup._RewardModel.SetRewardComment(infotext1, infotext2, string.Empty);

		// The reward row is looked up by the claimed amount, and only three material slots are
		// read. With no row, the popup shows text only.
		var rewardInfo = QueryData._SurvivalInfo.GetNewDameageRewardInfo(curDamage);
		if(rewardInfo != null)
		{
			var rewardIdxList	= new List<int>();
			var rewardCntList	= new List<int>();

			AddItemList(rewardInfo.Meterial_Idx_1, rewardInfo.Meterial_Idx_1_Cnt, rewardIdxList, rewardCntList);
			AddItemList(rewardInfo.Meterial_Idx_2, rewardInfo.Meterial_Idx_2_Cnt, rewardIdxList, rewardCntList);
			AddItemList(rewardInfo.Meterial_Idx_3, rewardInfo.Meterial_Idx_3_Cnt, rewardIdxList, rewardCntList);

			popup._RewardModel.SetItem(rewardIdxList.ToArray(), rewardCntList.ToArray());
		}

		// The back button is set up as true right after the popup is built, not when the popup
		// closes.
		_backBtn.Setup(true);
	}

	/// <summary>
	/// Applies the same rule as AddItemInfo: index 0 is skipped.
	/// </summary>
	private void AddItemList(int index, int count, List<int> indexList, List<int> countList)
	{
		if(index == 0)
			return;

		indexList.Add(index);
		countList.Add(count);
	}

	/// <summary>
	/// Runs from the all-clear popup. It compares only this battle's damage with the stored total,
	/// e.g. stored 100000 and a battle of 120000 goes on to the reward check, while 90000 goes
	/// straight to setting the back button up as true.
	/// </summary>
	private void OnAllClearRewardCallBack()
	{
		int curDamage	= GameData._battleResultData._totalDameage;

		if(QueryData._SurvivalInfo.GetCurrentTotalDameage() < curDamage)
		{
			if(QueryData._SurvivalInfo.IsCheckGetNewDameageReward(curDamage) == false)
			{
				_claimedDamage = curDamage;
				Network.ServerControl._RealServer.SurvivalDamageReward(GameData._battleResultData._totalDameage, result => {
					CreateNewDameageRewardPopup();
				});
			}
			else
				_backBtn.Setup(true);
		}
		else
		{
			_backBtn.Setup(true);
		}
	}

	private void OnNewDameageRewardCallBack()
	{

	}

	/// <summary>
	/// Survival info is refreshed from the server first. The survival UI opens and the result scene
	/// unloads inside the reply, so the new UI is built after the data returns.
	/// </summary>
	public override void BtnGo_StageSelect()
	{
		Network.ServerControl._RealServer.SurvivalInfo(
		result => {
			
			UIManager._Instance.CreateUI(eUIPopUpContent.Survival);

			SceneLoader.RemoveScene(eBLSceneName.SurvivalResult);
			
		});
	}

	/// <summary>
	/// A null _objBonusEvent leaves everything untouched. Otherwise the panel is hidden when no
	/// survival bonus event exists and filled with the point-increase event info when one does.
	/// </summary>
	public override void SetBonusEvent()
	{
		if(null == _objBonusEvent)
			return;
	
		if(QueryData._EventInfo.IsExistBonusEvent(eBattleModeType.Survival_Main) == false)
		{
			_objBonusEvent.SetActive(false);
			return;
		}
		
		_objBonusEvent.SetActive(true);

		SetEventObject(eBattleModeType.Survival_Main, EventSystem.Reward_Inc_Type.Survival_Point_Inc, _pointEventInfo);
	}

}
