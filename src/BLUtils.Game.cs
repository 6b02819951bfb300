/*
 * Static helpers that answer UI questions from the game's data tables and the player's cached
 * data. They decide whether content is open at the current team or guild level, which story areas
 * can be entered, how ranks and rank changes are shown, and which sprite, colour or text goes with
 * a team, cost or VIP level. Most methods fetch a table through GameData.GetTable and hand it a
 * level or mode read from QueryData. The stage helpers combine the stage table's sorted area lists
 * with the player's cleared stages. The rest are plain lookups or formatting.
 */
using System.Collections.Generic;
using UnityEngine;
using PacketModel;
using Share.Standard.NGame.NLogic.NGroup;

/// <summary>
/// Helpers over the game's tables and the player's data: content-open checks, levels, skills,
/// team colours and ranking text.
/// </summary>
public static partial class BLUtils
{
	#region Contents
	public static string GetLevelString(int level)
	{
		return DataString.GetUIString("ui_level_info_string", "{0}", level.ToString());
	}

	public static int GetContentOpenLevel(eBattleModeType modeType)
	{
		return GameData.GetTable<DataTable.TeamLevelOpenContents>().GetContentOpenLevel(modeType);
	}

	/// 팀 레벨로 열린 컨텐츠인지
	public static bool IsOpenContentsBaseTeamLevel(eBattleModeType modeType)
	{
		return GameData.GetTable<DataTable.TeamLevelOpenContents>().IsEnterAbleContent(QueryData._HeroInfo._MemberInfo.level, modeType);
	}

	/// 팀 레벨로 들어갈 수 있는 지역인지
	public static bool IsOpenContentsBaseTeamLevel(DataForm.AreaInfo areaInfo)
	{
		// The area's own mode and area index are passed, so the table judges this one stage rather
		// than the whole mode.
		return GameData.GetTable<DataTable.TeamLevelOpenContents>().IsEnterAbleStage(QueryData._HeroInfo._MemberInfo.level, (eBattleModeType)areaInfo._tableInfo.Battle_Mode_Type_Idx, areaInfo._tableInfo.Area_Idx);
	}

	public static bool IsShowMainLobbyButton(eBattleModeType modeType)
	{
		return GameData.GetTable<DataTable.TeamLevelOpenContents>().IsShowMainLobbyButton(modeType);
	}

	/// 길드 레벨로 열린 길드 컨텐츠인지
	public static bool IsOpenGuildContentsBaseGuildLevel(eBattleModeType modeType)
	{
		return GameData.GetTable<DataTable.GuildLevel_Open_Contents>().IsEnterAbleContent(QueryData._Guild._guildInfo.level, modeType);
	}

	public static bool IsShowGuildLobbyButton(eBattleModeType modeType)
	{
		return GameData.GetTable<DataTable.GuildLevel_Open_Contents>().IsShowMainLobbyButton(modeType);
	}

	public static DataForm.AreaInfo GetAreaData(int areaIdx)
	{
		return GameData.GetTable<DataTable.AreaInfo>().GetData(areaIdx);
	}

	public static DataTable.StageInfo GetStageInfoTable()
	{
		return GameData.GetTable<DataTable.StageInfo>();
	}

	public static bool IsMoba(eBattleModeType modeType)
	{
		// Only these three attack-defence hall modes count; every other mode, including other hall
		// modes, returns false.
		return modeType == eBattleModeType.Warrior_Hall_League_AttDef || modeType == eBattleModeType.Warrior_Hall_League_AttDef_Ranking || modeType == eBattleModeType.Warrior_Hall_FreeMatch_AttDef;
	}

	public static string GetPVPModeName(int modeIdx)
	{
		return DataString._BaseString.GetString(eStringTableName.String_Content_Title, modeIdx);
	}
	#endregion

	#region Skill
	public static bool IsPassiveSkill(HeroSkill skill)
	{
		// Exact one-letter codes are compared, so a skill with any other type is neither passive
		// nor active.
		return skill.skill_type == "P";
	}

	public static bool IsActiveSkill(HeroSkill skill)
	{
		return skill.skill_type == "A";
	}
	#endregion

	#region Team
	public static E_Team.Enum GetDefaultMineTeamColor()
	{
		return E_Team.Enum.Blue;
	}

	public static E_Team.Enum GetDefaultEnemyTeamColor()
	{
		return E_Team.Enum.Red;
	}

	public static E_Team.Enum GetDefaultTeamColor(bool isMine)
	{
		return isMine ? GetDefaultMineTeamColor() : GetDefaultEnemyTeamColor();
	}
	#endregion

	#region Ranking
	/// 상위 몇 % 인지 (rank / total * 100)
	public static float GetRankPersent(float rank, float total)
	{
		// A total of zero or less gives 100, which avoids dividing by zero. For example, rank 5 of
		// 200 gives 2.5, and a rank above the total is clamped to 100.
		if (total <= 0f) return 100f;
		return Mathf.Clamp(rank / total * 100f, 0f, 100f);
	}

