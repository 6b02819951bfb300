/*
 * Fills a reward popup: the title and info labels come from whichever text overload is called, and
 * each SetAreaRewardItemInfo overload flattens a different reward source into matching item-index
 * and count arrays. SetItem then spawns one item object per entry under _center, spread
 * horizontally. Each item overload also registers OnClick_Ok with the Android back-key manager.
 * OnClick_Ok removes that registration again and destroys the popup, so either the back key or the
 * OK button closes it the same way.
 */
using UnityEngine;
using QueryForm;
using PacketModel;
using DataForm;
using System.Collections.Generic;

public class UIPopAreaReward : MonoBehaviour
{
    public UILabel _labelTitle;
    public UILabel _labelInfo;
    public int _itemWidth;
    public Transform _center;

    public void PossibleGetReward()
    {
        // The "give complete" text is paired with the same survival clear title that the other
        // overloads use.
        _labelInfo.text = DataString.GetUIString("ui_string_get_adventure_star_reward_give_complete");
        _labelTitle.text = DataString.GetUIString("Survival_Clear_Reward_Title");
    }
    public void ImpossibleGetReward()
    {
        _labelInfo.text = DataString.GetUIString("ui_string_get_adventure_star_reward_info");
        _labelTitle.text = DataString.GetUIString("Survival_Clear_Reward_Title");
    }
    /// <summary>
    /// Uses caller-supplied info text but keeps the standard title; the two-argument overload
    /// replaces both.
    /// </summary>
    public void ImpossibleGetReward(string info)
    {
        _labelInfo.text = info;
        _labelTitle.text = DataString.GetUIString("Survival_Clear_Reward_Title");
    }
    public void ImpossibleGetReward(string info, string title)
    {
        _labelInfo.text = info;
        _labelTitle.text = title;
    }
    public void SetAreaRewardItemInfo(StarChest info)
    {
        List<int> idxList = new List<int>();
        List<int> countList = new List<int>();
        // Every entry of the chest's item list becomes one slot, in list order.
        foreach (CommmonItem item in info.ItemList)
        {
            idxList.Add(item.Item_Idx);
            countList.Add(item.Item_Cnt);
        }
        SetItem(idxList.ToArray(), countList.ToArray());
        SingletonMono<AndroidBackKeyManager>.Instance.AddBackKey(OnClick_Ok);
    }
    public void SetAreaRewardItemInfo(Model.Guild_Contribution_Reward info)
    {
        List<int> idxList = new List<int>();
        List<int> countList = new List<int>();
        // A guild contribution reward always yields exactly one item slot.
        idxList.Add(info.Reward_Item_Idx);
        countList.Add(info.Reward_Item_Count);
        SetItem(idxList.ToArray(), countList.ToArray());
        SingletonMono<AndroidBackKeyManager>.Instance.AddBackKey(OnClick_Ok);
    }
    public void SetAreaRewardItemInfo(List<EventSimpleMissionRewardInfo> info)
    {
        List<int> idxList = new List<int>();
        List<int> countList = new List<int>();
        for (int i = 0; i < info.Count; ++i)
        {
            idxList.Add(info[i].reward_item_idx);
            countList.Add(info[i].reward_item_cnt);
        }
        SetItem(idxList.ToArray(), countList.ToArray());
        SingletonMono<AndroidBackKeyManager>.Instance.AddBackKey(OnClick_Ok);
    }
    /// <summary>
    /// Both arrays are read by the same index up to itemIdx.Length, so count must be at least as
    /// long as itemIdx. Positions come from BLUtils.GetPositionCenterSort, which is asked for one x
    /// value per item using _itemWidth.
    /// </summary>
    private void SetItem(int[] itemIdx, int[] count)
    {
        List<float> posCenterSort = BLUtils.GetPositionCenterSort(_itemWidth, itemIdx.Length);
        for (int i = 0; i < itemIdx.Length; ++i)
        {

            GameObject go = BLUtils.CreateGameObjectWithParent(_center.gameObject, ConstValues.ResName._resItem_object);
            UIDataModel.UIItemObject objInfo = go.GetComponent<UIDataModel.UIItemObject>();
            // Only x is taken from the sorted positions; the prefab's own local y is kept.
            go.transform.localPosition = new Vector2(posCenterSort[i], go.transform.localPosition.y);
            objInfo.SetCommonStyle(itemIdx[i], count[i]);
            objInfo.SetUseToolTip();
        }
    }
    public void OnClick_Ok()
    {
        // The back-key handler is removed before destroying, so the manager is not left holding a
        // callback on a destroyed popup.
        SingletonMono<AndroidBackKeyManager>.Instance.DeleteBackKey(OnClick_Ok);
        Object.Destroy(gameObject);
    }
}
