/*
 * Loads the hero star-grade table and answers questions about a hero's star and step progression.
 * Rows are indexed twice: by their own Idx for direct lookup, and grouped by Tier_Idx into lists
 * that keep load order. Lookups by hero go through the Stats table to get the hero's tier and then
 * search that tier's list. Progression is ordered by Star first and Step second, and the
 * next-grade, final-grade and open-passive queries all compare rows that way.
 */
using System.Collections.Generic;
using System.Linq;
using Hero = Model.Hero_StarGrade_Base;
using DataForm;

namespace DataTable
{
	public class StarGrade : IDataTable
	{
		/// <summary>
		/// Row lookup keyed by Idx; Dictionary.Add makes a repeated Idx throw during loading.
		/// </summary>
		Dictionary<int, Hero> _data = new Dictionary<int, Hero>();
		/// <summary>
		/// Rows grouped by Tier_Idx, each list in table order, so every Find over a list returns
		/// the earliest matching row.
		/// </summary>
		Dictionary<int, List<Hero>> _dataDicOfTier = new Dictionary<int, List<Hero>>();

		public void Reset()
		{
			_data.Clear();
			_dataDicOfTier.Clear();
			Set();
		}

		public void Set()
		{
			// Set is a no-op once rows exist, so Reset must clear _data first; Reset also clears
			// _dataDicOfTier so the tier lists are rebuilt from the fresh rows.
			if (_data.Count > 0) return;

			var loader = new ZeroFormatterLoader<Hero, Model.Hero_StarGrade_BaseList>();
			var dataList = loader.Deserialize(eTableDataName.Hero_StarGrade_Base.ToString());
			SetupDictionary(dataList);
		}

		/// <summary>
		/// Fills both indexes in two passes over the same list. The second pass creates a tier's
		/// list on its first row and appends later rows to it.
		/// </summary>
		private void SetupDictionary(List<Hero> dataList)
		{
			for (var index = 0; index < dataList.Count; index++)
			{
				_data.Add(dataList[index].Idx, dataList[index]);
			}

			List<Hero> list = null;

			for (var index = 0; index < dataList.Count; index++)
			{
				if (_dataDicOfTier.TryGetValue(dataList[index].Tier_Idx, out list) == false)
				{
					list = new List<Hero>();
					list.Add(dataList[index]);
					_dataDicOfTier.Add(dataList[index].Tier_Idx, list);
				}
				else
				{
					list.Add(dataList[index]);
				}
			}
		}

		/// <summary>
		/// An unknown starIndex returns a fresh StarGradeValue with its fields at their defaults.
		/// When isMoba is true, only the power rate is copied and the four main stats keep their
		/// defaults.
		/// </summary>
		public StarGradeValue GetData(int starIndex, bool isMoba)
		{
			Hero data = null;

			StarGradeValue result = new StarGradeValue();

			if (_data.TryGetValue(starIndex, out data) == false)
				return result;

			if (isMoba == false)
			{
				result._Con = data.Nor_Con;
				result._Dex = data.Nor_Dex;
				result._Int = data.Nor_Int;
				result._Str = data.Nor_Str;
			}

			result._Power_Rate_Value = data.Power_Rate_Value;

			return result;
		}

		/// <summary>
		/// Returns null when starIdx is not a row Idx.
		/// </summary>
		public Hero GetData(int starIdx)
		{
			Hero data = null;
			_data.TryGetValue(starIdx, out data);
			return data;
		}

		// 해당 영웅의 최하 등급별 스텝을 구하는 함수.
		public int GetHeroFirstStarIdx(eUnitName unitName)
		{
			// The hero's Tier from the Stats table is cast to int and used as the Tier_Idx key, so
			// both tables must use the same numbering. If that tier has no rows, the method
			// returns 0.
			var list = GetDataByTierIdx(GetHeroTier((int)unitName));

			if (list != null)
				return list.Find(obj => obj.Step == 0).Idx;

			return 0;
		}

		// 해당 영웅의 최하 등급을 구하는 함수.
		public int GetHeroFirstStarCount(eUnitName unitName)
		{
			// Same lookup as GetHeroFirstStarIdx, but it returns the Star count of the step-0 row
			// instead of its Idx.
			var list = GetDataByTierIdx(GetHeroTier((int)unitName));

			if (list != null)
				return list.Find(obj => obj.Step == 0).Star;

			return 0;
		}
		
		private List<Hero> GetDataByTierIdx(int tierIdx)
		{
			List<Hero> list = null;
			_dataDicOfTier.TryGetValue(tierIdx, out list);

			return list;
		}

		/// <summary>
		/// Tries a later step within the same star first, then step 0 of a higher star, and falls
		/// back to the current row itself. For example, from star 3 step 2 it returns (3,3) if that
		/// row exists, otherwise the first (4,0) or higher-star step-0 row in table order.
		/// </summary>
		public Hero GetNext(int starIdx)
		{
			Hero current = GetData(starIdx);

			Hero next = FindNextStarRange(current.Tier_Idx, starIdx);

			if (next == null)
				next = FindNextStarFirstStep(current.Tier_Idx, starIdx);

			if (next == null)
				next = current;

			return next;
		}