	public static string GetRankPersentString(float percent)
	{
		// "0.##" keeps at most two decimals and drops trailing zeros: 2.5 prints "2.5%", 33.333
		// prints "33.33%" and 100 prints "100%".
		return string.Format("{0:0.##}%", percent);
	}

	/// 0 이하면 순위 없음
	public static string GetRankingString(long rank)
	{
		return rank > 0 ? SetCommaString(rank) : "-";
	}

	/// 순위가 오르면 ▲, 내리면 ▼, 같으면 빈 문자열
	public static string GetSimbolUpDownRanking(int nowRank, int beforeRank)
	{
		// A before-rank of 0 shows no arrow. A smaller number is a better place, so moving from 7
		// to 3 gives the up arrow.
		if (beforeRank == 0 || nowRank == beforeRank) return string.Empty;
		return nowRank < beforeRank ? "▲" : "▼";
	}

	public static string GetSimbolUpDownRankingWithSetColor(int nowRank, int beforeRank)
	{
		string simbol = GetSimbolUpDownRanking(nowRank, beforeRank);
		if (string.IsNullOrEmpty(simbol)) return simbol;
		// A rise is wrapped in red label colour markup and a fall in blue, with "[-]" closing the
		// colour.
		return string.Format(nowRank < beforeRank ? "[FF0000]{0}[-]" : "[0000FF]{0}[-]", simbol);
	}
	#endregion

	#region Battle UI
	/// 게이지 스프라이트: 아군(home/Blue)과 적
	public static string GetGagueSpriteName(eTeamType teamType)
	{
		return teamType == eTeamType.home ? "gauge_hp_blue" : "gauge_hp_red";
	}

	public static string GetGagueSpriteName(E_Team.Enum teamColor)
	{
		// Any colour other than Blue, None included, gets the red sprite.
		return teamColor == E_Team.Enum.Blue ? "gauge_hp_blue" : "gauge_hp_red";
	}

	public static string GetDameageGagueSpriteName(eTeamType teamType)
	{
		return teamType == eTeamType.home ? "gauge_damage_blue" : "gauge_damage_red";
	}

	public static string GetDameageGagueSpriteName(E_Team.Enum teamColor)
	{
		return teamColor == E_Team.Enum.Blue ? "gauge_damage_blue" : "gauge_damage_red";
	}

	/// 닉네임 색 (ConstValues.UIColor)
	public static Color GetTeamColor(E_Team.Enum teamColor)
	{
		switch (teamColor)
		{
			// Substring(2) drops the first two characters of each constant before parsing, so
			// every constant must be at least two characters long.
			case E_Team.Enum.None: return HexToColorRGBA(ConstValues.UIColor._normalNickNameColor.Substring(2));
			case E_Team.Enum.Blue: return HexToColorRGBA(ConstValues.UIColor._blueNickNameColor.Substring(2));
			default: return HexToColorRGBA(ConstValues.UIColor._redNickNameColor.Substring(2));
		}
	}

	public static Color GetTeamColor(eTeamType teamType)
	{
		// Home maps to Blue and every other team type to Red.
		return GetTeamColor(teamType == eTeamType.home ? E_Team.Enum.Blue : E_Team.Enum.Red);
	}

	/// UI 트윈 중 tweenGroup 이 index 인 것들을 재생한다
	public static void PlayAnimationControl(int index)
	{
		if (null == UIManager._Instance) return;

		// Passing true also finds tweens on inactive children, so hidden UI in the group is played
		// too.
		foreach (UITweener tween in UIManager._Instance.GetComponentsInChildren<UITweener>(true))
		{
			if (tween.tweenGroup == index)
				PlayTween(tween);
		}
	}

	public static void PlayAnimationControl(eAnimationControlUnitLoop type)
	{
		PlayAnimationControl((int)type);
	}

	public static Unit GetPlayerActor()
	{
		UnitManager manager = SingletonScene<UnitManager>.Instance;
		// If the scene has no unit manager, the result is null rather than an exception.
		return null != manager ? manager._ControllablePlayer : null;
	}

	public static void ShakeEffect()
	{
		CameraDirecter director = SingletonScene<CameraDirecter>.Instance;
		if (null != director)
			director.PlayCameraEffectShake(0);
	}

	public static void SetSlot(eSlotStyle style, ref List<UIHeroSlotModel> slots)
	{
		// The list is sorted in place by _slot, highest first for descending and lowest first
		// otherwise.
		if (style == eSlotStyle.decending)
			slots.Sort((a, b) => b._slot.CompareTo(a._slot));
		else
			slots.Sort((a, b) => a._slot.CompareTo(b._slot));
	}
	#endregion

	#region Stage
	/// 입장할 수 있는(이전 스테이지를 깬) 지역 목록
	private static List<int> GetClearAreaList(eBattleModeType modeType)
	{
		DataTable.StageInfo stageTable = GetStageInfoTable();
		// An area is kept when its first stage has no prerequisite (Before_Stage of 0 or less) or
		// that prerequisite is cleared. Areas with no first stage are dropped, and the table's
		// order is kept.
		return stageTable.GetAreaSortedList(modeType).FindAll(area =>
		{
			DataForm.StageInfo first = stageTable.GetFirstAreaInStage(area);
			return null != first && (first.Before_Stage <= 0 || QueryData._StageInfo.IsClearStage(first.Before_Stage));
		});
	}

