/*
 * A popup for buying several upgrade steps of one temple buff at once. Setup caches the guild,
 * coin and buff state. GetCanBuffData then turns the table rows into a flat list with one entry
 * per affordable exp step. _CurrentCount picks how many entries to buy, and the summed cost,
 * after-level, buff text and exp bars all follow from that choice. Plus and minus repeat while
 * held, speeding up through Update, and BtnUpgrade sends the count to the server.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIPopupTempleLevelUp : GuildPopBase
{
	public UISprite _buffImg;
	public UILabel _buffLvNow;
	public UILabel _buffLvAfter;
	public UILabel _buffName;

	public UILabel _buffCost;

	public UILabel _buffCount;
	public GameObject[] _buffMinusBtn;
	public GameObject[] _buffPlusBtn;
	public GameObject[] _buffMaxBtn;

	public GameObject _upgradeEffect;
	public GameObject _levelUpEffect;

	public GameObject _lock;

	public UIProgressBar _beforeExpProgress;
	public UIProgressBar _afterExpProgress;

	int _buffBeforeLevel;

	int _guildLevel;
	int _haveCoin;
	int _needCoin;
	int _maxCoin;

	int _passiveIndex;

	int _maxCount;
	int _haveExp;

	int _pressStep;
	int[] _pressDelayStep;
	float _pressTime;
	float _pressDelay;
	float[] _pressDelayTime;

	bool _isPressMinus;
	bool _isPressPlus;

	List<Model.Guild_Buff> _buffAll;

	PacketModel.MemberGuildBuff _buffData;
	DataForm.PassiveSkill _passiveSkill;
	PacketModel.GuildInfoList _guildInfo;

	GuildTemple _popGuildTemple;

	int _currentCount;

	#region Getter
	int _CurrentCount
	{
		// A stored 0 reads as 1, so a fresh popup starts with one step selected.
		get { return _currentCount != 0 ? _currentCount : 1; }
		set { _currentCount = value; }
	}

	/// <summary>
	/// Index of the last selected step in the GetCanBuffData list.
	/// </summary>
	int _CurrentIndex { get { return _CurrentCount - 1; } }

	int _BuffAfterLevel
	{
		get
		{
			// The selected entry's row level, plus one when the chosen steps complete that row.
			return !IsLevelUp() ? GetCanBuffData()[_CurrentIndex].GBuff_Level : GetCanBuffData()[_CurrentIndex].GBuff_Level + 1;
		}
	}
	#endregion

	#region UIMothod
	void Update()
	{
		CheckButtonPress();
	}

	public void Setup(Model.Guild_Buff data, GuildTemple popBase)
	{
		// SetData must run first because it fills the level, coin and exp fields that
		// GetCanBuffData reads when it first builds and caches its list.
		SetData(data, popBase);
		SetUI();
		SetButtonPress();
	}

	public void BtnClose()
	{
		Exit();
	}

	public void BtnMinus(GameObject go, bool isPress)
	{
		if (IsCurrentMin())
		{
			return;
		}

		// A press steps once right away, and Update keeps repeating the step while the flag stays
		// set.
		_isPressMinus = isPress;

		if (_isPressMinus)
		{
			SetMinusData();
		}
	}
	public void BtnPlus(GameObject go, bool isPress)
	{
		if (IsCurrentMax())
		{
			// Pressing plus at the limit shows the failure notice instead of stepping.
			CreateNotiPopup(true);
			return;
		}

		_isPressPlus = isPress;

		if (_isPressPlus)
		{
			SetPlusData();
		}
	}

	public void BtnMax()
	{
		if (IsCurrentMax())
		{
			return;
		}

		_CurrentCount = _maxCount;
		// _maxCoin already holds the summed cost of every affordable step.
		_needCoin = _maxCoin;

		SetChangeUI();
		SetLevelUpEffect();
	}
	public void BtnUpgrade()
	{
		// The result value is not read. The callback refreshes the temple grid and top menu, shows
		// the success notice and closes the popup.
		Network.ServerControl._RealServer.GuildMemberBuffUpgrade(result =>
		{
			_popGuildTemple.UpdateGrid();
			UIManager._Instance.UpdateTopMenu();
			
			CreateNotiPopup(false);
			Exit();
		}, _passiveIndex, _guildInfo.guild_no, _CurrentCount);
	}
	#endregion

	#region SetMethod
	void SetData(Model.Guild_Buff data, GuildTemple popBase)
	{
		_popGuildTemple = popBase;

		_guildInfo = QueryData._Guild._guildInfo;
		_guildLevel = _guildInfo.level;

		_passiveIndex = data.Hero_P_Skill_Base_Idx;
		_passiveSkill = GameData.GetTable<DataTable.PassiveSkill>().GetData(_passiveIndex);

		_buffAll = new List<Model.Guild_Buff>();

		_buffData = QueryData._Guild._MemberGuildBuffList.Find(o => o.buff_skill_idx == _passiveIndex);

		_haveCoin = QueryData._HeroInfo._MemberInfo.guild_coin;
		_haveExp = _buffData != null ? _buffData.buff_upgrade_exp : 0;
		_buffBeforeLevel = _buffData != null ? _buffData.buff_level : 0;

		_maxCount = GetCanBuffData().Count;
		// Cost of the first step only, matching the starting count of one.
		_needCoin = GetCanBuffData()[_CurrentIndex].GBuff_Upgrade_Item_Value;

		_pressDelay = 0.5f;
		// The hold-to-repeat delays shrink as _pressStep passes each threshold; see
		// CheckButtonPress.
		_pressDelayTime = new float[] { 0.5f, 0.25f, 0.1f, 0.01f };
		_pressDelayStep = new int[] { 3, 7, 14, 20 };
	}

	void SetButtonPress()
	{
		// Only the active-state buttons get press listeners; their inactive twins just swap in at
		// the limits.
		UIEventListener.Get(_buffMinusBtn[0]).onPress += BtnMinus;
		UIEventListener.Get(_buffPlusBtn[0]).onPress += BtnPlus;
	}

	void SetUI()
	{
		BLUtils.SetHeroSkillIconFromAssetBundle(_buffImg, GetCanBuffData()[_CurrentIndex].GBuff_Resource);

		SetChangeUI();
	}

	void SetChangeUI()
	{
		BLUtils.SetGameObjectActive(_lock, _BuffAfterLevel <= 0);

		BLUtils.SetLabelText(_buffName, GetBuffName());
		BLUtils.SetLabelText(_buffCount, BLUtils.SetCommaString(_CurrentCount));
		BLUtils.SetLabelText(_buffCost, BLUtils.SetCommaString(_needCoin));

		SetLevelInfo();
		SetBuffButton();
		SetExpProgress();
	}

	void SetLevelInfo()
	{
		BLUtils.SetLabelText(_buffLvNow, BLUtils.GetLevelString(_buffBeforeLevel));
		BLUtils.SetLabelText(_buffLvAfter, BLUtils.GetLevelString(_BuffAfterLevel));
	}

	void SetBuffButton()
	{
		BLUtils.SetGameObjectActive(_buffMinusBtn[0], !IsCurrentMin());
		BLUtils.SetGameObjectActive(_buffMinusBtn[1], IsCurrentMin());

		BLUtils.SetGameObjectActive(_buffPlusBtn[0], !IsCurrentMax());
		BLUtils.SetGameObjectActive(_buffPlusBtn[1], IsCurrentMax());

		BLUtils.SetGameObjectActive(_buffMaxBtn[0], !IsCurrentMax());
		BLUtils.SetGameObjectActive(_buffMaxBtn[1], IsCurrentMax());
	}

	void SetExpProgress()
	{
		try
		{
			_beforeExpProgress.value = GetHaveExp() / GetMaxExp();
			_afterExpProgress.value = GetCurrentExp(_maxCount) / GetMaxExp();
		}
		catch
		{ }
	}

	void SetLevelUpEffect()
	{
		GameObject effect = !IsLevelUp() ? _upgradeEffect : _levelUpEffect;
		eSoundID soundIndex = !IsLevelUp() ? eSoundID.Common_Reward : eSoundID.Menu_Select_Coin;

		// Turning the effect off and then on restarts it on every step.
		BLUtils.SetGameObjectActive(effect, false);
		BLUtils.SetGameObjectActive(effect, true);

		SingletonMono<BLAudioPlayer>.Instance.PlaySound(soundIndex, 1f);
	}

	void SetPlusData()
	{
		if (IsCurrentMax())
		{
			_isPressPlus = false;
			return;
		}

		_CurrentCount++;
		_needCoin += GetCanBuffData()[_CurrentIndex].GBuff_Upgrade_Item_Value;

		// Restarting from this frame's delta instead of zero counts the current frame toward the
		// next repeat.
		_pressTime = Time.deltaTime;

		SetChangeUI();
		SetLevelUpEffect();
	}

	void SetMinusData()
	{
		if (IsCurrentMin())
		{
			_isPressMinus = false;
			return;
		}

		_CurrentCount--;
		// Removes the cost of the step just dropped, e.g. going from 3 to 2 subtracts entry 2's
		// cost.
		_needCoin -= GetCanBuffData()[_CurrentIndex + 1].GBuff_Upgrade_Item_Value;

		_pressTime = Time.deltaTime;

		SetChangeUI();
	}

	void CheckButtonPress()
	{
		if (_isPressMinus || _isPressPlus)
		{
			_pressTime += Time.deltaTime;

			// Repeat delays by step: steps 1–2 wait 0.5 s, 3–6 wait 0.25 s, 7–13 wait 0.1 s and
			// 14–19 wait 0.01 s. From step 20 no branch matches, so 0.01 s stays.
			if (_pressTime > _pressDelay)
			{
				_pressStep++;

				if (_pressStep < _pressDelayStep[0])
				{
					_pressDelay = _pressDelayTime[0];
				}
				else if (_pressStep < _pressDelayStep[1])
				{
					_pressDelay = _pressDelayTime[1];
				}
				else if (_pressStep < _pressDelayStep[2])
				{
					_pressDelay = _pressDelayTime[2];
				}
				else if (_pressStep < _pressDelayStep[3])
				{
					_pressDelay = _pressDelayTime[3];
				}

				_pressTime = Time.deltaTime;

				if (_isPressMinus)
				{
					SetMinusData();
				}
				else if (_isPressPlus)
				{
					SetPlusData();
				}
			}
		}
		else
		{
			// Releasing both buttons resets the acceleration so the next hold starts slow.
			_pressStep = 0;
			_pressDelay = _pressDelayTime[0];
		}
	}

	void CreateNotiPopup(bool isFail)
	{
		string text = "gear_levelup_ok";

		if(isFail)
		{
			// notice_2 when the guild level is above the after-level, notice_3 otherwise.
			text = _guildLevel > _BuffAfterLevel ? "guild_temple_notice_2" : "guild_temple_notice_3";
		}

		BLUtils.CreateDialoguePopInstance(DataString.GetUIString(text));
	}

	/// <summary>
	/// Below the limit, the next entry having a different GBuff_Upgrade_Num is taken to mean it
	/// starts a new row, so the selection finishes this row. At the limit, the reached exp must
	/// equal the row's upgrade count. With the GetCanBuffData example, count 2 compares 3 with 4,
	/// giving after-level 3.
	/// </summary>
	bool IsLevelUp()
	{
		return !IsCurrentMax()
			? GetMaxExp() != GetCanBuffData()[_CurrentIndex + 1].GBuff_Upgrade_Num
			: GetMaxExp() == GetCurrentExp(_CurrentCount);
	}

	bool IsCurrentMin()
	{
		return _CurrentCount <= 1;
	}

	bool IsCurrentMax()
	{
		return _CurrentCount >= _maxCount;
	}

	string GetBuffName()
	{
		float val = _BuffAfterLevel <= 0
			? 0
			: _passiveSkill.P_Skill_Val_1 + _passiveSkill.P_Skill_LevelUp_Base_1 * (_BuffAfterLevel - 1);

		return _popGuildTemple.GetBuffName(val, _passiveIndex);
	}

	/// <summary>
	/// Exp reached within the selected row: existing exp plus baseCount, minus entries with a
	/// smaller upgrade count and entries past the current one. With the GetCanBuffData example and
	/// count 4, that is 0 + 4 − (2 + 0) = 2, so the after bar shows 2 of 4.
	/// </summary>
	float GetCurrentExp(int baseCount)
	{
		int continueLevelUp = 0;
		int afterIndex = 0;

		for (int i = 0; i < GetCanBuffData().Count; i++)
		{
			if(GetCanBuffData()[i].GBuff_Upgrade_Num < GetMaxExp())
			{
				continueLevelUp++;
			}

			if(_CurrentIndex < i)
			{
				afterIndex++;
			}
		}
		
		return GetHaveExp() + baseCount - (continueLevelUp + afterIndex);
	}

	float GetMaxExp()
	{
		return GetCanBuffData()[_CurrentIndex].GBuff_Upgrade_Num;
	}

	float GetHaveExp()
	{
		// The existing exp counts only while the selected entry is still at the starting level.
		return GetCanBuffData()[_CurrentIndex].GBuff_Level - _buffBeforeLevel <= 0 ? _haveExp : 0;
	}

	/// <summary>
	/// Built once and cached while non-empty. It takes this skill's rows from the starting level up
	/// to below the guild level and expands each into one entry per exp step, with the first row
	/// reduced by the exp already held. Entries are added while the running total _maxCoin stays
	/// within the coins held. Example: level 2 with 1 exp, guild level 4 and 500 coin, where L2
	/// needs 3 steps at 100 and L3 needs 4 at 150. That gives two L2 entries, then two L3 entries,
	/// for a total of 500.
	/// </summary>
	List<Model.Guild_Buff> GetCanBuffData()
	{
		if (_buffAll.Count == 0)
		{
			List<Model.Guild_Buff> data = GameData.GetTable<DataTable.Guild_Buff>().GetData().FindAll(
				o => o.GBuff_Level >= _buffBeforeLevel && o.GBuff_Level < _guildLevel && o.Hero_P_Skill_Base_Idx == _passiveIndex);

			for (int i = 0; i < data.Count; i++)
			{
				int maxLevelUp = i != 0 ? data[i].GBuff_Upgrade_Num : data[i].GBuff_Upgrade_Num - _haveExp;

				for (int j = 0; j < maxLevelUp; j++)
				{
					int itemCost = data[i].GBuff_Upgrade_Item_Value;

					if (_haveCoin >= _maxCoin + itemCost)
					{
						_maxCoin += itemCost;
						_buffAll.Add(data[i]);
					}
					else
					{
						// This leaves only the current row; later rows are still tried against the
						// running total.
						break;
					}
				}
			}
		}

		return _buffAll;
	}
	#endregion
}