		// 입력된 별 인덱스 이하의 패시브를 모두 구하는 함수.
		public List<DataForm.PassiveSkill> GetOpenPassiveSkillList(eUnitName unitName, int starIdx)
		{
			// Collects every row in the tier that is at or below the current (Star, Step) pair.
			// Each slot is added once, and slot 0 means no passive opens at that row.
			Hero current = GetData(starIdx);

			List<DataForm.PassiveSkill> resultList = new List<DataForm.PassiveSkill>();
			List<int> checkSkillIdList = new List<int>();

			var list = _dataDicOfTier[current.Tier_Idx];

			for (int index = 0; index < list.Count; index++)
			{
				// Higher stars are excluded outright. At an equal star, only steps up to the
				// current step are kept.
				if (list[index].Star > current.Star)
					continue;

				if (list[index].Star == current.Star)
				{
					if (list[index].Step > current.Step)
						continue;
				}

				// The slot number is cast to eSkillSlot and resolved through the PassiveSkill
				// table for this unit.
				if (list[index].Open_Passive_Skill_Slot > 0 && checkSkillIdList.Contains(list[index].Open_Passive_Skill_Slot) == false)
				{
					var data = GameData.GetTable<PassiveSkill>().GetData(unitName, (eSkillSlot)list[index].Open_Passive_Skill_Slot);
					resultList.Add(data);
					checkSkillIdList.Add(list[index].Open_Passive_Skill_Slot);
				}
			}

			return resultList;
		}
		
		// 같은 별 범위에서 다음 스텝을 구하는 함수.
		private Hero FindNextStarRange(int heroIndex, int starIdx)
		{
			// Takes the first row in table order with the same star and a larger step, not
			// necessarily the smallest larger step.
			var current = GetData(starIdx);

			var list = GetDataByTierIdx(heroIndex);

			Hero result = null;

			if (list != null)
				result = list.Find(obj => obj.Step > current.Step && obj.Star == current.Star);

			return result;
		}

		// 다음 상위 별 범위의 최초 인덱스를 구하는 함수.
		private Hero FindNextStarFirstStep(int tierIdx, int starIdx)
		{
			// Takes the first step-0 row of any higher star in table order, which may skip a star
			// if the table is not sorted.
			var current = GetData(starIdx);

			var list = GetDataByTierIdx(tierIdx);

			Hero result = null;

			if (list != null)
				result = list.Find(obj => obj.Star > current.Star && obj.Step == 0);

			return result;
		}

		/// <summary>
		/// Keeps a running maximum by Star, then Step. On an exact tie, the later row replaces the
		/// earlier one.
		/// </summary>
		public Model.Hero_StarGrade_Base FindFinalStarStep(int heroIndex)
		{
			var list = GetDataByTierIdx(heroIndex);

			Model.Hero_StarGrade_Base result = null;

			for (int index = 0; index < list.Count; index++)
			{
				if (result == null)
				{
					result = list[index];
				}
				else
				{
					if (list[index].Star > result.Star || (list[index].Star >= result.Star && list[index].Step >= result.Step))
					{
						result = list[index];
					}
				}
			}

			return result;
		}

		public bool IsFinalStarStep(Model.Hero_StarGrade_Base current)
		{
			// Compares by Idx rather than by reference.
			var final = FindFinalStarStep(current.Tier_Idx);
			return final.Idx == current.Idx;
		}

		public Hero Find(int heroIdx, int star, int step)
		{
			// heroIdx is mapped to a tier through Stats, unlike FindStarStepFirst and FindLast,
			// which take the tier directly.
			var list = GetDataByTierIdx(GetHeroTier(heroIdx));

			if (list != null)
				return list.Find(obj => obj.Star == star && obj.Step == step);
			
			return null;
		}

		public Hero FindStarStepFirst(int tierIdx, int star)
		{
			var list = GetDataByTierIdx(tierIdx);

			if (list != null)
				return list.Find(obj => obj.Star == star && obj.Step == 0);

			return null;
		}

		public Hero FindLast(int tierIdx, int star)
		{
			Hero last = null;

			var list = GetDataByTierIdx(tierIdx);

			if (list != null)
			{
				// Keeps the row with the highest Step for the given star. On an equal step, the
				// first row seen is kept.
				list.ForEach((obj) => 
				{
					if (obj.Tier_Idx == tierIdx && obj.Star == star)
						last = (last != null && obj.Step <= last.Step ? last : obj);
				});
			}

			return last;
		}

		public List<Hero> FindAll(int tierIdx, int star)
		{
			var list = GetDataByTierIdx(tierIdx);

			return list.FindAll(obj => obj.Star == star);
		}

		public bool IsMax(int starIdx)
		{
			// Reference equality works because both calls hand back the same stored row object. It
			// is true exactly when GetNext fell back to the current row.
			return GetNext(starIdx) == GetData(starIdx);
		}

		public Hero FindPassiveSkillOpen(int heroIndex, eSkillSlot slot)
		{
			var list = GetDataByTierIdx(GetHeroTier(heroIndex));

			// Returns the first row in the hero's tier whose opened slot equals the slot's int
			// value.
			return list.Find(obj => obj.Open_Passive_Skill_Slot == (int)slot);
		}

		private int GetHeroTier(int heroIdx)
		{
			return (int)GameData.GetTable<Stats>().GetData(heroIdx).Tier;
		}
	}
}
