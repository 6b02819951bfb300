/*
 * Popup that lists the tower all-clear rewards and shows the state of the claim button. Setup
 * fills one reward row per table entry in table order, registers Hide on the back key and keeps a
 * callback that runs after a successful claim. The button state depends on two flags from the
 * shared dungeon data: whether all towers are cleared and whether the reward is still unclaimed.
 */
using System.Collections.Generic;
using Model;
using Network;
using UnityEngine;

public class UIPopTowerOfMarchRewardInfo : MonoBehaviour {
    public TowerOfMarchRewardObject[] _rewerdInfo;
    public GameObject _disableBtn;
    public GameObject _enableBtn;
    public GameObject _completeBtn;
    private System.Action _uiRefreshCallBack;
    private bool _isAllclear;
    private bool _isCanReward;

    public void Setup(System.Action callBack)
    {
        int pos = 0;
        List<Daily_Base_Reward> towerInfos = GameData.GetTable<DataTable.Daily_Base_Reward>().GetTowerList();
        foreach (Model.Daily_Base_Reward item in towerInfos)
        {
            // _rewerdInfo needs at least as many rows as the table returns.
            _rewerdInfo[pos].Setup(item);
            pos++;
        }

        CheckRewardBtn();

        SingletonMono<AndroidBackKeyManager>.Instance.AddBackKey(Hide);

        _uiRefreshCallBack = callBack;
    }

    private void CheckRewardBtn()
    {
        _isAllclear = QueryData._DailyDungeon.IsTowerAllClear();
        _isCanReward = !QueryData._DailyDungeon.IsAlreadyGetReward(eBattleModeType.Daily_Dungeon_Tower_Main);

        // At most one button is shown; if the towers are not all cleared and the reward is already
        // taken, all three stay hidden.
        _disableBtn.SetActive(!_isAllclear && _isCanReward);
        _enableBtn.SetActive(_isAllclear && _isCanReward);
        _completeBtn.SetActive(_isAllclear && !_isCanReward);
    }

    public void AllClearClick()
    {
        if (!_isAllclear)
        {
            BLUtils.CreateDialoguePopInstance(DataString.GetUIString("Daily_Tower_reward_ok_popup_reward_fail"));
            return;
        }

        if (!_isCanReward)
        {
            BLUtils.CreateDialoguePopInstance(DataString.GetUIString("Daily_Tower_reward_ok_popup_reward_compl"));
            return;
        }

        // After the server call returns, the flags are read again from the dungeon data, and then
        // the owner is told to refresh.
        ServerControl._RealServer.DailyDungeon_TowerOfMarchAllClear(result =>
        {
            BLUtils.CreateDialoguePopInstance(DataString.GetUIString("Daily_Tower_reward_ok_popup_reward_result"));
            CheckRewardBtn();
            if(_uiRefreshCallBack != null)_uiRefreshCallBack();
        });
    }

    public void Hide()
    {
        // Removes the back-key handler added in Setup before the popup is destroyed.
        SingletonMono<AndroidBackKeyManager>.Instance.DeleteBackKey(Hide);
        Destroy(this.gameObject);
    }
}
