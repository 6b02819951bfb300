/*
 * Shows the guild boss battle result as a win popup. CreateResult plays the win sound, runs the
 * base win setup, fills the boss panel and then opens a last-attack reward popup if one was
 * earned. Nearly all data comes from QueryData._Guild. The started battle index selects the boss
 * table row that SetCommon, SetBossSpine and GetBossTable all read, and _guildBossFinishInfo
 * supplies damage, remaining HP and rewards. CreatGrid merges reward entries by item index before
 * it spawns one item widget per distinct item.
 */
using DataForm;
using Model;
using PacketModel;
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIPopGuildBossResult : UIPopBattleResult
{
	public GameObject _bossAnchor;
	public UILabel _bossName;

	public UILabel _remainTime;
	public UIProgressBar _progressBossHp;

	public UISprite _weekSprite;

	public UILabel _rank;
	public UILabel _damage;

	public GameObject _clear;

	/// <summary>
	/// Boss model spawned under _bossAnchor. It is kept so that a later SetBossSpine call destroys
	/// the old model before creating another.
	/// </summary>
	private GameObject _monsterSpine;

	private DateTime _findCompleteTime = DateTime.MinValue;

	protected override void CreateResult()
	{
		SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.Battle_Win, 1f);
		SetupWin();

		SetCommon();
		// Runs after SetCommon, so the boss panel is filled before the reward popup opens over it.
		LastAttackMessage();
	}

	protected override void PlayResultAnimation()
	{
		string stateName = "PVE_Win";
		AnimatorWrapper.Play(_resultAnim, stateName);
	}

	protected override void DoBeforeInfoSet()
	{
		base.DoBeforeInfoSet();
	}

	protected override void SetupInfoData()
	{
		_beforeMember = QueryData._HeroInfo._OldMemberInfo;
		_afterMember = QueryData._HeroInfo._MemberInfo;
		_ItemInfoDic = QueryData._StageInfo._itemInfoDic;
	}

	protected override void SetupTeamGainGold()
	{

	}

	protected override void CreatGrid()
	{
		// Awakening rewards carry only a count, so their item index comes from the balance table.
		int awakeItemIdx = (int)GameData.GetBalanceTableValueByFloat(DataForm.Balance.awake_Item_idx);

		GuildBossFinishInfo guildBossFinishInfo = QueryData._Guild._guildBossFinishInfo;

		List<ItemInfo> itemInfoList = new List<ItemInfo>();

		// The main reward is skipped when its index is 0. The awakening and phase rewards are
		// skipped when their counts are 0.
		if (guildBossFinishInfo.item_idx != 0)
		{
			MakeItem(guildBossFinishInfo.item_idx, guildBossFinishInfo.item_cnt, itemInfoList);
		}

		if (guildBossFinishInfo.awakening_item_cnt != 0)
		{
			MakeItem(awakeItemIdx, guildBossFinishInfo.awakening_item_cnt, itemInfoList);
		}

		if (guildBossFinishInfo.phase_reward_cnt != 0)
		{
			MakeItem(guildBossFinishInfo.phase_reward_idx, guildBossFinishInfo.phase_reward_cnt, itemInfoList);
		}

		// One widget is made per merged entry. For example, 5 of item 100 as the main reward plus
		// 3 of item 100 as the phase reward give a single widget showing 8.
		foreach (var itemInfo in itemInfoList)
		{
			GameObject uiItemObject = BLUtils.CopyGameObjectWithParent(_itemUiObjectPrefabs, _attachItemAnchor);
			UIDataModel.UIItemObject item = uiItemObject.GetComponent<UIDataModel.UIItemObject>();
			ItemHeader itemHerder = DataForm.ItemHeader.GetItemHeader(itemInfo.item_index);
			item.SetDataBattleResult(_stageInfo.Battle_Mode_Type_Idx, _camera, itemHerder, itemInfo.item_count, true);
		}

		_grid.Reposition();
	}

	/// <summary>
	/// If an entry with the same index already exists, its count is raised; otherwise a new entry
	/// is appended. The list therefore never holds two entries for one index.
	/// </summary>
	private void MakeItem(int itemIdx, int itemCnt, List<ItemInfo> itemInfos)
	{
		ItemInfo item = itemInfos.Find(obj =>
		{
			return obj.item_index == itemIdx;
		});

		if (item != null)
		{
			item.item_count += itemCnt;
		}
		else
		{
			ItemInfo info = new ItemInfo();
			info.item_index = itemIdx;
			info.item_count = itemCnt;
			itemInfos.Add(info);
		}
	}

	private void AddItem()
	{

	}

	protected override void SetAfterTeamInfo()
	{
		base.SetAfterTeamInfo();
	}

	public override void BtnGo_ReplayThisStage()
	{
		MoveScene(GetBattleModeType());
	}

	public override void BtnGo_StageSelect()
	{
		if (BLUtils.CheckButtonCoolTime() == false)
		{
			return;
		}

		UIManager._Instance.CreateGuildContent(eUIPopUpContent.GuildBoss);
	}

	protected void SetCommon()
	{
		// The boss row is found from the started battle index. Its Day_Idx picks the week sprite
		// (day 3 gives ImgFont_Week_3) and the guild boss entry for that day.
		Guild_Boss_Table bossData = GameData.GetTable<DataTable.Guild_Boss_Table>().GetBossByBattleIdx(QueryData._Guild._startedGuildBossBattleIdx);

		int dayIdx = bossData.Day_Idx;

		_bossName.text = DataString._BaseString.GetString(eStringTableName.String_Monster_Name, bossData.Guild_Boss_Idx);

		// The boss index is cast to eUnitName, and that enum name is what SetBossSpine receives.
		eUnitName unitName = (eUnitName)bossData.Guild_Boss_Idx;
		SetBossSpine(unitName.ToString());

		string weekFontName = string.Format("ImgFont_Week_{0}", dayIdx);

		BLUtils.NGUISpriteChange(_weekSprite, weekFontName);

		GuildBossList guildBossData = QueryData._Guild.GetGuildBossByDayIdx(dayIdx);

		_damage.text = QueryData._Guild._guildBossFinishInfo.cal_damage.ToString();

		_rank.text = "empty";

		// The HP bar only updates when the guild has a boss for that day. The fill is remaining HP
		// over the stored max, so 2500 of 10000 gives 0.25.
		if (guildBossData != null)
		{
			_progressBossHp.value = (QueryData._Guild._guildBossFinishInfo.now_hp / ((float)QueryData._Guild._finishedGuildBossHpMax));
		}

		// The clear marker shows only when the boss HP is exactly 0.
		BLUtils.SetGameObjectActive(_clear, (QueryData._Guild._guildBossFinishInfo.now_hp == 0));
	}

	public void LastAttackMessage()
	{
		GuildBossFinishInfo finishInfo = QueryData._Guild._guildBossFinishInfo;

		// No popup opens when there is no finish info or when last_atk is 0.
		if (finishInfo == null || finishInfo.last_atk == 0)
		{
			return;
		}

		List<int> itemIdxs = new List<int>();
		List<int> itemCnts = new List<int>();

		itemIdxs.Add(finishInfo.last_atk_item_idx);
		itemCnts.Add(finishInfo.last_atk_item_cnt);

		UIPopRewardGet rewardPop = UIManager._Instance.CreateRewardPop(eRewardType.Item, eRewardTitle.congratulations);

		// The placeholder token and the player's nickname are passed as a pair for substitution
		// into the message.
		string reward = DataString.GetUIString
			("Guild_Boss_LastAttack_Success", new string[] { "<>value<>", QueryData._HeroInfo._MemberInfo.nickname });

		rewardPop._RewardModel.SetRewardComment(reward, string.Empty, string.Empty);
		rewardPop._RewardModel.SetBtnLabel(DataString.GetUIString("common_pop_button_ok_button"));
		rewardPop._RewardModel.SetItem(itemIdxs.ToArray(), itemCnts.ToArray(), eBattleModeType.Non);
	}

	private void SetBossSpine(string bossName)
	{
		// The explicit bool conversion uses Unity's object check, so a destroyed object that is
		// still referenced counts as absent.
		if ((bool)_monsterSpine)
		{
			UnityEngine.Object.Destroy(_monsterSpine);
		}

		Guild_Boss_Table bossData = GameData.GetTable<DataTable.Guild_Boss_Table>().GetBossByBattleIdx(QueryData._Guild._startedGuildBossBattleIdx);

		BaseStats stats = GetBossTable();

		string[] splitName = bossName.Split('_');
		string monsterName = string.Empty;

		for(int i = 0; i < splitName.Length; i++)
		{
			monsterName += splitName[i];
		}

		string bundleName = stats._MonsterState.BundleName;
		// Boss_Type 1 loads the resource name unchanged. Any other type appends _g, so resource
		// abc becomes abc_g.
		string format = bossData.Boss_Type == 1 ? "{0}" : "{0}_g";

		string path = string.Format(format, stats._MonsterState.resource);

		_monsterSpine = BLUtils.CreateGameObjectWithParent(bundleName, path, _bossAnchor);

		// The layer change is recursive, so child renderers and particles also move to the UI
		// layer.
		BLUtils.ChangeLayersRecursively(_monsterSpine.transform, "UI");

		Renderer renderer = _monsterSpine.GetComponent<Renderer>();

		if ((bool)renderer)
		{
			renderer.sortingOrder = 1;
		}

		SkeletonAnimation skeletonAnimation = _monsterSpine.GetComponent<SkeletonAnimation>();

		if ((bool)skeletonAnimation)
		{
			// Loops the standing animation on track 0.
			skeletonAnimation.state.SetAnimation(0, eUnitAnimation.standing.ToString(), true);
		}

		// For type 2 bosses, only the first particle system found among the children is scaled,
		// down to a quarter.
		if (bossData.Boss_Type == 2)
		{
			float particleScale = 0.25f;

			ParticleSystem particleSystem = _monsterSpine.GetComponentInChildren<ParticleSystem>();

			if (null != particleSystem)
				particleSystem.gameObject.transform.localScale = new Vector3(particleScale, particleScale, particleScale);
		}
	}
	//해당 길드보스 테이블
	public DataForm.BaseStats GetBossTable()
	{
		Guild_Boss_Table bossData = GameData.GetTable<DataTable.Guild_Boss_Table>().GetBossByBattleIdx(QueryData._Guild._startedGuildBossBattleIdx);
		BaseStats stats = GameData.GetTable<DataTable.Stats>().GetData((eUnitName)bossData.Guild_Boss_Idx);
		return stats;
	}

	/// <summary>
	/// Builds an hours, minutes and seconds string for the time left until _findCompleteTime. It
	/// returns empty once that moment has passed; with the default MinValue, that means it returns
	/// empty right away.
	/// </summary>
	public string GetRemainTime()
	{
		DateTime now = DateTime.Now;
		TimeSpan remainSpan = _findCompleteTime - now;

		if (remainSpan.TotalSeconds <= 0)
		{
			return string.Empty;
		}

		string remainTime = DataString.GetUIString("Under_CleanupComplete_Time", 
			new string[] { "<>Value1<>", remainSpan.Hours.ToString("00"), "<>Value2<>", remainSpan.Minutes.ToString("00"), "<>Value3<>", remainSpan.Seconds.ToString("00") });

		return remainTime;
	}
}
