/*
 * Shows the survival stage reward popup. SetRewardStage must be called before Setup, because Setup
 * uses _rewardStage both to choose the description text and to look up the reward row for the
 * player's level. It then lays the nonzero reward items out centered under _center. Setup
 * registers the Android back key. Accepting runs the registered callback, removes the key and
 * closes the popup.
 */
using UnityEngine;
using UIDataModel;
using System.Collections.Generic;

public class UIPopSurvivalReward : UIBaseModel
{
	public enum eSurvivalRewardType
	{
		None,			// Null
		AreaClear,		// 구간 클리어
		AreaNotClear,	// 구간 클리어 하지 못함.
		AllClear,		// 올 클리어 보상
		NewDameage,		// 신기록
	}

	public UILabel _titleLabel;
	public UILabel _areaStageNotClear;

	public int _itemWidth;
	public Transform _center;

	private int _rewardStage;
	/// <summary>
	/// A reward stage equal to this value shows the all-clear text instead of the next-reward text.
	/// </summary>
	private const int _allClearStage = 100;

	private System.Action _rewardInfoCallBack;

	public override void Exit()
	{
		Destroy(gameObject);
	}

	public void Setup()
	{
		SetAreaNotClearDesc();
		SetAreaRewardItemInfo();
		SingletonMono<AndroidBackKeyManager>.Instance.AddBackKey(Btn_Click_RewardInfoAccept);
	}

	/// <summary>
	/// Stage 보상에 대한 정보를 대입합니다.
	/// </summary>
	public void SetAreaRewardItemInfo()
	{
		// The reward row is keyed by both stage and member level. When no row exists, no items are
		// created.
		Model.Survival_Progress_Reward info = GameData.GetTable<DataTable.Survival_Progress_Reward>().GetRewardInfo(_rewardStage, QueryData._HeroInfo._MemberInfo.level);
		if (info != null)
		{
			System.Collections.Generic.List<int> listInt2 = new System.Collections.Generic.List<int>();
			// Ids and counts are filtered separately, and SetItem pairs them by position, so each
			// id and its count must be both zero or both nonzero.
			ItemAddIdx(ref listInt2, info.Meterial_Idx_1, info.Meterial_Idx_2, info.Meterial_Idx_3, info.Meterial_Idx_4, info.Meterial_Idx_5);
			System.Collections.Generic.List<int> listInt1 = new System.Collections.Generic.List<int>();
			ItemAddIdx(ref listInt1, info.Meterial_Idx_1_Cnt, info.Meterial_Idx_2_Cnt, info.Meterial_Idx_3_Cnt, info.Meterial_Idx_4_Cnt, info.Meterial_Idx_5_Cnt);
			SetItem(listInt2.ToArray(), listInt1.ToArray());
		}
	}

	private void ItemAddIdx(ref System.Collections.Generic.List<int> list, params int[] idx)
	{
		foreach (var item in idx)
		{
			// Zero marks an empty material slot and is skipped.
			if (item != 0)
			{
				list.Add(item);
			}
		}
	}

	// 센터를 기준으로 아이템들이 배치 되도록.
	private void SetItem(int[] itemIdx, int[] count)
	{
		// Gets one x position per item for the given width, and each position is applied to the
		// matching spawned item, keeping its own y.
		var centerPos = BLUtils.GetPositionCenterSort(_itemWidth, itemIdx.Length);

		for (int i = 0; i < itemIdx.Length; i++)
		{
			GameObject go = BLUtils.CreateGameObjectWithParent(_center.gameObject, ConstValues.ResName._resItem_object);
			UIItemObject item = go.GetComponent<UIItemObject>();
			go.transform.localPosition = new Vector2(centerPos[i], go.transform.localPosition.y);
			item.SetCommonStyle(itemIdx[i], count[i], eBattleModeType.Non);
			item.SetUseToolTip();
		}
	}

	public void RegisterCallBack(System.Action callBack)
	{
		_rewardInfoCallBack = callBack;
	}

	public void SetRewardStage(int stage_row)
	{
		_rewardStage = stage_row;
	}

	/// <summary>
	/// AreaStage 보상을 받지 못했을시 보여주는 Desc.
	/// </summary>
	private void SetAreaNotClearDesc()
	{
		if (_rewardStage == _allClearStage)
		{
			_areaStageNotClear.text = DataString.GetUIString("SurVival_AllClear_02");
		}
		else
		{
			// The "<>value<>" token in the localized string is replaced with the stage number.
			_areaStageNotClear.text = DataString.GetUIString("Survival_Clear_Reward_Info_Ready", "<>value<>", _rewardStage.ToString());
		}
	}

	/// <summary>
	/// 보상을 받았다는 팝업.
	/// </summary>
	public void Btn_Click_RewardInfoAccept()
	{
		if (_rewardInfoCallBack != null)
		{
			_rewardInfoCallBack();
		}
		// The back key is removed here because Setup added it, so the back key and the accept
		// button share one exit path.
		SingletonMono<AndroidBackKeyManager>.Instance.DeleteBackKey(Btn_Click_RewardInfoAccept);
		BtnPopUpBack();
	}
}
