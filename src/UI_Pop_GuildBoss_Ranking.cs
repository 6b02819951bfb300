/*
 * Shows guild boss damage rankings with a boss tab, normal or super awakening, and a day tab that
 * appears only for normal bosses. Setup takes the current day, picks the starting boss tab from it
 * and fills the grid. The tab callbacks change _currentBoss or _currentWeek and call SetData
 * again, which filters the guild's rank lists by day, sets the tip text and the player's own rank,
 * and shows a blank when nothing matches.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DataTable;
using PacketModel;

public class UI_Pop_GuildBoss_Ranking : GuildPopBase
{
	public enum eTabType : int
	{
		eBoss = 0,
		eWeek = 1
	}
	public UITabButton_Control _bossTab;
	public UITabButton_Control _weekTab;
	public GameObject _awakeTab;
	public UIBaseGrid _grid;
	public UILabel _myRankLabel;
	public GameObject _blank;
	public UILabel _tipLabel;
	private eGuildBossRankingType _currentBoss;
	private eWeek _currentWeek;
	public void Setup(eWeek curDay)
	{
		_currentWeek = curDay;

		SetTabs();

		SetData();
	}

	private void SetTabs()
	{
		_bossTab.Setup(BossTabChange);
		_weekTab.Setup(WeekTabChange);

		int startBossIndex = 0;
		// On Saturday the popup opens on the super awakening tab at position 1; on any other day
		// it opens on normal.
		if (_currentWeek == eWeek.Sat)
		{
			startBossIndex = 1;
			_currentBoss = eGuildBossRankingType.SuperAwakening;
		}
		else
		{
			startBossIndex = 0;
			_currentBoss = eGuildBossRankingType.Normal;
		}

		SetTabObj(_bossTab, startBossIndex, eTabType.eBoss);
		SetTabObj(_weekTab, (int)_currentWeek, eTabType.eWeek);
	}

	private void BossTabChange(UITabButton sc)
	{
		_currentBoss = (eGuildBossRankingType)sc.GetUniqueIndex();

		// Picking super awakening pins the day to Saturday. Going back to normal from Saturday
		// moves the day to Sunday and re-highlights the day tab, which was hidden while super
		// awakening was shown.
		if (_currentBoss == eGuildBossRankingType.SuperAwakening)
		{
			_currentWeek = eWeek.Sat;
		}
		else if (_currentBoss == eGuildBossRankingType.Normal && _currentWeek == eWeek.Sat)
		{
			_currentWeek = eWeek.Sun;
			SetTabObj(_weekTab, (int)_currentWeek, eTabType.eWeek);
		}

		SetData();
	}

	private void WeekTabChange(UITabButton sc)
	{
		_currentWeek = (eWeek)sc.GetUniqueIndex();
		SetData();
	}

	/// <summary>
	/// Super awakening finds this guild by guild_no, while normal bosses find the player by
	/// auth_idx in the list for the day. An empty list or a missing own entry shows the not-found
	/// text instead.
	/// </summary>
	public void SetRank()
	{
		eWeek rankWeek;
		if (_currentBoss == eGuildBossRankingType.SuperAwakening)
			rankWeek = eWeek.Sat; // 현재 슈퍼각성보스 0번이고 주차는 토요일 밖에 없어서.. 나머지엔 기본값으로 사토일 넣어줌,	서버에서는 더이상 파싱하지 않는 것 같음
		else
			rankWeek = _currentWeek;

		if (_currentBoss == eGuildBossRankingType.SuperAwakening)
		{
			List<GuildAwakeningBossDamageRank> list = QueryData._Guild._guildAwakeningBossDamageRank;
			GuildAwakeningBossDamageRank myData = list.Find(obj => { return obj.guild_no == QueryData._Guild._guildInfo.guild_no; });

			if (list == null || list.Count == 0 || myData == null)
			{
				BLUtils.SetLabelText(_myRankLabel, DataString.GetUIString("user_info_ranking_info_not_found"));
				return;
			}
			int myRank = myData.rank;
			BLUtils.SetLabelText(_myRankLabel, DataString.GetUIString("Guild_Boss_Rank_My_Rank", "<>value<>", BLUtils.SetCommaString(myRank)));
		}
		else
		{
			List<PacketModel.GuildBossDamageRank> list = QueryData._Guild.GetGuildBossDamageRank(rankWeek);

			PacketModel.GuildBossDamageRank myData = list.Find(obj => { return obj.auth_idx == QueryData._HeroInfo._MemberInfo.auth_idx; });

			if (list == null || list.Count == 0 || myData == null)
			{
				BLUtils.SetLabelText(_myRankLabel, DataString.GetUIString("user_info_ranking_info_not_found"));
				return;
			}
			int myRank = myData.rank;
			BLUtils.SetLabelText(_myRankLabel, DataString.GetUIString("Guild_Boss_Rank_My_Rank", "<>value<>", BLUtils.SetCommaString(myRank)));
		}
	}

	private void SetTabObj(UITabButton_Control control, int startTabIndex, eTabType tabType)
	{
		List<UITabButton> objects = control.GetTabObjects();

		for (int i = 0; i < objects.Count; ++i)
		{
			int currentIndex;

			// Day tabs are offset by one: position i gets unique index i + 1, and the highlighted
			// position is startTabIndex - 1. For example, a day value of 3 highlights the third
			// tab, and selecting that tab reports 3 back. Boss tabs use their positions unchanged.
			if (tabType == eTabType.eWeek)
				currentIndex = startTabIndex - 1;
			else
				currentIndex = startTabIndex;

			objects[i].Show();

			if (i == currentIndex)
				objects[i].EnableTab();
			else
				objects[i].DisableTab();

			//함수호출하면 해당 인덱스로 탭 이동
			int index;
			if (tabType == eTabType.eWeek)
				index = i + 1;
			else
				index = i;

			objects[i].SetUniqueIndex(index);
		}
	}

	private void SetData()
	{
		ArrayList dataList = new ArrayList();

		// The day tab shows only for normal bosses and the awakening tab only for super awakening.
		BLUtils.SetGameObjectActive(_weekTab.gameObject, _currentBoss == eGuildBossRankingType.Normal);
		BLUtils.SetGameObjectActive(_awakeTab, _currentBoss == eGuildBossRankingType.SuperAwakening);

		if (_currentBoss == eGuildBossRankingType.Normal)
		{
			QueryData._Guild._guildBossDamageRank.ForEach(obj =>
			{
				// Lists only entries whose day_idx equals the current day value.
				if (obj.day_idx == (int)_currentWeek)
				{
					GuildBossRankingData rankData = new GuildBossRankingData();
					rankData._guildBossRank = obj;
					rankData.bossType = _currentBoss;

					dataList.Add(rankData);
				}
			});

			BLUtils.SetLabelText(_tipLabel, DataString.GetUIString("Guild_Boss_Rank_Tip_1"));
		}
		else
		{
			QueryData._Guild._guildAwakeningBossDamageRank.ForEach(obj =>
			{
				if (obj.day_idx == (int)_currentWeek)
				{
					GuildBossRankingData rankData = new GuildBossRankingData();
					rankData._awakeGuildBossRank = obj;
					rankData.bossType = _currentBoss;

					dataList.Add(rankData);
				}
			});

			BLUtils.SetLabelText(_tipLabel, DataString.GetUIString("Guild_Boss_Rank_Tip_2"));
		}

		// The own rank is set before the grid is filled, and the blank appears when no entry
		// matched the day.
		SetRank();
		_grid.SetData(dataList);

		var m_length = dataList.Count;
		BLUtils.SetGameObjectActive(_blank, m_length <= 0);
	}

	public void OnClickClose()
	{
		Exit();
	}
}
