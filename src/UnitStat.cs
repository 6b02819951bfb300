/*
 * Builds a unit's combat stats as per-slot property arrays and sums them into totals, and also
 * computes a separate integer power score. The constructors and InitStatHero overloads end in
 * SetupStatHero, which calls Init to allocate fresh slot arrays. It then fills the base, gear,
 * jewel and passive slots in a fixed order, because the jewel, passive and crest steps read values
 * already in the base slot. Buff values enter only through keyed
 * AddBuffProperty/RemoveBuffProperty calls. CalcWarPoint reads table power values from the stored
 * hero info and does not use the slot arrays. The team-match flag is static, so setting it affects
 * every instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

using DataForm;
using DataTypes;
using DataTable;
using QueryForm;
using PacketModel;
using ConstValues;
using StaticFunction;
using SkillSystem;

public class UnitStat
{
	//[2019/7/31]
	//클라이언트가 전투 관련 스텟을 받기 위한 하나의 객체 API 입니다


	/// <summary> 팀 매치 스텟 사용 유무 </summary>
	static bool _useTeamMatchStatsFlag = false;
	/// <summary>
	/// Keyed by the buff handler key. Each entry holds the property and amount that was added to
	/// the buff slot, so RemoveBuffProperty can subtract exactly that amount later.
	/// </summary>
	private Dictionary<string, Dictionary<eProperty, float>> _buffProperties = new Dictionary<string, Dictionary<eProperty, float>>();
	/// <summary>
	/// One buffer per instance that GetTotalStatValueAll overwrites and returns on every call, so a
	/// caller holding the array sees it change on the next call.
	/// </summary>
	private float[] _totalValueArr = new float[(int)eProperty.Size];
	//!@ 각종 동적 정보 접근 함수
	private eUnitName _Name { get; set; }						//< 관리 클래스에서 접근 필요 / 유닛 구분용
	private int _StarGrade { get; set; }						//< 관리 클래스에서 접근 필요(모래수를 통한 처리)
	private ePromotion _Promotion { get; set; }					//< 승급 등급용
	private SkillManager _SkillManager { get; set; }					//< 패시브 정보 처리용
	/// <summary>
	/// Indexed by EnumMainStatSlot. SetStatFormula sums across these slots to turn main stats into
	/// property values.
	/// </summary>
	public UnitMainStatData[] _MainStatDataArray { get; private set; }	//< unit에서 접근 필요(HP/MP 처리)
	/// <summary>
	/// Indexed by EnumStatSlot; each slot holds one array of eProperty values. Totals are sums over
	/// a range of slots.
	/// </summary>
	public UnitStatData[] _StatDataArray { get; private set; }			//< unit에서 접근 필요(5각계 처리)
	/// <summary>
	/// Can be null. Every setup step that reads gear, jewel or crest lists checks for null first,
	/// while CalcWarPoint returns 0 when it is missing.
	/// </summary>
	public HeroInfoData _HeroInfoData { get; set; }						//< 스텟 계산 시 장비 정보 사용

	//[2019/8/12] - 테이블 매니저 꺼내서 쓰기는 귀찮을 수 있으니 정리하기로...!
	static DataForm.BaseStats GetTableBaseStat(eUnitName name)
	{
		return GameData.GetTable<DataTable.Stats>().GetData(name);
	}
	static DataForm.GradePromotion GetTableHeroGradePromotion(ePromotion promotionGrade)
	{
		return GameData.GetTable<DataTable.Promotion>().GetData(promotionGrade);
	}
	static List<DataForm.HeroStatsFormula> GetTableHeroStatsFormulaDic(eUnitName name)
	{
		return GameData.GetTable<DataTable.HeroStatsFormula>().GetHeroStatsFormulaDic(name);
	}


	//[2019/7/29]
	#region MainStat 위치 컨트롤
	//< 주능력치 슬롯 검색
	UnitMainStatData GetMainStatData(EnumMainStatSlot slot)
	{
		// The enum value is used directly as the array index, so this relies on InitStats having
		// sized the array to EnumMainStatSlot.size.
		return _MainStatDataArray[(int)slot];
	}
	//< 주능력치 슬롯 + 주능력치 인덱스
	public float GetMainStatValue(EnumMainStatSlot slot, eMainStat stat)
	{
		return GetMainStatData(slot).GetValue(stat);
	}
	//< 주능력치 슬롯에 데이터 강제 주입
	void SetMainStatValueData(EnumMainStatSlot slot, float[] arr)
	{
		GetMainStatData(slot).Clone(arr);
	}
	//< 주능력치 슬롯에 각 종류를 모두 합한 값(static)
	public float GetTotalMainStatValue(eMainStat stat)
	{
		float returnValue = 0;

		// Walks every main-stat slot in enum order. For example, 30 in the base slot plus 5 in
		// another slot gives 35.
		for (int i = 0; i < (int)EnumMainStatSlot.size; ++i)
			returnValue += GetMainStatValue((EnumMainStatSlot)i, stat);

		return returnValue;
	}
	#endregion
	#region 기타 스텟 위치 컨트롤
	//< 스텟 슬롯 검색
	public UnitStatData GetStatData(EnumStatSlot slot)
	{
		// Throws if called before InitStats has allocated the slots, for example on an instance
		// made with the empty constructor.
		return _StatDataArray[(int)slot];
	}
	//< 스텟 슬롯 + 스텟
	public float GetStatValue(EnumStatSlot slot, eProperty stat)
	{
		return GetStatData(slot).GetValue(stat);
	}
	//< 스텟 슬롯 + 스텟 -> 추가/수정
	public void SetStatValue(EnumStatSlot slot, eProperty stat, float value)
	{
		GetStatData(slot).SetValue(stat, value);
	}
	//< 스텟 슬롯 + 스텟 -> 추가
	public void AddStatValue(EnumStatSlot slot, eProperty stat, float value)
	{
		GetStatData(slot).AddValue(stat, value);
	}

	//< 스텟 슬롯 강제 주입
	void SetStatValueData(EnumStatSlot slot, float[] arr)
	{
		// Replaces the whole slot's data with the given array rather than adding to it, which is
		// why the setup steps clear or overwrite before they accumulate.
		GetStatData(slot).Clone(arr);
	}

	public void SetUseTeamMatchStatsFlag(bool flag)
	{
		// The field is static, so this instance method changes the flag for every UnitStat.
		// SetupStatHero(status, ...) resets it to false before building stats.
		_useTeamMatchStatsFlag = flag;
	}

	public bool GetUseTeamMatchStatsFlag()
	{
		return _useTeamMatchStatsFlag;
	}
	#endregion

	/// <summary> @Stat 제거 </summary>
	void ClearStatData(EnumStatSlot slot)
	{
		UnitStatData data = GetStatData(slot);
		data.Clear();
	}

	//[2019/8/19]
	#region 유닛 전용, 전체 Value
	/// <summary> 기본 요구 StatValue 합산 </summary>
	public float GetBasicStatValue(eProperty stat)
	{
		float returnValue = 0;
		// Inclusive range by enum order, from base_slot up to and including temp_slot. Any slots
		// declared after temp_slot are left out.
		for (int i = (int)EnumStatSlot.base_slot; i <= (int)EnumStatSlot.temp_slot; ++i)
			returnValue += GetStatValue((EnumStatSlot)i, stat);

		return returnValue;
	}
	/// <summary> 특정 Index StatValue 합산 </summary>
	public float GetTotalStatValue(eProperty stat)
	{
		float returnValue = 0;
		// Covers every slot from base_slot to the end of the enum, so buff and passive
		// contributions count here whenever they are declared after base_slot.
		for (int i = (int)EnumStatSlot.base_slot; i < (int)EnumStatSlot.Size; ++i)
			returnValue += GetStatValue((EnumStatSlot)i, stat);

		return returnValue;
	}
	/// <summary> 전체 StatValue 합산</summary>
	public float[] GetTotalStatValueAll()
	{
		// Fills the shared instance buffer rather than a new array.
		float[] returnValue = _totalValueArr;

		for (int i = 0; i < returnValue.Length; i++)
			returnValue[i] = GetTotalStatValue((eProperty)i);

		return returnValue;
	}

	#endregion

	public UnitStat()
	{
	}

	//_--------------------------------------------------------------
	/// <summary>
	/// 캐릭터 생성시 캐릭터 스테이터스 정보 생성 함수
	/// </summary>
	/// <param name="info">캐릭터에 대한 PacketModel.HeroInfo정보가 담긴 변수</param>
	//_--------------------------------------------------------------
	public UnitStat(HeroInfoData info, bool applySkill = true)
	{
		InitStatHero(info, applySkill);
	}

	/// <summary>
	/// 캐릭터 생성시 캐릭터 스테이터스 정보 생성 함수, UnitName을 직접 설정할 경우 사용 
	/// 2018-12-21
	/// </summary>
	/// <param name="unitName">캐릭터 이름</param>
	/// <param name="info">캐릭터에 대한 PacketModel.HeroInfo정보가 담긴 변수</param>
	public UnitStat(eUnitName unitName, HeroInfoData info, bool applySkill = true)
	{
		InitStatHero(unitName, info, applySkill);
	}

	/// <summary>
	/// 캐릭터 생성시 캐릭터 스테이터스 정보 생성 함수, UnitName 및레벨, 승급 등급을 직접 설정할 경우 사용 
	/// 2018-12-21
	/// </summary>
	/// <param name="unitName">캐릭터 이름</param>
	/// <param name="level">캐릭터 레벨</param>
	/// <param name="starGrade">캐릭터 성급</param>
	/// <param name="promotion">캐릭터 승급 등급</param>
	public UnitStat(eUnitName unitName, int level, int starGrade, ePromotion promotion, HeroInfoData info, bool applySkill = true)
	{
		InitStatHero(unitName, level, starGrade, promotion, info, applySkill);
	}

	public UnitStat(UnitStatus status, SkillManager skillManager, HeroInfoData info)
	{
		SetupStatHero(status, skillManager, info);
	}

	public UnitStat(UnitStatus status, HeroInfoData info, bool applySkill = true, bool isMoba = false)
	{
		// A SkillManager is built only when skills are wanted and hero info exists. Otherwise null
		// is passed, and the passive and crest steps then return early.
		SkillSystem.SkillManager skillManager = applySkill == false || info == null ? null : new SkillSystem.SkillManager(null, info, 0, isMoba: isMoba);
		SetupStatHero(status, skillManager, info);
	}

	/// <summary>
	/// 몬스터 레벨 계산용 - 실제로는 사용되지 않을 생성자
	/// </summary>
	/// <param name="name">몬스터 이름</param>
	/// <param name="level">몬스터 레벨</param>
	public UnitStat(eUnitName name, int level)
	{		
		// Always builds stats at star 1 with ePromotion.Lower; only the level varies.
		SetupStatMonster(name, level, 1, ePromotion.Lower);
	}

	//< 영웅 정보로 스테이터스 초기화
	public void InitStatHero(HeroInfoData info, bool applySkill = true, bool isMoba = false)
	{
		// Dereferences info, so it must not be null here. The unit name comes from the hero's
		// hero_seq.
		InitStatHero((eUnitName)info._heroInfo.hero_seq, info, applySkill, isMoba);
	}

	public void InitStatHero(eUnitName unitName, HeroInfoData info, bool applySkill = true, bool isMoba = false)
	{
		SubMemberHeroInfo heroInfo = info._heroInfo;
		// Level, star and promotion all come from the server hero record, and hero_grade is cast
		// directly to ePromotion.
		InitStatHero(unitName, heroInfo.hero_level, heroInfo.hero_star, (ePromotion)heroInfo.hero_grade, info, applySkill, isMoba);
	}

	public void InitStatHero(eUnitName unitName, int level, int starGrade, ePromotion promotion, HeroInfoData info, bool applySkill = true, bool isMoba = false)
	{
		UnitStatus status = new UnitStatus(unitName, level, starGrade, promotion, info);
		// Same rule as the UnitStatus constructor: no SkillManager when applySkill is false or
		// info is null.
		SkillSystem.SkillManager skillManager = applySkill == false || info == null ? null : new SkillSystem.SkillManager(null, info, 0, isMoba: isMoba);
		SetupStatHero(status, skillManager, info);
	}

	//< 유닛 정보 및 슬롯 초기화
	void Init(eUnitName name, int starGrade, ePromotion promotion, int level, SkillManager skillManager)
	{
		_Name = name;
		_StarGrade = starGrade;
		_Promotion = promotion;
		_SkillManager = skillManager;
		// Reallocates every slot object, discarding earlier values, including anything added to
		// the buff slot.
		InitStats();
	}

	public void InitStats()
	{
		_MainStatDataArray = new UnitMainStatData[(int)EnumMainStatSlot.size];
		for (int i = 0; i < _MainStatDataArray.Length; ++i)
			_MainStatDataArray[i] = new UnitMainStatData();

		_StatDataArray = new UnitStatData[(int)EnumStatSlot.Size];
		for (int i = 0; i < _StatDataArray.Length; ++i)
			_StatDataArray[i] = new UnitStatData();
	}

	//< 몬스터 스테이터스 설정
	public void SetupStatMonster(eUnitName name, int level, int star, ePromotion promotion)
	{
		// Monsters get no SkillManager, so no passive contribution can apply to them.
		Init(name, star, promotion, level, null);

		DataForm.BaseStats baseStats = GetTableBaseStat(name);
		float[] baseData = baseStats._BaseStats._Data;
		// Starts the base slot as a full copy of the table's base stat array.
		SetStatValueData(EnumStatSlot.base_slot, baseData);

		int baseHp = baseStats._MonsterState.Monster_Hp;
		// MaxHp is set absolutely from the monster table. For example, Monster_Hp 1000 with
		// MaxHp_Up 50 at level 5 gives 1000 + 50 × 4 = 1200.
		int upHp = (int)CalcStatUpValue(baseStats._MonsterState.MaxHp_Up, level);
		SetStatValue(EnumStatSlot.base_slot, eProperty.MaxHp, baseHp + upHp);

		float[] levelUpStats = baseStats._MonsterState._LevelUpBaseStats;
		// Then adds per-level growth for every property on top. MaxHp therefore also receives its
		// entry from _LevelUpBaseStats after the absolute set above.
		for (int i = 0; i < (int)eProperty.Size; ++i)
		{
			float upValue = CalcStatUpValue(levelUpStats[i], level);
			AddStatValue(EnumStatSlot.base_slot, (eProperty)i, upValue);
		}

		// These are set, not added, so they overwrite whatever the table copy or the growth loop
		// left for jump and attack delay.
		SetStatValue(EnumStatSlot.base_slot, eProperty.JumpHeight, ConstValues.Game.Physics._jumpHeight);
		SetStatValue(EnumStatSlot.base_slot, eProperty.JumpMass, ConstValues.Game.Physics._jumpMass);
		SetStatValue(EnumStatSlot.base_slot, eProperty.AtkDelay_Min, baseStats.AtkDelay_Min);
		SetStatValue(EnumStatSlot.base_slot, eProperty.AtkDelay_Max, baseStats.AtkDelay_Max);

		// The cheat overrides only the base-slot MaxHp and MaxMp. Other slots still add to them in
		// the totals.
		if (CheatManager.IsActive(eCheatType.Monster_InfinityHpMp))
		{
			this.SetStatValue(EnumStatSlot.base_slot, eProperty.MaxHp, ConstValues.Game.Normal._cheatMaxHP);
			this.SetStatValue(EnumStatSlot.base_slot, eProperty.MaxMp, ConstValues.Game.Normal._cheatMaxMP);
		}
	}

	//< 레벨당 상승 수치 (1레벨은 상승 없음)
	float CalcStatUpValue(float upValue, int level)
	{
		// Level 1 and below give no growth. For example, upValue 5 at level 10 gives 5 × 9 = 45,
		// and at level 0 the Max clamps the result to 0.
		return upValue * Mathf.Max(0, level - 1);
	}

	//< 유닛 상태 정보로 영웅 스테이터스 설정
	public void SetupStatHero(UnitStatus status, SkillManager skillManager, HeroInfoData heroInfo)
	{
		// Forces the normal, non-team-match formulas for every setup that goes through this entry
		// point.
		SetUseTeamMatchStatsFlag(false);
		_HeroInfoData = heroInfo;
		// Init must run before the level-based setup, because that setup reads _Name,
		// _HeroInfoData and _SkillManager from the fields.
		Init(status._unitName, status._starIndex, status._promotion, status._level, skillManager);
		// Attack and defence levels are passed as 0, so the team-match ability rows used are the
		// level-0 rows.
		SetupStatHero(status._level, 0, 0, status._starIndex, status._promotion);
	}


	// 파워시스템 변경에 따른 캐릭터 스테이터스 정보 생성 함수, 직접 수치 계산에 사용되는 특화능력치 및 합산 수치를 공용으로 사용
	//_--------------------------------------------------------------
	/// <summary>
	/// 파워시스템 변경에 따른 캐릭터 스테이터스 정보 생성 함수
	/// 직접 수치 계산에 사용되는 특화능력치 및 합산 수치를 공용으로 사용
	/// 기존에는 내 캐릭터에 대한 스테이터스를 계산하는데 사용됬으나 
	/// 현재는 PowerSystem의 CalcCharPower에서 계수 계산에 사용됨
	/// </summary>
	/// <param name="unitLevel">유닛 레벨</param>
	/// <param name="atkLevel">공격력 레벨(팀매치 젬 타입의 공격수치 및 레벨)</param>
	/// <param name="defLevel">방어력 레벨(팀매치 젬 타입의 방어수치 및 레벨)</param>
	/// <param name="starIndex">모래 레벨</param>
	/// <param name="promotion">승급 레벨</param>
	//_--------------------------------------------------------------
	public void SetupStatHero(int unitLevel, int atkLevel, int defLevel, int starIndex, ePromotion promotion)
	{
		eUnitName name = _Name;
		HeroInfoData heroInfo = _HeroInfoData;
		SkillManager skillManager = _SkillManager;

		// Order matters here. The base slot must be complete before the jewel, passive and crest
		// steps read it, and gear must be cleared and set before awakening adds into the gear
		// slot.
		SetupStatHeroBase(name, starIndex, promotion, unitLevel);
		SetupStatHeroGear(name, (heroInfo != null ? heroInfo._heroEquipList : null));
		SetupStatHeroJewel(name, (heroInfo != null ? heroInfo._heroJewelList : null));
		SetupStatHeroGearAwken(name, (heroInfo != null ? heroInfo._heroEquipList : null));
		SetupStatHeroPassive(skillManager);
		SetupStatHeroPassiveCrest(skillManager, (heroInfo != null ? heroInfo._crestList : null));
		SetupStatCrestTransStat(skillManager, (heroInfo != null ? heroInfo._crestList : null));

		// Added to the base slot after the passive steps, so passives computed earlier do not see
		// these additions.
		SetupStatHeroMoba(DataForm.PvpTeamMatchAbilityup.AbilityType.Attack, atkLevel);
		SetupStatHeroMoba(DataForm.PvpTeamMatchAbilityup.AbilityType.Defence, defLevel);

		// Runs last, so the cheat values replace the base-slot HP and MP after every other step.
		if (CheatManager.IsActive(eCheatType.Hero_InfinityHpMp))
		{
			this.SetStatValue(EnumStatSlot.base_slot, eProperty.MaxHp, ConstValues.Game.Normal._cheatMaxHP);
			this.SetStatValue(EnumStatSlot.base_slot, eProperty.MaxMp, ConstValues.Game.Normal._cheatMaxMP);
		}
	}

	private void SetupStatHeroMoba(DataForm.PvpTeamMatchAbilityup.AbilityType type, int level)
	{
		// Looks up one table row by level and ability type. A missing row is not handled here.
		DataForm.PvpTeamMatchAbilityup data = GameData.GetTable<DataTable.PvpTeamMatchAbilityup>().GetData(level, type);
		DataForm.UnitStat stats = data._stats;

		for (int i = 0; i < stats._Data.Length; i++)
		{
			float value = stats._Data[i];

			// Zero entries are skipped; adding them would not change the slot anyway.
			if (value == 0)
				continue;

			AddStatValue(EnumStatSlot.base_slot, (eProperty)i, value);
		}
	}
	//--------------------------------------------------------------------
	#region 각 유닛별 스테이터스(능력치) 설정 함수
	//--------------------------------------------------------------------
	//< -------- 기본 능력치 설정
	//--------------------------------------------------------------------
	/// <summary>
	/// 유닛 기본 능력치 설정
	///  - !주능력치에 따른 8개 능력치는 StatAPI 에서 처리해야됨! -
	/// </summary>
	void SetupStatHeroBase(eUnitName name, int starIndex, ePromotion promotion, int level)
	{
		// Only the base slot is cleared. The base main-stat slot is overwritten later only on the
		// normal branch.
		ClearStatData(EnumStatSlot.base_slot);

		// Reads the static flag. When it is true, the main-stat slots and the stat formulas are
		// not applied at all.
		if (GetUseTeamMatchStatsFlag())
		{
			SetStatMobaHeroBase(name, starIndex, level);
		}
		else
		{
			SetStatNormalHeroBase(name, starIndex, promotion, level);
		}
		
		// The attack delays are set before the promotion multiplier, so they get scaled along with
		// the rest of the base slot.
		SetBaseMinMaxAtkDelay(name);
		// Promotion scales everything in the base slot so far, including formula results and the
		// team-match table values.
		SetHeroPromotionStat(promotion);
		// Jump values are added after the promotion step, so the promotion multiplier never scales
		// them.
		AddStatValue(EnumStatSlot.base_slot, eProperty.JumpHeight, ConstValues.Game.Physics._jumpHeight);
		AddStatValue(EnumStatSlot.base_slot, eProperty.JumpMass, ConstValues.Game.Physics._jumpMass);
	}

	private void SetHeroPromotionStat(ePromotion promotion)
	{
		GradePromotion gradePromotion = GetTableHeroGradePromotion(promotion);
		UnitStatData baseStatusData = GetStatData(EnumStatSlot.base_slot);

		//[2019/9/27] - 기존에 Double형이지만 Float로 처리 했으며 Table 역시 변경됨(차후 수치 처리 시 성격에 따라서 다른 형식으로 지정 예정)
		float[] arr = new float[(int)eProperty.Size];
		// Multiplies each base property by the promotion table's factor at the same index. For
		// example, base 100 with factor 1.2 gives 120.
		for (int i = 0; i < baseStatusData._Data.Length; i++)
		{
			arr[i] = baseStatusData._Data[i] * gradePromotion.baseStatus._Data[i];

			// A zero product falls back to the unscaled base, so a factor of 0 means no change:
			// base 100 with factor 0 stays 100.
			if (arr[i] == 0)
				arr[i] = baseStatusData._Data[i];
		}

		SetStatValueData(EnumStatSlot.base_slot, arr);
	}



	//< 5성 , 50lv 클라이언트 대전 스텟 설정
	private void SetStatMobaHeroBase(eUnitName name, int starIndex, int level)
	{
		DataTable.HeroTeammatchStats mobaHeroStats = GameData.GetTable<DataTable.HeroTeammatchStats>();
		// Team-match stats come from their own table, keyed by name and level; the star index does
		// not take part here.
		DataForm.UnitStat mobaStats = mobaHeroStats.GetStat(name, level);

		for(int i = 0; i < mobaStats._Data.Length; ++i)
			AddStatValue(EnumStatSlot.base_slot, (eProperty)i, mobaStats._Data[i]);

		//MobaHeroCommon 테이블 데이터 추가
		DataForm.BaseStats heroCommon = GetTableBaseStat(name);
		// Move and attack speed are then overwritten with the regular base-stat table values,
		// replacing whatever the team-match table added.
		SetStatValue(EnumStatSlot.base_slot, eProperty.MoveSpeed, heroCommon._BaseStats._Data[(int)eProperty.MoveSpeed]);
		SetStatValue(EnumStatSlot.base_slot, eProperty.AtkSpeed, heroCommon._BaseStats._Data[(int)eProperty.AtkSpeed]);

		return;
			
	}
	void SetStatNormalHeroBase(eUnitName name, int starIndex, ePromotion promotion, int level)
	{
		
		DataForm.BaseStats BaseStats = GetTableBaseStat(name);

		// Overwrites the base slot with a full copy of the table's base stats before the formulas
		// add to it.
		SetStatValueData(EnumStatSlot.base_slot, BaseStats._BaseStats._Data);
	

		// Main stats are growth × level. For example, growth 4.5 at level 10 gives 45 in the base
		// main-stat slot.
		float[] mainStatBase = CalcMainStatBase(name, starIndex, promotion, level);

		SetMainStatValueData(EnumMainStatSlot.base_slot, mainStatBase);

		// Must come after the main-stat slot is set, because the formulas read the main-stat
		// totals.
		SetStatFormula(name, level);
	}

	void SetBaseMinMaxAtkDelay(eUnitName name)
	{
		//< 공격 선딜 후딜
		DataForm.BaseStats BaseStats = GetTableBaseStat(name);
		// Set rather than added, so these replace any delay values from the table copy or the
		// team-match stats.
		SetStatValue(EnumStatSlot.base_slot, eProperty.AtkDelay_Min, BaseStats.AtkDelay_Min);
		SetStatValue(EnumStatSlot.base_slot, eProperty.AtkDelay_Max, BaseStats.AtkDelay_Max);
	}
	//-------------------------------------------------------------------
	// 스텟 계산식

	void SetStatFormula(eUnitName name, int level)
	{
		// Each formula row converts one main stat into one property, and several rows may target
		// the same property, in which case their results add up.
		List<DataForm.HeroStatsFormula> list = GetTableHeroStatsFormulaDic(name);


		float calcValue = 0;

		for (int i = 0; i < list.Count; i++)
		{

			DataForm.HeroStatsFormula heroFormula = list[i];
			float multi = heroFormula.Multi;
			float divide = heroFormula.Devide;
			float plus = heroFormula.Plus;
			float percent = heroFormula.Percent;
			eMainStat statsIdx = heroFormula.MainStat_Idx;
			
			float totalMainStat = GetTotalMainStatValue(statsIdx);

			// MaxMp rows are also scaled by level. For example, multi 2 at level 3 becomes 6.
			if (heroFormula.Stats_Idx == eProperty.MaxMp)
				multi *= level;


			// A zero divisor is treated as 1 to avoid dividing by zero.
			divide = (divide != 0f) ? divide : 1f;
			// Example: main stat 50, multi 2, divide 1, plus 10 and percent 1 give (50 × 2 / 1 +
			// 10) × 1 = 110. The result is added to the base slot, not set.
			calcValue = (totalMainStat * multi / divide + plus) * percent;
			AddStatValue(EnumStatSlot.base_slot, heroFormula.Stats_Idx, calcValue);
		}
	}

	#endregion

	//--------------------------------------------------------------------
	#region 스테이터스 별 설정 함수
	void SetupStatHeroPassive(SkillManager skillManager)
	{
		// Cleared even when there is no SkillManager, so a hero without skills ends up with an
		// empty passive slot.
		ClearStatData(EnumStatSlot.passive_slot);

		if(skillManager == null)
			return;

		// Each property's passive bonus is computed from its base-slot value only, so gear and
		// jewel values never feed into passives.
		for (int i = 0; i < (int)eProperty.Size; ++i)
		{
			float baseValue = GetStatValue(EnumStatSlot.base_slot, (eProperty)i);
			float skillValue = skillManager.CalcPropertyByPassive((eProperty)i, baseValue);
			AddStatValue(EnumStatSlot.passive_slot, (eProperty)i, skillValue);
		}
	}

	//< 2019/9/30 파워 시스템 변경 중 리더 패시브 계산 부분에서 
	// 미리 보정치 계산이 아닌 리더 패시브 초기화 시점에 계산하도록 변경하기 위해 코드가 변경됨
	public void SetupStatHeroLeaderPassive(SkillManager skillManager)
	{
		if (skillManager == null)
			return;

		// Does not clear the passive slot; it adds on top. A later SetupStatHero call clears the
		// passive slot and drops these values, so this must be called again afterwards.
		for (int i = 0; i < (int)eProperty.Size; ++i)
		{
			float baseValue = GetStatValue(EnumStatSlot.base_slot, (eProperty)i);
			float skillValue = skillManager.CalcPropertyByLeaderPassive((eProperty)i, baseValue);
			AddStatValue(EnumStatSlot.passive_slot, (eProperty)i, skillValue);
		}
	}

	/// <summary> 크레스트 - 패시브 setup </summary>
	void SetupStatHeroPassiveCrest(SkillManager skillManager, List<int> crestIndexList)
	{
		// Skips when there is no SkillManager or no crests.
		if (skillManager == null || crestIndexList == null || crestIndexList.Count == 0)
			return;

		// The SkillManager receives the live base-slot array and returns one value per property,
		// which is added into the passive slot after the regular passives.
		float[] stats = skillManager.GetStatHeroPassiveCrest(crestIndexList, GetStatData(EnumStatSlot.base_slot)._Data);

		for (int i = 0; i < (int)eProperty.Size; ++i)
			AddStatValue(EnumStatSlot.passive_slot, (eProperty)i, stats[i]);
	}

	/// <summary> 크레스트 - 수치 변환 setup </summary>
	void SetupStatCrestTransStat(SkillManager skillManager, List<int> crestIndexList)
	{
		if (skillManager == null || crestIndexList == null || crestIndexList.Count == 0)
			return;

		// Keeps only crest passives that have at least one effect of type trans_stat_idx.
		List<DataForm.PassiveSkill> crestPassiveList = skillManager.GetCrestPassiveList(crestIndexList, (checkPassive) =>
		{
			return checkPassive._EffectiveList.Count(o => o.P_Skill_Type_Idx == eActionType.trans_stat_idx) > 0;
		});

		if (crestPassiveList.Count == 0)
			return;

		UnitStatData baseStat = GetStatData(EnumStatSlot.base_slot);

		// Only passives with the always run term are evaluated, again against the current
		// base-slot values; non-zero results are added to the passive slot.
		float[] stats = skillManager.GetCrestTransStatPassiveStat(crestPassiveList, DataForm.ePassiveSkillRunTerm.always, baseStat._Data);

		for (int i = 0; i < (int)eProperty.Size; ++i)
		{
			float value = stats[i];
			if(value != 0)
				AddStatValue(EnumStatSlot.passive_slot, (eProperty)i, stats[i]);
		}
	}

	void SetupStatHeroGear(eUnitName name, List<SubHeroEquipment> equipList)
	{
		// Cleared first, so heroes without an equipment list get an empty gear slot.
		ClearStatData(EnumStatSlot.gear_slot);

		if (equipList == null)
			return;

		// Overwrites the gear slot with the summed item stats; awakening stats are added into the
		// same slot afterwards.
		SetStatValueData(EnumStatSlot.gear_slot, CalcGearStat(name, equipList));
	}

	void SetupStatHeroJewel(eUnitName name, List<HeroEquipJewelList> jewelList)
	{
		ClearStatData(EnumStatSlot.jewel_slot);

		if (jewelList == null)
			return;

		// Jewel values depend on the base slot, so this call must come after SetupStatHeroBase.
		SetStatValueData(EnumStatSlot.jewel_slot, CalcJewelStat(name, jewelList));
	}

	void SetupStatHeroGearAwken(eUnitName name, List<SubHeroEquipment> equipList)
	{
		// Does not clear the gear slot; it relies on SetupStatHeroGear having just reset it, and
		// adds each piece's awakening stats on top.
		if (equipList == null)
			return;

		DataForm.BaseStats heroCommon = GetTableBaseStat(name);
		DataTable.Equip_Awaken_Table awakenTableManager = GameData.GetTable<DataTable.Equip_Awaken_Table>();
		for (int i = 0; i < equipList.Count; ++i)
		{
			float[] stats = GetGearAwakenStat(awakenTableManager, heroCommon.Role_Idx, heroCommon.SubType_Idx, heroCommon.Element, equipList[i]);
			for (int s = 0; s < (int)eProperty.Size; ++s)
			{
				if (stats[s] == 0)
					continue;

				AddStatValue(EnumStatSlot.gear_slot, (eProperty)s, stats[s]);
			}
		}
	}
	#endregion
	#region 스테이터스 계산 수식

	//< 현재 레벨의 1차 성장 스텟 계산
	public float[] CalcMainStatBase(eUnitName name, int starIndex, ePromotion promotion, int level)
	{
		// Level multiplies growth directly, with no level-1 offset unlike CalcStatUpValue. For
		// example, growth 3 at level 10 gives 30.
		float[] grow = CalcMainStatGrow(name, starIndex);

		int calcLevel = level;
		float[] ret = new float[(int)eMainStat.Size];

		for (int i = 0; i < (int)eMainStat.Size; ++i)
		{
			ret[i] = grow[i] * calcLevel;
		}

		return ret;
	}

	//< 모든 아이템 스텟의 총합 계산
	public float[] CalcGearStat(eUnitName name, List<SubHeroEquipment> equipList)
	{
		// Returns an all-zero array for a null list.
		float[] ret = new float[(int)eProperty.Size];
		if (equipList == null)
			return ret;

		float[] temp = new float[(int)eProperty.Size];

		foreach (SubHeroEquipment gear in equipList)
		{
			temp = BLUtils.CalcItemStatsToLevel(gear.item_index, gear.reinforce_level);
			// Only the first Gear_Size properties of each item are summed; the rest stay 0 in the
			// result.
			for (int i = 0; i < (int)eProperty.Gear_Size; ++i)
				ret[i] += temp[i];
		}

		return ret;
	}

	//< 보석 옵션 계산
	public float[] CalcJewelStat(eUnitName name, List<HeroEquipJewelList> jewelList)
	{
		float[] ret = new float[(int)eProperty.Size];

		if (jewelList == null || jewelList == null)
			return ret;

		// Percentage-style jewel values are computed against the base slot as it stands when this
		// runs.
		UnitStatData baseStat = GetStatData(EnumStatSlot.base_slot);

		DataTable.Jewel_Base_Table jewelBaseTableManager = GameData.GetTable<DataTable.Jewel_Base_Table>();
		DataTable.ActionType actionTable = GameData.GetTable<DataTable.ActionType>();

		foreach (HeroEquipJewelList jewel in jewelList)
        {
            // Jewel index 0 marks an empty socket and contributes nothing.
            if (jewel.jewel_idx == 0)
                continue;

            DataForm.Jewel_Base_Table heroJewelBase = jewelBaseTableManager.GetData(jewel.jewel_idx);
			List<eProperty> statList = actionTable.GetEffectiveProperty((eActionType)heroJewelBase._table.Jewel_Action_Type_Idx);
			float jewelTableValue = heroJewelBase._table.Jewel_Val;
			eMathType calcType = eMathType.non;

			int statIndex = 0;
			for (int sIndex = 0; sIndex < statList.Count; ++sIndex)
			{
				statIndex = (int)statList[sIndex];
				calcType = (eMathType)heroJewelBase._table.Jewel_Val_Calculating_Type_Idx;
				// Each property affected by the jewel's action type receives
				// StatMath.CalcMathTypeValue of its base value and the table value, chosen by the
				// jewel's calculating type. Several jewels on the same property add up.
				ret[statIndex] +=  StatMath.CalcMathTypeValue(calcType, baseStat._Data[statIndex], jewelTableValue);
			}
		}

		return ret;
	}

	//< 무기 각성에 따른 추가 옵션 계산
	public float[] GetGearAwakenStat(DataTable.Equip_Awaken_Table tableManager, eUnitRole role, eSubType subType, eUnitElement element, SubHeroEquipment gear)
	{
		// 무기 장착이 되어있지 않는 경우 무시
		if (gear.item_parts_index == 0)
			return new float[(int)eProperty.Size];

		// Found by the hero's role, subtype and element plus the part index and smelt step.
		DataForm.EquipAwaken awakenData = tableManager.FindData((int)role, (int)subType, gear.item_parts_index, gear.smelt_step, (int)element);

        // Returns the table's own array rather than a copy; callers here only read it.
        return awakenData._baseStat._Data;
    }

	//< 해당 캐릭터 1강 당 상승하는 1차 성장 스텟 계산
	public float[] CalcMainStatGrow(eUnitName name, int starIndex)
	{
		float[] ret = new float[(int)eMainStat.Size];
		for (int i = 0; i < (int)eMainStat.Size; ++i)
		{
			// Per-star growth: table growth times the star grade factor. For example, growth 3
			// with factor 1.5 gives 4.5. The star row depends on the static team-match flag.
			float growStatValue = GetTableBaseStat(name)._GrowMainStat[i];
			float starGradeValue = GetTableHeroStarGradeBase(starIndex, GetUseTeamMatchStatsFlag()).GetData((eMainStat)i);

            ret[i] = growStatValue * starGradeValue;
		}
		return ret;
	}
	#endregion

	//--------------------------------------------------------------------

	public void IncreaseAttackPoint()
	{
		// Monsters and skill-less heroes get no boss attack bonus.
		if (_SkillManager == null)
			return;

		//< 계산 한 Atk 수치도 가산 대상

		float totalStatPAtk = GetTotalStatValue(eProperty.P_Atk);
		// The bonus is computed from the current totals and added to the base slot, so each
		// further call computes again from the already raised total and stacks.
		float Patk = _SkillManager.CalcAtkUpVsBoss(totalStatPAtk);
		AddStatValue(EnumStatSlot.base_slot, eProperty.P_Atk, Patk);

		float totalStatMAtk = GetTotalStatValue(eProperty.M_Atk);
		float Matk = _SkillManager.CalcAtkUpVsBoss(totalStatMAtk);
		AddStatValue(EnumStatSlot.base_slot, eProperty.M_Atk, Matk);
    }



	//algorithm
	public void AddBuffProperty(string handlerKey,  eProperty property,float value)
	{
		// Applies the amount to the buff slot right away, then records it under the key.
		// Dictionary.Add throws if the key is already present.
		AddToAdditivePropertyForBuff(property, value);
		_buffProperties.Add(handlerKey,new Dictionary<eProperty, float>() {{ property, value }});
	}
	public void RemoveBuffProperty(string handlerKey)
	{
		Dictionary<eProperty, float> buffProperty;
		// An unknown key is ignored.
		if (false == _buffProperties.TryGetValue(handlerKey, out buffProperty))
			return;
		
		buffProperty.ToList().ForEach(obj =>
		{
			// Subtracts exactly what was added, so adding and then removing a buff leaves the buff
			// slot as it was.
			float reverseValue = -1 * obj.Value;
			AddToAdditivePropertyForBuff(obj.Key, reverseValue);
		});
		_buffProperties.Remove(handlerKey);
	}

	private void AddToAdditivePropertyForBuff(eProperty property, float value)
	{
		UnitStatData buffStat = GetStatData(EnumStatSlot.buff_slot);
		// Returns silently when no buff slot data exists.
		if (buffStat == null)
			return;
		buffStat._Data[(int) property] += value;
	}


	//-------------------------------------------------------------------
	//<파워 계산
	public int CalcWarPoint()
	{
		//[2019/7/4] - 모든 파워 계산은 스텟 재설정 완료 후 사용해도 무방함(재설정 전 사용 시 완전치 못한 데이터 사용)
		if (_HeroInfoData == null || _HeroInfoData._heroEquipList == null)
			return 0;

		// Sums nine independent table-driven power terms. None of them read the stat slots, so
		// this works right after construction.
		float totalPowerPoint = 0;

		SubMemberHeroInfo heroInfo = _HeroInfoData._heroInfo;
		eUnitName heroSeq = (eUnitName)heroInfo.hero_seq;

		// Promotion power is taken from the hero record's own grade, not from the promotion the
		// stats were built with.
		DataForm.GradePromotion gradeData = GameData.GetTable<DataTable.Promotion>().GetData((ePromotion)heroInfo.hero_grade);

		//< 모든 파워 계산시 단계별 누적합임을 유념할 것
		float heroBasePowerPoint	= CalcHeroBase(heroSeq, heroInfo.hero_star, heroInfo.hero_level, gradeData.Power_Value);
		float gearBasePowerPoint	= CalcGearBasePower(heroSeq, _HeroInfoData._heroEquipList);
		float gearPowerPoint		= CalcGearLevelToPower(heroSeq,		_HeroInfoData._heroEquipList);
		float heroBookBuffPoint		= CalcBookBuff(QueryData._HeroBookBuffInfo._HeroBookBuffList);
		float equipAwakenPointt		= CalcEquipAwken(heroSeq,			_HeroInfoData._heroEquipList);
		float heroJewelPoint		= CalcHeroJewel(_HeroInfoData._heroJewelList);
		float skillPoint			= CalcSkill(_HeroInfoData._heroSkillList);
		float heroWeaponSkinPoint	= CalcHeroWeaponSkin(_HeroInfoData._weaponSkinBuffList, heroInfo.hero_no, heroInfo.hero_seq);
		float guildBuffPoint		= CalcGuildBuff(QueryData._Guild._MemberGuildBuffList);


		// Example: 33 base + 20 gear + 12 reinforcement, with every other term 0, gives 65 before
		// the integer conversion.
		totalPowerPoint = heroBasePowerPoint + gearBasePowerPoint + gearPowerPoint + heroBookBuffPoint + equipAwakenPointt + heroJewelPoint + skillPoint + heroWeaponSkinPoint + guildBuffPoint;


		// The float sum goes through BLUtils.RountToIntUp to give the int result.
		return BLUtils.RountToIntUp(totalPowerPoint);
	}

	float CalcGuildBuff(List<MemberGuildBuff> list)
	{
		// No guild buffs gives 0.
		if (list == null || list.Count == 0)
			return 0;

		var table = GameData.GetTable<DataTable.Guild_Buff>();

		float sum = 0f;
		list.ForEach(o =>
		{
			var buff = table.GetData(o.buff_skill_idx, o.buff_level);

			// Each member buff adds the Power_Value of its skill and level row.
			sum += buff.Power_Value;

		});

		return sum;
	}


	float CalcHeroWeaponSkin(List<HeroWeaponSkinBuffList> list, long heroNo, int heroSeq)
	{
		if (list == null || list.Count == 0)
			return 0;

		// Weapon skin rows for this hero type; a null result gives 0.
		List<Model.Weapon_Skin_Buff> heroBuffTable = GameData.GetTable<DataTable.Weapon_Skin_Buff>().GetBuffList(heroSeq);
		float sum = 0f;

		if (heroBuffTable == null)
			return 0;

		list.ForEach(o =>
		{
			// Only buff entries belonging to this exact hero instance count.
			if (o.hero_no == heroNo)
			{
				// Matches on hero type and total weapon grade; entries with no matching row add
				// nothing.
				Model.Weapon_Skin_Buff data = heroBuffTable.Find(f => f.Hero_Idx == heroSeq && f.Total_Weapon_Grade == o.buff_grade);
				if (data != null)
					sum += data.Power_Value;
			}
		});

		return sum;
	}

	float CalcHeroJewel(List<HeroEquipJewelList> list)
	{
		if (list == null || list.Count == 0)
			return 0;

		var dataTable = GameData.GetTable<DataTable.Jewel_Base_Table>();
		float sum = 0f;
		list.ForEach(o =>
		{
			int jewel_idx = o.jewel_idx;

			// Zero or negative indexes are empty sockets and are skipped.
			if (jewel_idx <= 0)
				return;

			DataForm.Jewel_Base_Table heroJewelBase = dataTable.GetData(jewel_idx);
			if (heroJewelBase != null)
			{
				sum += heroJewelBase._table.Power_Value;
			}
			
		});

		return sum;
	}

	float CalcHeroBase(eUnitName seq, int starIndex, int heroLevel, float promotionPowerValue)
	{
		DataForm.StarGradeValue starGrade = GetTableHeroStarGradeBase(starIndex, GetUseTeamMatchStatsFlag());
		DataForm.BaseStats baseStat = GetTableBaseStat(seq);

		// Example: level-up value 2, level 10, star rate 1.5 and promotion value 1.1 give 2 × 10 ×
		// 1.5 × 1.1 = 33.
		float power = baseStat.Power_LevelUp_Value  * heroLevel * starGrade._Power_Rate_Value * promotionPowerValue;

		return power;
	}

	static DataForm.StarGradeValue GetTableHeroStarGradeBase(int starIndex, bool isMoba)
	{
		// The isMoba argument picks the team-match row set when true.
		return GameData.GetTable<DataTable.StarGrade>().GetData(starIndex, isMoba);
	}

	float CalcGearBasePower(eUnitName name, List<SubHeroEquipment> gearList)
	{
		float sum = 0f;
		DataTable.ItemAccGearBase itemAccGearBase_Table = GameData.GetTable<DataTable.ItemAccGearBase>();

		// Callers must pass a non-null list; CalcWarPoint guarantees this before calling.
		gearList.ForEach(gear =>
		{
			if (CheckEnableItem(gear))
			{
				DataForm.ItemGear data = itemAccGearBase_Table.GetData(gear.item_index);
				sum += data.Power_Value;
			}
		});

		return sum;
	}

	//[2020/7/6] - 아이템 무기 강화 파워 계산 수식 변경
	//	(캐릭터 무기별 기본강화 공식) x (상승치) x (중량화)
	//	중량은....캐릭터별로 다르다. 

	float CalcGearLevelToPower(eUnitName name, List<SubHeroEquipment> gearList)
	{
		float sum = 0f;
		DataTable.ItemAccGearLevelUpStats itemAccGearLevelUpStats_Table = GameData.GetTable<DataTable.ItemAccGearLevelUpStats>();

		gearList.ForEach(gear =>
		{
			if (CheckEnableItem(gear))
			{
				Model.Item_Gear_LevelUp_Stats data = itemAccGearLevelUpStats_Table.GetData(gear.item_index);
				// Reinforce levels 0 and 1 both count as 0 steps. For example, level 5 counts 4
				// steps of Power_LevelUp_Value.
				int reinforce_level = ((gear.reinforce_level != 0)? gear.reinforce_level - 1 : 0);
				sum += data.Power_LevelUp_Value * reinforce_level;
			}
		});

		return sum;
	}
	bool CheckEnableItem(SubHeroEquipment item)
	{
		// Null entries and item indexes of 0 or below count as empty slots.
		return (item != null && item.item_index > 0);
	}



	float CalcBookBuff(List<int> bookInfoes)
	{
		Dictionary<int, Model.HeroBookBuff> buffDic = GameData.GetTable<DataTable.HeroBookBuff>().GetDic();
		DataTable.PassiveSkill passiveTable = GameData.GetTable<DataTable.PassiveSkill>();

		Model.HeroBookBuff data = null;
		float sum = 0f;

		// TryGetValue resets data to null on a miss, so unknown book buff ids add nothing.
		bookInfoes.ForEach(o =>
		{
			buffDic.TryGetValue(o, out data);
			if (data != null)
			{
                DataForm.PassiveSkill passiveTableData = passiveTable.GetData(data.Skill_Idx);
                sum += passiveTableData.Power_Value;
            }
		});

		return sum;
	}

	float CalcEquipAwken(eUnitName name, List<SubHeroEquipment> gearList)
	{
		if (gearList == null)
			return 0;

		DataTable.Equip_Awaken_Table equipAwakenTable = GameData.GetTable<DataTable.Equip_Awaken_Table>();
		DataForm.BaseStats baseStats = GetTableBaseStat(name);
		float calcPower = 0f;

		for (int i = 0; i < gearList.Count; ++i)
		{
			// 무기 장착이 되어있지 않는 경우 무시
			if (gearList[i].item_parts_index == 0)
				continue;

			// Uses the same table lookup as GetGearAwakenStat, but takes the row's power value
			// instead of its stats.
			DataForm.EquipAwaken data = equipAwakenTable.FindData((int)baseStats.Role_Idx, (int)baseStats.SubType_Idx, gearList[i].item_parts_index, gearList[i].smelt_step, (int)baseStats.Element);
			calcPower += data._table.Power_Value;
		}

		return calcPower;
	}

	//스킬 파워
	float CalcSkill(List<HeroSkill> skillList)
	{
		// Active and passive skills earn different points per level, both read from the balance
		// table.
		float activeSkillPoint = GameData.GetBalanceTableValueByFloat(DataForm.Balance.Active_Skill_FightingPower_Point);
		float passiveSkillPoint = GameData.GetBalanceTableValueByFloat(DataForm.Balance.Passive_Skill_FightingPower_Point);

		float sum = 0f;
		float applyPoint = 0;
		// Only slots from the lowest up to SKILL_SLOT_COUNT - 1 count; any higher slot is ignored.
		int checkSkillSlot = HeroSkill.SKILL_SLOT_COUNT - 1;
		skillList.ForEach(o =>
		{
			// Example: an active skill at level 3 with 10 points per level adds 30.
			if (o.skill_slot <= checkSkillSlot)
			{
				applyPoint = HeroInfoData.IsActiveSkill(o) ? activeSkillPoint : passiveSkillPoint;
				sum += o.skill_level * applyPoint;
			}
		});

		return sum;
	}
}
