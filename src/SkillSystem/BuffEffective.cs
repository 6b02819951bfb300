/*
 * Resolves a buff's data row into a total duration and a total value for a given level.
 */
using UnityEngine;
using DataForm;
using StaticFunction;

namespace SkillSystem
{
	/// <summary>
	/// 버프 효과.
	/// </summary>
	public class BuffEffective
	{
		/// <summary>
		/// The default form leaves the data row null and both totals zero.
		/// </summary>
		public BuffEffective() {
			SetupData();
		}

		public BuffEffective(DataForm.BuffEffective effectiveData, int level, bool isMoba = false) {
			Setup(effectiveData, level, isMoba);
		}

		public DataForm.BuffEffective _Data { get; private set; }

		/// <summary>
		/// 값
		/// </summary>
		public float _TotalValue { get; set; }

		/// <summary>
		/// 시간.
		/// </summary>
		public float _TotalTime { get; set; }

		/// <summary>
		/// Duration and value are each built from a base amount plus a per-level increment, and
		/// isMoba picks which set of amounts is read from the row.
		/// </summary>
		public void Setup(DataForm.BuffEffective data, int level, bool isMoba = false) {
			float tempTotalTime = StatMath.CalcValuePerLevel(data.GetTimeValue(isMoba), data.GetTimeUpValue(isMoba), level);
			float tempTotalValue = StatMath.CalcValuePerLevel(data.GetBaseValue(isMoba), data.GetBaseUpValue(isMoba), level);
			SetupData(data, tempTotalTime, tempTotalValue);
		}

		void SetupData(DataForm.BuffEffective data = null, float totalTime = 0.0f, float totalValue = 0.0f) {
			_Data = data;
			_TotalTime = totalTime;
			_TotalValue = totalValue;
		}
	}
}
