/*
 * Fills one reward row from a reward table record. Setup passes the record's six item indices to
 * the reward slots in order, and looks up the battle mode type key as a UI string for the
 * difficulty label.
 */
using UIDataModel;
using UnityEngine;

/// <summary>
/// 보상 아이템 오브젝트
/// </summary>
public class TowerOfMarchRewardObject : MonoBehaviour
{
    public GameObject[] _rewardItems;   // 보상 아이템 오브젝트
    public UILabel _difficulty;         // 보상 난이도

    public void Setup(Model.Daily_Base_Reward info)
    {
        SetItemInfos(new[] { info.Item_Idx_1, info.Item_Idx_2, info.Item_Idx_3, info.Item_Idx_4, info.Item_Idx_5, info.Item_Idx_6 });
        SetDiffculty(info.Battle_Mode_Type);
    }

    private void SetItemInfos(params int[] meterialIdx)
    {
        // The loop runs over the slots and reads the index at the same position. A zero index
        // leaves its slot as it was, and any other index gets a new item object with a tooltip.
        for (var i = 0; i < _rewardItems.Length; i++)
        {
            if (meterialIdx[i] == 0)
                continue;

            _rewardItems[i].SetActive(true);
            var inst = BLUtils.CreateGameObjectWithParent(_rewardItems[i], ConstValues.ResName._resItem_object);
            var objScript = inst.GetComponent<UIItemObject>();
            objScript.SetDataStageInfo(DataForm.ItemHeader.GetItemHeader(meterialIdx[i]));

            objScript.SetUseToolTip();
        }
    }

    private void SetDiffculty(string key)
    {
        _difficulty.text = DataString.GetUIString(key);
    }
}
