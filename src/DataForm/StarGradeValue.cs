/*
 * Stores four main-stat values in a float array indexed by eMainStat, with named properties for
 * Str, Dex, Int and Con. _Power_Rate_Value is a separate property kept outside the array.
 */
using StaticFunction;
using UnityEngine;

namespace DataForm
{
    public class StarGradeValue
    {
        float[]  _data = new float[4];

        public StarGradeValue()
        {
        }

        public float _Str
        {
			get { return GetData(eMainStat.Str); }
			set { SetData(eMainStat.Str, value); }
        }

        public float _Dex
        {
			get { return GetData(eMainStat.Dex); }
			set { SetData(eMainStat.Dex, value); }
        }

        public float _Int
        {
			get { return GetData(eMainStat.Int); }
			set { SetData(eMainStat.Int, value); }
        }
        public float _Con
        {
            get { return GetData(eMainStat.Con); }
			set { SetData(eMainStat.Con, value); }

        }
        public float _Power_Rate_Value { get; set; }


		/// <summary>
		/// Casts the stat to int and uses it as the array index; a value outside 0 to 3 throws
		/// IndexOutOfRangeException.
		/// </summary>
		public float GetData(eMainStat mainStat)
		{ 
			return _data[(int)mainStat];
		}
        public void SetData(eMainStat mainStat, float value)
        {
            _data[(int)mainStat] = value;
        }

    }
}
