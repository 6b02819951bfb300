/*
 * Counts consecutive hits for the battle HUD. In some single-player stage types, with auto-play
 * off, it also applies staged combo buffs to every player unit. Setup reads timing and limits from
 * the balance table, builds the ATK/DEF labels, the sound label and the hit counter, resets state,
 * and starts a coroutine that advances a 0.1 s clock. Each UpdateCombo counts a hit, may move to
 * the next combo step, redraws the counter and stamps _enterTime. If _ElapsedTime passes with no
 * hit, the coroutine resets and plays the out animation.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using Model;
using DataForm;

public class UIComboManager : MonoBehaviour 
{
	private int _ComboIncVal { get; set; }
	private float _ElapsedTime { get; set; }
	/// <summary>
	/// An accumulated clock that advances by _updateTimerInterVal per coroutine tick, so timeouts
	/// are measured in 0.1 s steps.
	/// </summary>
	private float _UpdateTimer { get; set; }
	private int _MaxHit { get; set; }

	public GameObject _HUD_HitParent;
	public GameObject _HUD_ComboParent;
	public GameObject _HUD_ComboATKParent;
	public GameObject _HUD_ComboDEFParent;
	public GameObject _HUD_ComboSoundLabelParent;

	float _enterTime;
	int _hitCount;
	int _comboStep;
	/// <summary>
	/// Last animation state. setState compares against it to choose among in, hit and out.
	/// </summary>
	hitAniStatus _animateState;

	eStage_Type _stageType;

	GameObject _HitObject;
	const string _hitAssetName = "UI/Battle/HitCount";
	UIHUDDamage _hitUIHud;

	Hero_Combo _curTableInfo;
	Hero_Combo _lastTableInfo;
	UIComboLabel _atkCobmo;
	UIComboLabel _defCombo;
	UIComboSoundLabel _comboSoundLabel;

	public enum hitAniStatus : int
	{
		hited,
		outed
	};

	float _updateTimerInterVal = 0.1f;

	public void Setup(eStage_Type type)
	{
		_stageType = type;
		// The last combo row acts as the cap for combo steps.
		_lastTableInfo = GameData.GetTable<DataTable.Combo>().GetLast();

		_ElapsedTime = GameData.GetBalanceTableValueByFloat(DataForm.Balance.Character_Combo_Time);
		_MaxHit = (int)GameData.GetBalanceTableValueByFloat(DataForm.Balance.Character_Combo_MaxHit);
		_ComboIncVal = (int)GameData.GetBalanceTableValueByFloat(DataForm.Balance.Character_Combo_Inc_Val);

		CreateComboPool();
		CreateHit();
		Init();

		StartCoroutine(UpdateComboTimer());
	}

	void CreateComboPool()
	{
		CreateCombo(_HUD_ComboATKParent, ConstValues.ResName._comboAtk, ref _atkCobmo);
		CreateCombo(_HUD_ComboDEFParent, ConstValues.ResName._comboDef, ref _defCombo);

		GameObject comboSound = BLUtils.CreateGameObjectWithParent(_HUD_ComboSoundLabelParent, ConstValues.ResName._comboSoundLabel);
		_comboSoundLabel = comboSound.GetComponent<UIComboSoundLabel>();
		_comboSoundLabel.Hide();
	}

	void CreateCombo(GameObject parent, string resourcesPath, ref UIComboLabel combo)
	{
		GameObject newCombo = BLUtils.CreateGameObjectWithParent(parent, resourcesPath);
		combo = newCombo.GetComponent<UIComboLabel>();
		combo.Hide();
	}

	void CreateHit()
	{
		_HitObject = BLUtils.CreateGameObjectWithParent(_HUD_HitParent, _hitAssetName);
		_hitUIHud = _HitObject.GetComponent<UIHUDDamage>();
		_HitObject.SetActive(false);
	}

	public void Close()
	{

	}

	void Init()
	{
		_hitCount = 0;
		_enterTime = 0.0f;
		// Steps start at 1, the first key looked up in the combo table.
		_comboStep = 1;
		ClearComboBuff();
	}

	IEnumerator UpdateComboTimer()
	{
		WaitForSeconds delay = new WaitForSeconds(_updateTimerInterVal);
		while (true)
		{
			_UpdateTimer += _updateTimerInterVal;
			// Example: with _ElapsedTime 2.0 and a hit stamped at 5.0, the reset fires once the
			// timer reaches 7.0. Init sets _enterTime to 0, so the check stays true and Init
			// repeats every tick until the next hit.
			if (IsPassTime())
			{
				Init();
				setState(hitAniStatus.outed);
			}

			yield return delay;
		}

	}

	public void UpdateCombo()
	{
		// Hits during a scenario are ignored entirely.
		if (SingletonScene<BattleManager>.Instance._IsScenarioPlaying)
			return;

		_hitCount++;

		if (IsShow())
			Run();

		ShowHitCount();

		_enterTime = _UpdateTimer;
	}

	void RunComboBuff(Hero_Combo applyBuff)
	{
		List<Unit> players = SingletonScene<BattleManager>.Instance._UnitManager._Players;
		if (players.Count == 0)
			return;
		var fixedBuffLv = 1;
		// The previous step's buffs are removed before the new ones are added.
		ClearComboBuff();
	
		players.ForEach(o =>
			{
				// Both ids are recorded once per player, so the list holds two entries per player.
				_applyComboBuffs.Add(applyBuff.Combo_Buff_Idx1);
				_applyComboBuffs.Add(applyBuff.Combo_Buff_Idx2);
				o.AddBuffMySelf(applyBuff.Combo_Buff_Idx1, fixedBuffLv, false, false);
				o.AddBuffMySelf(applyBuff.Combo_Buff_Idx2, fixedBuffLv, false, false);
			}
		);

	}

	bool CanComboBuffRun()
	{
		return !UIManager._Instance._IsAutoPlay;
	}

	bool IsComboBuffApplyMode()
	{
		return _stageType == eStage_Type.Single_BossRoom ||
				_stageType == eStage_Type.Single_Destruction ||
				_stageType == eStage_Type.Single_Escort ||
				_stageType == eStage_Type.Single_Survive ||
				_stageType == eStage_Type.Single_HeroDungeon;
	}

	List<int> _applyComboBuffs = new List<int>();
	public void ClearComboBuff()
	{
		if (_applyComboBuffs.Count == 0)
			return;

		List<Unit> players = SingletonScene<BattleManager>.Instance._UnitManager._Players;
		if (players.Count == 0)
			return;

		for (int i = 0; i < _applyComboBuffs.Count; i++)
		{
			players.ForEach(o =>
				{
					o.RemoveBuff(_applyComboBuffs[i]);
				}
			);
		}
		
		_applyComboBuffs.Clear();
	}

	void ShowHitCount()
	{
		if (!_HitObject.activeSelf)
			_HitObject.SetActive(true);
		
		setState(hitAniStatus.hited);

		// Example: with _MaxHit 99, hit 150 still shows 99, while _hitCount keeps growing.
		int currentHitCount = _hitCount <= _MaxHit ? _hitCount : _MaxHit;
		_hitUIHud.RunDisplayString(currentHitCount.ToString());
	}

	bool ComboCountSame()
	{
		return GameData.GetTable<DataTable.Combo>().ComboSameCheck(_hitCount);
	}

	void setState(hitAniStatus status)
	{
		string aniName = string.Empty;

		switch (status)
		{
			case hitAniStatus.hited:
				// After an out, the next hit plays in. While already shown, Combo_number_Scale
				// plays when the combo table matches the count, and hit plays otherwise.
				if (_animateState == hitAniStatus.outed)
				{
					aniName = "in";
				}
				else
				{
					aniName = ComboCountSame() ? "Combo_number_Scale" : "hit";
				}
				break;
			case hitAniStatus.outed:
				if (_animateState != status)
				{
					aniName = "out";
					_atkCobmo.PlayHideAnimation();
					_defCombo.PlayHideAnimation();
				}
				break;
		}

		AnimatorWrapper.Play(_hitUIHud._animator, aniName, 0, 0f, 1.0f);
		_animateState = status;
	}

	bool IsShow()
	{
		if (!IsComboBuffApplyMode() || !CanComboBuffRun())
			return false;
	
		// CheckChangeComboStep also sets _curTableInfo, which Run then reads. The step is advanced
		// only after the threshold is met.
		if (CheckChangeComboStep())
		{
			_comboStep++;
			return true;
		}

		return false;
	}

	bool CheckChangeComboStep()
	{
		_curTableInfo = GetCurrentComboTable(_comboStep);
		// Example: with the last Combo_Idx at 3, step 4 falls back to the last row, so no further
		// steps happen and the last buff stays.
		if (_comboStep > _lastTableInfo.Combo_Idx &&
			_curTableInfo.Combo_Idx == _lastTableInfo.Combo_Idx)
			return false;

		// A row with Combo_Count 10 triggers on the tenth hit.
		return _hitCount >= _curTableInfo.Combo_Count;
	}

	void Run()
	{
		Buff combo_buff1 = GameData.GetTable<DataTable.Buff>().GetData(_curTableInfo.Combo_Buff_Idx1);
		Buff combo_buff2 = GameData.GetTable<DataTable.Buff>().GetData(_curTableInfo.Combo_Buff_Idx2);

		SetBuffUI(combo_buff1, _atkCobmo);
		SetBuffUI(combo_buff2, _defCombo);

		_comboSoundLabel.SetSprite(_curTableInfo.Combo_Resource);
		_comboSoundLabel.Show();

		RunComboBuff(_curTableInfo);
    }

	void PlaySound()
	{
		SingletonMono<BLAudioPlayer>.Instance.PlaySound(_curTableInfo.Combo_Sound_Resource, 1f, false);
	}

	void SetBuffUI(Buff buffTable, UIComboLabel component)
	{
		// A missing buff row hides the label. A hidden label plays its awake animation, and a
		// shown label plays the add animation only when the buff id changes.
		if(buffTable != null)
		{
			component.SetComboBuffValue((int)buffTable._Effective.GetBaseValue(false));
			if (component.isActive())
			{
				component.Show();
				if (component.GetBuffIdx() != buffTable._Idx)
					component.PlayAddAnimation();
			}
			else
			{
				component.Show();
				component.PlayAwakeAnimation();
			}
			component.SetBuffIdx(buffTable._Idx);
		}
		else
		{
			component.Hide();
		}
	}

	Hero_Combo GetCurrentComboTable(int step)
	{
		Hero_Combo curTableInfo = GameData.GetTable<DataTable.Combo>().GetData(step);
		// Steps past the table fall back to the last row.
		if (curTableInfo == null)
			curTableInfo = GameData.GetTable<DataTable.Combo>().GetLast();

		return curTableInfo;
	}

	bool IsPassTime()
	{
		return (_UpdateTimer - _enterTime >= _ElapsedTime);
	}
}
