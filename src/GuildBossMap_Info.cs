/*
 * At scene start, reads the current stage's enemy table entry and copies its monster group indices
 * into the wave triggers, with trigger i getting list entry i.
 */
using UnityEngine;

public class GuildBossMap_Info : MonoBehaviour 
{
    public BLMobWaveTrigger[] _groupObjects;

    public MobPlacerController[] _mobplacersGroups;

    void Start()
    {
        SetMonsterGroup();
    }

    private void SetMonsterGroup()
    {
        DataForm.StageEnemy enemyTable = GameData.GetTable<DataTable.StageEnemy>().GetData(GameData._currentStageIdx);
        // The enemy list must have at least as many entries as there are triggers.
        for (int i = 0; i < _groupObjects.Length; i++)
        {
            _groupObjects[i]._monsterGroup = enemyTable.MosterGroupIdxList[i].Monster_Group_Idx;
        }
    }

    private BLMobWaveTrigger GetGroupObject(int groupIdx)
    {
        // Only the last decimal digit selects a trigger, so index 23 maps to slot 3.
        groupIdx %= 10;
        return _groupObjects[groupIdx];
    }
}
