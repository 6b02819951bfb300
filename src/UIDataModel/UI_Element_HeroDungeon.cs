/*
 * Grid item for one hero dungeon stage that shows clear stars, entry level, difficulty label and
 * sprite, and whether the stage is open or locked. Binding casts the data to DataForm.StageInfo,
 * rebuilds every part and returns the base class's unique index. The play button checks hero level
 * and daily plays, then stamina, before opening stage info and hiding the parent popup. The sweep
 * button runs the same checks plus a clear-star check, then sends a one-ticket clear request.
 */
using UnityEngine;

using DataTable;
using Model;
using Hero_Dungeon_Base = DataTable.Hero_Dungeon_Base;

namespace UIDataModel
{
	public class UI_Element_HeroDungeon : UIGridBaseItem
	{
		public GameObject _enableStage;
		public GameObject _disableStage;
		public GameObject _lockStage;

		public UILabel _lblStage;
		public UILabel _lblDifficulty;

		public GameObject[] _starOnList;
		public UISprite _difficulty;

		
		private DataForm.StageInfo _data;

		

		void SetStartObjects()
		{
			int clearCount = QueryData._HeroDungeonInfo.GetClearStarRate(_data.Stage_Idx);

			for (int i = 0; i < _starOnList.Length; i++)
			{
				// Turns on the first clearCount stars; e.g. 2 cleared out of 3 shows stars 0 and
				// 1.
				BLUtils.SetGameObjectActive(_starOnList[i], clearCount > i);
			}
		}

		public override long SetBaseGridData(object data)
		{
			this._data = (DataForm.StageInfo)data;

			SetStartObjects();
			SetEntryLVLabel();

			SetDifficult();

			SetOpenState();

			return base.SetBaseGridData(data);
		}

		void SetOpenState()
		{
			int heroIdx = GameData.GetTable<Hero_Dungeon_Base>().GetHeroIdx(_data.Stage_Idx);

			// All three state objects are turned off first so that only one ends up active; the
			// stage opens only when the hero is owned and its level qualifies, and otherwise shows
			// locked.
			ClearStageInfo();
			if (QueryData._HeroInfo.HaveHero(heroIdx) && QueryData._HeroInfo.AbleHeroLV(heroIdx, _data.Stage_Idx))
			{
				_enableStage.SetActive(true);
			}
			else
			{
				_lockStage.SetActive(true);
			}
		}

		void SetEntryLVLabel()
		{
			int entryLevel = GameData.GetTable<Hero_Dungeon_Base>().GetEntryLevel(_data.Stage_Idx);
			_lblStage.text = DataString.GetUIString("dungeon_entry_level", "<>Value<>", entryLevel.ToString());
		}

		void SetDifficult()
		{
			ePveDifficult diff = GameData.GetTable<Hero_Dungeon_Base>().GetDifficulty(_data.Stage_Idx);

			string difficultStr = "Img_HeroDungeon_{0}";

			switch (diff)
			{
				case ePveDifficult.Easy:
					_lblDifficulty.text = DataString.GetUIString("dungeon_difficulty_easy");
					break;
				case ePveDifficult.Normal:
					_lblDifficulty.text = DataString.GetUIString("dungeon_difficulty_normal");
					break;
				case ePveDifficult.Hard:
					_lblDifficulty.text = DataString.GetUIString("dungeon_difficulty_hard");
					break;
			}

			// The sprite name uses the enum's integer value. Values outside the three cases leave
			// the label text from a previous bind.
			difficultStr = string.Format(difficultStr, (int)diff);

			BLUtils.NGUISpriteChangeWithAtlas(ConstValues.UIAtlas._atlasPvpMapSmallbg, _difficulty, difficultStr, false);
		}

		void ClearStageInfo()
		{
			_enableStage.SetActive(false);
			_disableStage.SetActive(false);
			_lockStage.SetActive(false);
		}

		public DataForm.StageInfo GetStageInfo()
		{
			return this._data;
		}

		public void OnClickPlayGame()
		{
			SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.Menu_Select, 1f);

			// Level and daily-play checks come first and show their own popups, then stamina is
			// checked, and only then is the stage info UI created.
			if (!CheckError()) return;

			if (!HasPlayTokenWithShowErrorPopup(QueryData._HeroInfo._MemberInfo.stamina)) {
				BLUtils.CreateDialoguePopInstance(DataString.GetUIString("common_playtoken_error"));
				return;
			}
				
			UIManager._Instance.CreateHeroStageShotCutStageInfo(GetStageInfo());

			UIPopHeroStageShortCut_HeroStage parentPop = GetParentPop();

			if (parentPop)
			{
				BLUtils.SetGameObjectActive(parentPop.gameObject, false);
			}
		}

		private bool HasPlayTokenWithShowErrorPopup(int currentStmina)
        {
			// Integer division, so this is true only when stamina covers at least one play; e.g.
			// stamina 5 and cost 6 give 0. Requires a positive Play_Token_Cost.
			return (currentStmina / this._data.Play_Token_Cost) > 0;
        }

		public void OnClickNonPlayClearGame()
		{
			if (!this.CheckError()) return;
            if (!this.HasPlayTokenWithShowErrorPopup(QueryData._HeroInfo._MemberInfo.stamina))
            {
				// Returns without a popup here, unlike OnClickPlayGame.
				return;
            }

			if (UIContentChecker.CheckSweepStatus(this._data.Stage_Idx,true, false) == eCheckStatus.lessStageClearStar)
			{
				string str = DataString.GetUIString("dungeon_skip_use_error", "<>Value<>", 3.ToString());
				BLUtils.CreateDialoguePopInstance(str);
				return;
			}
			int _heroIdx = GameData.GetTable<Hero_Dungeon_Base>().GetHeroIdx(_data.Stage_Idx);

			// Requests a clear for one run, with an empty callback.
			Network.ServerControl._RealServer.HeroDungeonClearTicket(_data.Stage_Idx, _heroIdx, 1, (string obj) =>
			{
			});
		}

		private bool CheckError()
		{
			int heroIdx = GameData.GetTable<Hero_Dungeon_Base>().GetHeroIdx(_data.Stage_Idx);

			if (!QueryData._HeroInfo.AbleHeroLV(heroIdx, _data.Stage_Idx))
			{
				int requireStepNum = GameData.GetTable<Hero_Dungeon_Base>().GetEntryLevel(_data.Stage_Idx);
				string str = DataString.GetUIString("hero_dungeon_enter_level_error", "<>Value<>", requireStepNum.ToString());
				BLUtils.CreateDialoguePopInstance(str);
				return false;
			}

			int heroDungeonPlayCount = GameData.GetBalanceTableValueByInt(DataForm.Balance.Hero_Dungeon_Day_Play_Number);

			int currentPlayCount = QueryData._HeroDungeonInfo.PlayCount(heroIdx);

			// At the daily limit, control passes to BLUtils.CheckBuyHeroDungeonEnter with the
			// parent popup's hero index and its HeroDungeonEnterBuy callback. The check still
			// returns false, and a parent UIPopHeroStageShortCut_HeroStage must exist at this
			// point.
			if (currentPlayCount >= heroDungeonPlayCount)
			{
				var parentPop = GetParentPop();
				BLUtils.CheckBuyHeroDungeonEnter(_data.Stage_Idx, (eUnitName)parentPop._heroIdx, parentPop.HeroDungeonEnterBuy);
				return false;
			}

			return true;
		}

		public UIPopHeroStageShortCut_HeroStage GetParentPop()
		{
			return GetComponentInParent<UIPopHeroStageShortCut_HeroStage>();
		}
	}
}
