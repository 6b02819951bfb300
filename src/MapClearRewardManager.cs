/*
 * Shows one area's star-chest progress and lets the player claim chests strictly in list order.
 * Setup loads the area's table row and the server's open count, then fills the star label, the
 * slider, the chest thresholds and the chest visuals. A chest button goes through Button. A
 * claimable chest shows the reward popup and asks the server to open it, and the server's reply
 * advances the local open count and redraws the chests. Any other click shows either a completed
 * message or a preview popup.
 */
using System.Collections.Generic;
using UnityEngine;

public class MapClearRewardManager : MonoBehaviour
{
    public UISlider _slider;
    public UILabel _labelCurrentStar;

    public List<UILabel> _displayStarNums = new List<UILabel>();
    public List<UILabel> _displayBackStarNums = new List<UILabel>();

    public List<GameObject> _rewardIcon;
    public List<MapClearRewardBox> _rewardBoxList;

    private int _maxStar;
    private int _currentStar;
    /// <summary>
    /// Number of chests already claimed. Chests open in list order, so this is also the index of
    /// the next claimable chest.
    /// </summary>
    private int _openBoxCount;

    private DataForm.AreaInfo _areaInfo;

    public void Setup(PacketModel.StageReward reward, int currentStar)
    {
        _areaInfo = GameData.GetTable<DataTable.AreaInfo>().GetData(reward.area_idx);

        _currentStar = currentStar;
        _maxStar = _areaInfo.GetLastChestRewardStarCount();
        _openBoxCount = reward.open_box_count;

        // SetDisplayStars calls SortDescending on the chest list, and this happens before
        // SetRewardChest indexes that list, so the later calls read it in the sorted order.
        SetCurrentStar(currentStar);
        SetSlider(currentStar, _maxStar);
        SetDisplayStars();
        SetChestIcons(_openBoxCount, currentStar);
        SetRewardChest(_openBoxCount, currentStar);
    }

    private void UpdateUi()
    {
        // Called only from the server reply. The star count is not reloaded; only the open count
        // moves forward.
        _openBoxCount++;
        SetChestIcons(_openBoxCount, _currentStar);
        SetRewardChest(_openBoxCount, _currentStar);
    }

    private void SetCurrentStar(int currentStar)
    {
        // The denominator is the table total, which can differ from _maxStar, the value the slider
        // uses.
        _labelCurrentStar.text = string.Format("{0}/{1}", currentStar, _areaInfo._tableInfo.Total_StarChet_Cnt);
    }

    private void SetSlider(int currentStar, int maxStar)
    {
        _slider.value = (float)currentStar / maxStar;
    }

    private void SetDisplayStars()
    {
        // Sorts the area's chest list. Every later index into _StarChestList, including the claim
        // checks and the popups, uses this order.
        _areaInfo.SortDescending();

        int count = _areaInfo._StarChestList.Count;
        for (int i = 0; i < count; i++)
        {
            // Both label lists need at least as many entries as the chest list, because they are
            // indexed by the same i.
            _displayStarNums[i].text = string.Format("{0}", _areaInfo._StarChestList[i].Open_Value_Count);
            _displayBackStarNums[i].text = _displayStarNums[i].text;
        }
    }

    private void SetChestIcons(int openBoxCount, int currentStar)
    {
        for (int i = 0; i < _rewardBoxList.Count; i++)
        {
            if (i < openBoxCount)
            {
                _rewardBoxList[i].Open();
            }
            else
            {
                _rewardBoxList[i].Close();
            }

            // Clears every reward effect. SetRewardChest then turns on at most the next claimable
            // one, so it must run after this.
            _rewardBoxList[i].EnableReward(false);
        }
    }

    private void SetRewardChest(int openBoxCount, int currentStar)
    {
        _rewardIcon.ForEach(obj => obj.SetActive(false));
        int size = _areaInfo._StarChestList.Count;
        for (int i = 0; i < size; i++)
        {
            // Only the chest at index openBoxCount can light up. Example: one chest opened and 20
            // stars against a threshold of 15 at index 1 enables box 1 and icon 1. The same 20
            // stars with two chests opened light nothing at index 1.
            if (currentStar >= _areaInfo._StarChestList[i].Open_Value_Count && openBoxCount == i)
            {
                _rewardBoxList[i].EnableReward(true);
                _rewardIcon[i].SetActive(true);
            }
        }
    }

