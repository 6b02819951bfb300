/*
 * Keeps a process-wide list of enabled cheat flags that other code checks with IsActive, and saves
 * that list as JSON under a fixed name. LoadUserSetting merges saved flags into the current list
 * through AddCheatType, so it only adds and never removes. SaveUserSetting writes the list in its
 * current order. CreateCheatePop creates the toggle popup on the first popup layer, destroying any
 * earlier instance first.
 */
using System.Collections.Generic;
using UnityEngine;

using SimpleJSON;

public enum eCheatType
{
    Hero_InfinityHpMp,
    Hero_InfinityHpMp_Pet,
    Hero_Invincibility,
    Hero_Invincibility_Pet,

    Hero_Super_Atk,
    Hero_Super_Atk_Pet,

    Hero_No_Consume_Skill,
    Hero_No_Consume_Skill_Pet,

    Monster_InfinityHpMp,

    Pet_InfinityHpMp,
    Pet_Invincibility,

    Skill_CircleCool_Cheating,

    Drop_Exp,
    Drop_Item,
    Drop_Item2,

    MonsterSpawn_Cheating,

    Monster_GoldDropCalcBigBomb,
    Hero_GoldCalcBigBomb,

    AllMonsterPause,
    Skill_NoCoinReset,
    stageTime_Ignore,
}

public static class CheatManager
{
    public static void AddCheatType(eCheatType cheatType)
    {
        // The Contains check keeps each type in the list at most once, so a single Remove call
        // clears it fully.
        if (!cheatList.Contains(cheatType))
            cheatList.Add(cheatType);
    }

    public static void RemoveCheatType(eCheatType cheatType)
    {
        cheatList.Remove(cheatType);
    }

    public static bool IsActive(eCheatType cheatType)
    {
        if (cheatList.Contains(cheatType))
            return true;
        else
            return false;        
    }

    private static List<eCheatType> cheatList = new List<eCheatType>();

    private static GameObject cheate_pop = null;
    public static void CreateCheatePop()
    {
        if( cheate_pop != null )
        {
            MonoBehaviour.Destroy(cheate_pop);
        }

        GameObject PopLayer_1 = UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_1);

        cheate_pop = BLUtils.CreateGameObjectWithParent(PopLayer_1, "DevUI/dev_cheat_pop");
    }

    private const string save_data_name = "Dev_Cheat_SaveFile";

    public static void LoadUserSetting()
    {
        string saveData = BLUtils.LoadUserDataAllPlayer(save_data_name);
        // A null result means nothing was saved, and the current flags stay as they are.
        if (saveData != null)
        {
            JSONNode jsonData = JSONNode.Parse(saveData);
            for (int i = 0; i < jsonData["data"].Count; i++)
            {
                eCheatType cheatType = (eCheatType)jsonData["data"][i]["eCheatType"].AsInt;

                AddCheatType(cheatType);
            }

        }
    }

    public static void SaveUserSetting()
    {
        JSONClass jsonData = new JSONClass();

        for( int i = 0; i < cheatList.Count; i++ )
        {
            // Each flag is stored as its enum integer in string form; for example, Hero_Super_Atk
            // is written as "4" and read back with AsInt.
            jsonData["data"][i]["eCheatType"] = ((int)cheatList[i]).ToString();
        }


        BLUtils.SaveUserDataAllPlayer( jsonData.ToString(), save_data_name );
    }
}
