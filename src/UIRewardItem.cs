/*
 * A view that lays out several reward items in a centred row. Each item gets a tooltip, a grade
 * effect when its grade is non-zero, and a reward-get effect.
 */
using System;
using UnityEngine;
using UIDataModel;

public class UIRewardItem : UIRewardBase
{
    public Transform _center;
    public float _itemWidth;
    public GameObject[] _effectsGrade;

    public override void Setup(Action callBack)
    {
        base.Setup(callBack);
    }

    protected override string GetBtnString()
    {
        return DataString.GetUIString("Quest_get_reward");
    }

    public override void SetItem(int[] itemIdx, int[] count, eBattleModeType battleType = eBattleModeType.Non)
    {
        // Gets one x position per item, based on the item width and the item count.
        var centerSorting = BLUtils.GetPositionCenterSort(_itemWidth, itemIdx.Length);

        // count must be at least as long as itemIdx, because both are read at i.
        for (int i = 0; i < itemIdx.Length; i++)
        {
            GameObject obj = BLUtils.CreateGameObjectWithParent(_center.gameObject, ConstValues.ResName._resItem_object);

            UIItemObject item = obj.GetComponent<UIItemObject>();
            obj.transform.localPosition = new Vector2(centerSorting[i], obj.transform.localPosition.y);
            item.SetCommonStyle(itemIdx[i], count[i], battleType);
            item.SetUseToolTip();

            SetEffectsGrade(itemIdx[i], obj);

            BLUtils.CreateGameObjectWithParent(obj, ConstValues.ResName._resRewardGet_item_eff);
        }
    }

    /// <summary>
    /// Grade 0 means no effect. Grade g uses _effectsGrade[g-1], so grade 2 uses element 1, and
    /// _effectsGrade must cover the highest grade.
    /// </summary>
    private void SetEffectsGrade(int itemIdx, GameObject parent)
    {
       var grade = GameData.GetTable<DataTable.Gacha_Item_Result_Effect>().GetEffectValue(itemIdx);
        if (grade == 0) return;

        Transform effObj = GameObject.Instantiate(_effectsGrade[grade - 1].transform);
        // Parents the copy to the item and matches its scale and centre, so the effect sits over
        // the item.
        effObj.transform.parent = parent.transform;
        effObj.transform.localScale = parent.transform.localScale;
        effObj.transform.localPosition = Vector2.zero;
    }
}