    private bool IsBoxOpenAble(int currentStar, int openBoxCount, int cureentClickIndex)
    {
        // Together with the next check, this requires the clicked index to equal the open count,
        // so chests can only be claimed one after another.
        if (openBoxCount > cureentClickIndex)
        {
            return false;
        }

        if (openBoxCount < cureentClickIndex)
        {
            return false;
        }

        bool isCheck = false;
        // The loop can only match i equal to openBoxCount, so it checks just that chest's star
        // threshold. If the open count is past the end of the list, it returns false.
        for (int i = 0; i < _areaInfo._StarChestList.Count; i++)
        {
            if (currentStar >= _areaInfo._StarChestList[i].Open_Value_Count && openBoxCount == i)
            {
                isCheck= true;
                break;
            }
        }

        return isCheck;
    }

    private void Button(int indexCount)
    {
        if (IsBoxOpenAble(_currentStar, _openBoxCount, indexCount))
        {
            SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.Menu_Select, 1.0f);
            CreateGetPossibleRewardPopup(indexCount);
            SendQuery();
        }
        else
        {
            if (_openBoxCount > indexCount)
            {
                BLUtils.CreateDialoguePopInstance(DataString.GetUIString("Daily_Tower_reward_ok_popup_reward_compl"));
            }

            // Covers later chests, and also the next chest when stars are short. The preview popup
            // is switched to its not-claimable state.
            if (_openBoxCount <= indexCount)
            {
                UIPopAreaReward rewardPopup = CreateRewardPopup(indexCount);
                rewardPopup.ImpossibleGetReward();
            }
        }
    }

    private void CreateGetPossibleRewardPopup(int index)
    {
        UIPopRewardGet popup = UIManager._Instance.CreateRewardPop(eRewardType.Item, eRewardTitle.congratulations, null, UIPopup.ePopLayer.Layer_1);
        popup._RewardModel.SetRewardComment(DataString.GetUIString("adventure_battle_star_get_reward"), string.Empty, string.Empty);
        popup._RewardModel.SetBtnLabel(DataString.GetUIString("common_pop_button_ok_button"));

        DataForm.StarChest rewardInfo = _areaInfo._StarChestList[index];

        List<int> itemId = new List<int>();
        List<int> itemCount = new List<int>();
        foreach (DataForm.CommmonItem item in rewardInfo.ItemList)
        {
            itemId.Add(item.Item_Idx);
            itemCount.Add(item.Item_Cnt);
        }
        popup._RewardModel.SetItem(itemId.ToArray(), itemCount.ToArray(), eBattleModeType.Non);
    }

    private UIPopAreaReward CreateRewardPopup(int index)
    {
        GameObject go = BLUtils.CreateGameObjectWithParent(UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_1), ConstValues.ResName._resPopAreaRewardPop);
        UIPopAreaReward comp = go.GetComponent<UIPopAreaReward>();
        comp.SetAreaRewardItemInfo(_areaInfo._StarChestList[index]);
        return comp;
    }

    /// <summary>
    /// Each button handler ignores the clicked object and maps to a fixed chest index, 0 to 2.
    /// </summary>
    public void BtnChestBoxOpen_1(GameObject go)
    {
        Button(0);
    }

    public void BtnChestBoxOpen_2(GameObject go)
    {
        Button(1);
    }

    public void BtnChestBoxOpen_3(GameObject go)
    {
        Button(2);
    }

    private void SendQuery()
    {
        // Sends the count the area will have after this chest opens. The callback reads
        // _openBoxCount again before UpdateUi increments it, so it records the same number.
        Network.ServerControl._RealServer.StageChestOpen(_areaInfo._tableInfo.Area_Idx, _openBoxCount + 1, (string result) =>
        {
            QueryData._StageInfo.SetStageReward(_areaInfo._tableInfo.Area_Idx, _openBoxCount + 1);

            UIManager._Instance.UpdateTopMenu();
            UpdateUi();
        });
    }
}
