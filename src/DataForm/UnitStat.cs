/*
 * Turns stat rows from several table models into one flat float array indexed by stat number, so
 * callers can read any stat through GetStatValue with an eProperty cast to int. Each constructor
 * copies only the fields its model has and leaves every other slot at zero. Instances built from
 * different models therefore share one layout and can be compared or summed slot by slot.
 */
namespace DataForm
{
	public class UnitStat
	{
		/// <summary>
		/// Thirty-three slots, read as index (int)eProperty. Slots a constructor does not write
		/// stay 0f, and an eProperty value of 33 or more makes GetStatValue throw
		/// IndexOutOfRangeException.
		/// </summary>
		public float[] _Data = new float[33];

		public UnitStat()
		{
		}

		public UnitStat(Model.Item_Gear_LevelUp_Stats model)
		{
			this._Data[6] = model.MaxHp;
			this._Data[7] = model.MaxMp;
			this._Data[0] = model.P_Atk;
			this._Data[1] = model.P_Crit_Run_Rate;
			this._Data[10] = model.P_Crit_Rate;
			this._Data[2] = model.M_Atk;
			this._Data[3] = model.M_Crit_Run_Rate;
			this._Data[11] = model.M_Crit_Rate;
			this._Data[4] = model.P_Def;
			this._Data[5] = model.M_Def;
			this._Data[8] = model.P_Penetration;
			this._Data[9] = model.M_Penetration;
			this._Data[12] = model.P_Resist;
			this._Data[13] = model.M_Resist;
			this._Data[14] = model.HpRecovery;
			this._Data[15] = model.MpRecovery;
			this._Data[18] = model.AtkDelay;
			this._Data[17] = model.MoveSpeed;
		}

		/// <summary>
		/// Both stat slots come from the row itself: for example, Stat_Type1 = 6 with Stat_Value1 =
		/// 120 puts 120 in slot 6. If both types name the same slot, the second value overwrites
		/// the first, and a type outside 0 to 32 throws IndexOutOfRangeException.
		/// </summary>
		public UnitStat(Model.Equip_Awaken_Table model)
		{
			this._Data[model.Stat_Type1] = model.Stat_Value1;
			this._Data[model.Stat_Type2] = model.Stat_Value2;
		}

		public UnitStat(Model.Pvp_TeamMatch_Abilityup model)
		{
			this._Data[6] = model.MaxHp;
			this._Data[7] = model.MaxMp;
			this._Data[0] = model.P_Atk;
			this._Data[1] = model.P_Crit_Run_Rate;
			this._Data[10] = model.P_Crit_Rate;
			this._Data[2] = model.M_Atk;
			this._Data[3] = model.M_Crit_Run_Rate;
			this._Data[11] = model.M_Crit_Rate;
			this._Data[4] = model.P_Def;
			this._Data[5] = model.M_Def;
			this._Data[8] = model.P_Penetration;
			this._Data[9] = model.M_Penetration;
			this._Data[12] = model.P_Resist;
			this._Data[13] = model.M_Resist;
			this._Data[14] = model.HpRecovery;
			this._Data[15] = model.MpRecovery;
			this._Data[17] = model.MoveSpeed;
		}

		public UnitStat(Model.Item_Gear_Base_Table model)
		{
			this._Data[6] = model.MaxHp;
			this._Data[7] = model.MaxMp;
			this._Data[0] = model.P_Atk;
			this._Data[1] = model.P_Crit_Run_Rate;
			this._Data[10] = model.P_Crit_Rate;
			this._Data[2] = model.M_Atk;
			this._Data[3] = model.M_Crit_Run_Rate;
			this._Data[11] = model.M_Crit_Rate;
			this._Data[4] = model.P_Def;
			this._Data[5] = model.M_Def;
			this._Data[8] = model.P_Penetration;
			this._Data[9] = model.M_Penetration;
			this._Data[12] = model.P_Resist;
			this._Data[13] = model.M_Resist;
			this._Data[14] = model.HpRecovery;
			this._Data[15] = model.MpRecovery;
			this._Data[18] = model.AtkDelay;
			this._Data[17] = model.MoveSpeed;
		}

		public UnitStat(Model.Hero_Teammatch_Stats model)
		{
			this._Data[6] = model.MaxHp;
			this._Data[7] = model.MaxMp;
			this._Data[0] = model.P_Atk;
			this._Data[1] = model.P_Crit_Run_Rate;
			this._Data[10] = model.P_Crit_Rate;
			this._Data[2] = model.M_Atk;
			this._Data[3] = model.M_Crit_Run_Rate;
			this._Data[11] = model.M_Crit_Rate;
			this._Data[4] = model.P_Def;
			this._Data[5] = model.M_Def;
			this._Data[8] = model.P_Penetration;
			this._Data[9] = model.M_Penetration;
			this._Data[12] = model.P_Resist;
			this._Data[13] = model.M_Resist;
			// Recovery for this model goes to slots 24 and 25, not the 14 and 15 used by the gear
			// and PvP constructors, so GetStatValue must be asked for the matching eProperty.
			this._Data[24] = model.Hp_Auto_Recovery;
			this._Data[25] = model.Mp_Auto_Recovery;
		}

		public UnitStat(Model.Hero_Grade_Promotion model)
		{
			this._Data[6] = model.MaxHp;
			this._Data[7] = model.MaxMp;
			this._Data[0] = model.P_Atk;
			this._Data[1] = model.P_Crit_Run_Rate;
			this._Data[10] = model.P_Crit_Rate;
			this._Data[2] = model.M_Atk;
			this._Data[3] = model.M_Crit_Run_Rate;
			this._Data[11] = model.M_Crit_Rate;
			this._Data[4] = model.P_Def;
			this._Data[5] = model.M_Def;
			this._Data[8] = model.P_Penetration;
			this._Data[9] = model.M_Penetration;
			this._Data[12] = model.P_Resist;
			this._Data[13] = model.M_Resist;
		}

		public float GetStatValue(eProperty stat)
		{
			return this._Data[(int)stat];
		}
	}
}
