/*
 * Answers optimization flag queries by reading the OptionTable row for the quality level currently
 * chosen in player prefs.
 */
using UnityEngine;
using DataTable;

public class BattleOptimization : SingletonMono<BattleOptimization>
{
	void Awake()
	{
		InitOptimization();
	}

	void InitOptimization()
	{
	}

    public void SetOptimizationFlag(eOptimizationFlagType flagType, bool flag)
    {
    }

    /// <summary>
    /// 해당 최적화 옵션들의 플래그를 얻어옵니다.
    /// </summary>
    /// <returns><c>true</c>, if optimization flag was gotten, <c>false</c> otherwise.</returns>
    /// <param name="flagType">Flag type.</param>
    public bool GetOptimizationFlag(eOptimizationFlagType flagType)
    {
        return GetOptimizationFlag(GetOptimizationType(), flagType);
    }

    public bool GetOptimizationFlag(eOptimizationType type, eOptimizationFlagType flagType)
    {
        return GameData.GetTable<OptionTable>().Get(type, flagType);
    }

    /// <summary>
    /// Checks the three prefs keys starting at Option_Key_Low in order and returns the index of the
    /// first one that is set. For example, if only Option_Key_Low + 1 is set, the result is type 1.
    /// If none is set, the result is High.
    /// </summary>
    public eOptimizationType GetOptimizationType()
    {
        for (int i = 0; i < 3; i++)
        {
            ePrefsKey prefsKey = (ePrefsKey)((int)ePrefsKey.Option_Key_Low + i);
            if (BLUtils.GetPlayerPrefsKeyByDefault(prefsKey))
                return (eOptimizationType)i;
        }

        return eOptimizationType.High;
    }
}
