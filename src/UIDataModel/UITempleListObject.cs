/*
 * A grid row for one guild temple buff. It shows the member's level for that buff, the upgrade
 * cost, progress toward the next level and an upgrade button, and it opens the level-up popup.
 * SetBaseGridData runs SetData first, which caches the skill, guild level and coin. SetChangeData
 * then reads the member's buff record and the Guild_Buff table and redraws. The popup's callback
 * repeats both steps to refresh the row.
 */
using UnityEngine;
using Model;

namespace UIDataModel
{
	public class UITempleListObject : UIGridBaseItem
	{
		public UISprite _buffImg;
		public UILabel _buffLvNow;
		public UILabel _buffLvAfter;
		public UILabel _buffName;

		public UILabel[] _buffCost;
		public GameObject[] _buffLvInfo;
		public GameObject[] _buffUpBtn;

		public GameObject _lock;

		public UIProgressBar _buffExpProgress;

		int _buffLevel;

		int _guildLevel;
		int _haveCoin;
		int _needCoin;

		int _passiveIndex;

		float _buffValue;

		bool _isMaxLevel;

		Guild_Buff _buffCurrent;
		Guild_Buff _buffNext;

		PacketModel.MemberGuildBuff _buffData;
		DataForm.PassiveSkill _passiveSkill;
		PacketModel.GuildInfoList _guildInfo;

		GuildTemple _popGuildTemple;

		#region UIMethod
		public override long SetBaseGridData(object data)
		{
			base.SetBaseGridData(data);
			SetData(data as Guild_Buff);
			// The passive skill index becomes the value returned to the grid.
			return SetChangeData(data as Guild_Buff);
		}

		public void BuffUpgradeButton()
		{
			SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.Menu_Select, 1f);
			if (_isMaxLevel) return;

			// notice_2 is picked when only the coin falls short, and notice_3 when the guild level
			// does not exceed the buff level.
			if (_guildLevel <= _buffLevel || _haveCoin < _needCoin)
			{
				string text = _guildLevel > _buffLevel ? "guild_temple_notice_2" : "guild_temple_notice_3";

				BLUtils.CreateDialoguePopInstance(DataString.GetUIString(text));
				return;
			}

			CreateLevelUpPopup();			
		}

		long SetChangeData(Guild_Buff data)
		{
			_buffData = QueryData._Guild._MemberGuildBuffList.Find(o => o.buff_skill_idx == _passiveIndex);
			// No record means the buff was never upgraded, so the level is 0.
			_buffLevel = _buffData != null ? _buffData.buff_level : 0;

			// Picks the table row for this skill whose level equals the member's current level.
			_buffNext = GameData.GetTable<DataTable.Guild_Buff>().GetData().Find(
				o => o.GBuff_Level == _buffLevel && o.Hero_P_Skill_Base_Idx == _passiveIndex);

			// Max once the member's level reaches the last table row for this skill.
			_isMaxLevel = GameData.GetTable<DataTable.Guild_Buff>().GuildBuffLast(_passiveIndex).GBuff_Level <= _buffLevel;

			// An existing record with zero exp shows the row at the current level; otherwise the
			// row handed in by the grid is used.
			_buffCurrent = !_isMaxLevel && IsLevelUp() ? _buffNext : data;
			// Uses the level without subtracting one, e.g. base 5, step 2, level 3 → 11. That is
			// what UITempleMyInfoListObject shows for level 4.
			_buffValue = _passiveSkill.P_Skill_Val_1 + _passiveSkill.P_Skill_LevelUp_Base_1 * _buffLevel;
			_needCoin = _buffCurrent.GBuff_Upgrade_Item_Value;

			SetUI();

			return _passiveIndex;
		}
		#endregion

		#region SetMethod
		void SetData(Guild_Buff data)
		{
			_passiveIndex = data.Hero_P_Skill_Base_Idx;
			_passiveSkill = GameData.GetTable<DataTable.PassiveSkill>().GetData(_passiveIndex);

			_guildInfo = QueryData._Guild._guildInfo;
			_guildLevel = _guildInfo.level;

			_haveCoin = QueryData._HeroInfo._MemberInfo.guild_coin;
		}
		