	public static List<int> GetClearNormalAreaList()
	{
		return GetClearAreaList(eBattleModeType.Story_Normal);
	}

	public static List<int> GetClearEliteAreaList()
	{
		return GetClearAreaList(eBattleModeType.Story_Elite);
	}

	/// 앞 지역의 엘리트 모드를 깼는지 (앞 지역이 없으면 true)
	public static bool IsPrevousMapClearEliteMode(DataForm.AreaInfo targetArea)
	{
		List<int> areas = GetStageInfoTable().GetAreaSortedList(eBattleModeType.Story_Normal);
		// An index of -1 (not found) or 0 (first area) both return true, as if there were no area
		// before it.
		int index = areas.IndexOf(targetArea._tableInfo.Area_Idx);
		if (index <= 0) return true;

		// The elite counterpart of the previous normal area is looked up, and it counts as cleared
		// only when its last stage is cleared.
		int eliteArea = GameData.GetTable<DataTable.AreaInfo>().GetElitAreaIndex(areas[index - 1]);
		return QueryData._StageInfo.IsClearStage(GetStageInfoTable().GetLastAreaInStage(eliteArea));
	}

	/// 영웅 던전 입장 횟수 구매 팝업
	public static void CheckBuyHeroDungeonEnter(int stageIdx, eUnitName unitName, System.Action onBuy)
	{
		GameObject pop = CreateGameObjectWithParent(UIManager._Instance._UIParent, ConstValues.ResName._resHeroDungeonBuy);
		UIPopHeroDungeonBuy buy = pop.GetComponent<UIPopHeroDungeonBuy>();
		if (null != buy)
		{
			// Create runs before Setup. If the loaded object lacks the popup component, it stays
			// in the scene without being set up.
			buy.Create();
			buy.Setup(onBuy, stageIdx, unitName);
		}
	}

	/// 길드 보스의 마지막 난이도인지
	public static bool IsLastDifficult(int difficulty)
	{
		int last = 0;
		// This takes the highest difficulty over every row. With an empty table it stays 0, so any
		// difficulty of 0 or more counts as last.
		GameData.GetTable<DataTable.Guild_Boss_Table>().GetAll().ForEach(o => last = Mathf.Max(last, o.Guild_Boss_Difficulty));
		return difficulty >= last;
	}

	/// 튜토리얼 치트: 그 모드의 튜토리얼을 모두 깼는지
	public static bool IsComplete_Tutorial(eBattleModeType modeType)
	{
		DataTable.Tutorial_Base table = GameData.GetTable<DataTable.Tutorial_Base>();
		List<DataForm.Tutorial_Base> list = table.GetTutorial_Base_List(modeType);
		// A missing list counts as complete, and so does an empty one, because TrueForAll is true
		// on no items.
		return null == list || list.TrueForAll(o => table.IsClearTutorial(o.Idx));
	}
	#endregion

	#region Store / Ranking / Chat
	public static string GetCostTypeSpriteName(eItem_Type_Idx type)
	{
		// The enum's name becomes part of the sprite name, so renaming an enum member changes
		// which sprite is used.
		return string.Format("icon_cost_{0}", type);
	}

	public static string GetContentsPointSprite(eStoreCategory category)
	{
		return string.Format("icon_point_{0}", category);
	}

	/// 가진 수가 모자라면 빨간색
	public static void SetCostColor(UILabel label, long have, long need)
	{
		if (null == label) return;

		// Having exactly the needed amount counts as enough and stays white.
		label.color = have >= need ? Color.white : Color.red;
	}

	public static void SetVipInfo(UILabel label, int vipLevel)
	{
		if (null == label) return;

		// The label is hidden for a VIP level of 0 or less, but its text is still written.
		SetGameObjectActive(label.gameObject, vipLevel > 0);
		label.text = string.Format("VIP {0}", vipLevel);
	}

	/// 태그 매치는 ap, 데스 매치는 bp, 나머지는 rp
	public static int GetModePoint(TopRanking rank, eBattleModeType modeType)
	{
		// Tag match reads ap and death match reads bp; any other mode falls through to rp.
		if (modeType == eBattleModeType.Arena_TagMatch) return rank.ap;
		if (modeType == eBattleModeType.Arena_DeathMatch) return rank.bp;
		return rank.rp;
	}

	/// 영웅 획득 공지 문자열: "<>" 로 이은 종류, 순서, 대상, 값, VIP 레벨 (ChatNormal.GetHeroChoiceText 가 읽는 순서)
	public static string MakeItemText(eChatStartType type, int idx, int value, int order, int vipLevel)
	{
		// The order argument is written before idx, unlike the parameter order. For example, type
		// 2, idx 10, value 1, order 3 and VIP 0 give "2<>3<>10<>1<>0".
		return string.Format("{0}<>{1}<>{2}<>{3}<>{4}", (int)type, order, idx, value, vipLevel);
	}
	#endregion
}
