/*
 * Maps math types to display symbols and turns a base value, an operand and a math type into the
 * amount to add to the base. It also provides a linear per-level value formula.
 */
using System.Collections.Generic;
using UnityEngine;

namespace StaticFunction
{
/**
#. % : mathValue / 100f
#. += : mathValue
#. -= : mathValue
#. = : mathValue - baseValue
*/
    public class StatMath
    {
        /// <summary>
        /// per and per_minus both show "%", and substitution and per_set both show "=". Types
        /// missing from this table, such as divide or multi, make GetMathString throw
        /// KeyNotFoundException.
        /// </summary>
        private static Dictionary<eMathType, string> MathTable = new Dictionary<eMathType, string>()
        {
            { eMathType.per,        "%" },
            { eMathType.plus,       "+" },
            { eMathType.minus,      "-" },
            { eMathType.substitution,      "=" },
            { eMathType.per_minus,  "%" },
            { eMathType.per_set,    "=" },
        };
        
        public StatMath() {}
        
        public static string GetMathString(eMathType mathType)
        {
            // ERROR returns an empty string instead of being looked up in the table.
            return eMathType.ERROR == mathType ? string.Empty : MathTable[mathType];
        }
        
        /**
        * %인 경우에는 value * (1f + addValue * 0.01f) - value; 이런식으로
        * plus인 경우에는 + (addValue);
        * minus인 경우에는 - (addValue);
        * = 인 경우에는 addValue - value;
        */
        public static float CalcMathTypeValue(eMathType mathType, float baseValue, float addValue)
        {
            // Types not handled here return 0. Substitution with base 100 and operand 150 gives
            // 50, the amount that brings the base to 150. divide and multi return the quotient or
            // product itself, and a float divide by zero yields infinity or NaN.
            float result = 0.0f;
            
            switch (mathType)
            {
                case eMathType.per: result = BLUtils.GetPercentValue(baseValue, addValue); break;
                case eMathType.per_minus: result = BLUtils.GetPercentValue(baseValue, -addValue); break;
                case eMathType.per_set: result = BLUtils.GetPercentValue(baseValue, addValue) - baseValue; break;
                case eMathType.minus: result = -addValue; break;
                case eMathType.plus: result = addValue; break;
                case eMathType.substitution: result = addValue - baseValue; break;
                case eMathType.divide: result = baseValue / addValue; break;
                case eMathType.multi: result = baseValue * addValue; break;
            }
            
            return result;
        }

        /**
        * 처음인 경우에는 value;
        * 그 이상인 경우에는 value + (levelPerValue * (level - 1));
        */
        public static float CalcValuePerLevel(float baseValue, float levelPerValue, int level)
        {
            // Level 0 or below returns 0. With base 10, a per-level value of 2 and level 4, the
            // result is 10 + 2 * 3 = 16.
            if (0 >= level) return 0.0f;
            
            //그 이상
            float value = levelPerValue * Mathf.Max(ConstValues.Normal._zero, level - ConstValues.Normal._one);
            return (baseValue + value);
        }

        public static string GetOutputString(eMathType type, int val)
        {
            // Percent types always put a plus sign before the number, so per_minus with 5 reads
            // "+5%". Other types put their symbol first, so minus with 5 reads "-5".
            if (type == eMathType.per || type == eMathType.per_minus)
            {
                return $"{'+'}{val}{GetMathString(type)}";
            }
            
            return $"{GetMathString(type)}{val}";
        }
    }
}