		void SetUI()
		{
			// The lock shows until the buff reaches level 1.
			BLUtils.SetGameObjectActive(_lock, _buffLevel <= 0);
			BLUtils.SetHeroSkillIconFromAssetBundle(_buffImg, _buffCurrent.GBuff_Resource);
			BLUtils.SetLabelText(_buffName, GetBuffName(_buffValue));

			SetLevelInfo(_buffLevel);
			SetBuffUpgradeButton();
			SetBuffUpgradeCost();
			SetExpProgress();
		}

		void SetExpProgress()
		{
			try
			{
				float haveExp = _buffData != null ? _buffData.buff_upgrade_exp : 0;
				float maxExp = _buffCurrent.GBuff_Upgrade_Num;

				// Fraction of exp toward the row's upgrade count, e.g. 3 of 10 → 0.3. Any
				// exception here is swallowed and the bar keeps its value.
				_buffExpProgress.value = haveExp / maxExp;
			}
			catch
			{ }
		}

		void SetLevelInfo(int level)
		{
			// Index 0 is the now→next display and index 1 the max-level display.
			BLUtils.SetGameObjectActive(_buffLvInfo[0], !_isMaxLevel);
			BLUtils.SetGameObjectActive(_buffLvInfo[1], _isMaxLevel);

			BLUtils.SetLabelText(_buffLvNow, BLUtils.GetLevelString(level));
			BLUtils.SetLabelText(_buffLvAfter, BLUtils.GetLevelString(level + 1));
		}

		void SetBuffUpgradeButton()
		{
			// Same three conditions as BuffUpgradeButton. Index 0 is the active button and index 1
			// the inactive one.
			bool canBuffUpgrade = !_isMaxLevel && _haveCoin >= _needCoin && _guildLevel > _buffLevel;

			BLUtils.SetGameObjectActive(_buffUpBtn[0], canBuffUpgrade);
			BLUtils.SetGameObjectActive(_buffUpBtn[1], !canBuffUpgrade);
		}

		void SetBuffUpgradeCost()
		{
			// At max level the labels show 0 and are colored against that zero cost.
			int cost = !_isMaxLevel ? _needCoin : 0;

			for (int i = 0; i < _buffCost.Length; i++)
			{
				BLUtils.SetLabelText(_buffCost[i], BLUtils.SetCommaString(cost));
				BLUtils.SetCostColor(_buffCost[i], _haveCoin, cost);
			}
		}

		void CreateLevelUpPopup()
		{
			GameObject popWindow = BLUtils.CreateGameObjectWithParent(UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_1), ConstValues.Guild._uI_Pop_GuildTempleLevelUp);
			UIPopupTempleLevelUp popComponent = popWindow.GetComponent<UIPopupTempleLevelUp>();

			popComponent.Setup(_buffCurrent, GetPopUpBase());

			// Rebuilds the row from _buffCurrent so the coin, guild level and buff record are read
			// fresh.
			popComponent.Create(() =>
			{
				SetData(_buffCurrent);
				SetChangeData(_buffCurrent);
			});
		}

		bool IsLevelUp()
		{
			// True only for an existing record with zero upgrade exp.
			return _buffData != null ? _buffData.buff_upgrade_exp == 0 : false;
		}
		#endregion

		#region GetMethod
		string GetBuffName(float val)
		{
			if (_isMaxLevel)
			{
				return DataString.GetUIString("guild_temple_buff_Max");
			}

			return GetPopUpBase().GetBuffName(val, _passiveIndex);
		}

		GuildTemple GetPopUpBase()
		{
			// Found in the scene once and cached for later calls.
			if (null == _popGuildTemple)
			{
				_popGuildTemple = FindObjectOfType<GuildTemple>();
			}

			return _popGuildTemple;
		}
		#endregion
	}
}
