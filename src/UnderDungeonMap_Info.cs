/*
 * Sets up an under-dungeon battle map. At Start, each wave trigger in _groupObjects gets the
 * monster group at the same position in the current stage's StageEnemy list. StartAnimation runs
 * the left door's start sequence, and EndAnimation calls the right door's end method.
 */
using DataTable;
using UnityEngine;

public class UnderDungeonMap_Info : MonoBehaviour
{
    public BLMobWaveTrigger[] _groupObjects;
    public MobPlacerController[] _mobplacersGroups;

    public UnderDugeonDoor _doorLeft;
    public UnderDugeonDoor _doorRight;

    void Start()
    {
        SetMonsterGroup();
    }

    public void StartAnimation()
    {
        _doorLeft.AnimateStartGame();
    }

    public void EndAnimation()
    {
        _doorRight.AnimateEndGame();
    }

    private void SetMonsterGroup()
    {
        DataForm.StageEnemy stageEnemyInfo = GameData.GetTable<StageEnemy>().GetData(GameData._currentStageIdx);

        // The stage's group list needs at least as many entries as there are triggers.
        for (int idx = 0; idx < _groupObjects.Length; ++idx)
        {
            _groupObjects[idx]._monsterGroup = stageEnemyInfo.MosterGroupIdxList[idx].Monster_Group_Idx;
        }
    }

    private BLMobWaveTrigger GetGroupObject(int groupIdx)
    {
        // Only the last decimal digit selects a trigger; for example, group 23 maps to index 3.
        groupIdx %= 10;
        return _groupObjects[groupIdx];
    }
}
