/*
 * Holds a buff's numbers in two sets, a default one and a Moba one, each with a base value, a
 * per-level increase, a duration and a per-level duration increase. The value properties have
 * private getters, so outside code can only write them and must read them through the Get methods.
 * In those methods the isMoba flag picks which set is returned.
 */
using System;

namespace DataForm
{
	public class BuffEffective : ICloneable
	{
		public float BaseValue { private get; set; }

		public float BaseValueLevelUp { private get; set; }

		public eMathType CalculatingTypeIdx { get; set; }

		public float Tick { get; set; }

		public float DurationTime { get; set; }

		public float DurationTimeLevelUp { get; set; }

		public ePassiveTypeRef PassiveTypeRefIdx { get; set; }

		public float BaseValue_Moba { private get; set; }

		public float BaseValueLevelUp_Moba { private get; set; }

		public float DurationTime_Moba { private get; set; }

		public float DurationTimeLevelUp_Moba { private get; set; }

		public object Clone()
		{
			BuffEffective buffEffective = new BuffEffective();
			buffEffective.PassiveTypeRefIdx = PassiveTypeRefIdx;
			buffEffective.BaseValue = BaseValue;
			buffEffective.BaseValueLevelUp = BaseValueLevelUp;
			buffEffective.CalculatingTypeIdx = CalculatingTypeIdx;
			buffEffective.Tick = Tick;
			buffEffective.DurationTime = DurationTime;
			buffEffective.DurationTimeLevelUp = DurationTimeLevelUp;
			buffEffective.BaseValue_Moba = BaseValue_Moba;
			buffEffective.BaseValueLevelUp_Moba = BaseValueLevelUp_Moba;
			buffEffective.DurationTime_Moba = DurationTime_Moba;
			buffEffective.DurationTimeLevelUp_Moba = DurationTimeLevelUp_Moba;
			return buffEffective;
		}

		/// <summary>
		/// Reuses BaseValue as an index: the float cast to int truncates toward zero, so 3.9 gives
		/// 3 and -1.5 gives -1.
		/// </summary>
		public int GetFieldObjectIndex()
		{
			return (int)BaseValue;
		}

		public float GetBaseValue(bool isMoba = false)
		{
			// With isMoba left false this returns BaseValue; with true it returns BaseValue_Moba,
			// so values of 10 and 12 give 10 and 12 respectively.
			return isMoba ? BaseValue_Moba : BaseValue;
		}

		public float GetBaseUpValue(bool isMoba = false)
		{
			return isMoba ? BaseValueLevelUp_Moba : BaseValueLevelUp;
		}

		public float GetTimeValue(bool isMoba = false)
		{
			return isMoba ? DurationTime_Moba : DurationTime;
		}

		public float GetTimeUpValue(bool isMoba = false)
		{
			return isMoba ? DurationTimeLevelUp_Moba : DurationTimeLevelUp;
		}
	}
}
