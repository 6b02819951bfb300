/*
 * Drives one row of the tower sweep list. It reads the tower's table row, the server's progress
 * record for that battle mode and the locally saved three-hero team, then picks one sweep status
 * that decides which button, background and text are shown. SetData loads this state and must run
 * before the other members, since they read _data, _packetInfo or the saved team. While a cooldown
 * is running, a once-per-second repeating invoke counts the seconds down and re-evaluates the
 * status once the cooldown has ended. A try on an enabled row sends the sweep request, then
 * refreshes tower and dungeon info before showing rewards and rebuilding the row.
 */
using System.Collections.Generic;
using DataTable;
using Model;
using Network;
using PacketModel;
using QueryForm;
using UnityEngine;

namespace UIDataModel
{
    public class UITOMSweepListItem : UIGridBaseItem
    {
        public UILabel _difficultyLabel;
        public UILabel _clearCount;
        public UILabel _levelLock;

        public UILabel _tryCoolTime;
        /// <summary>
        /// Two entries, picked by the same 0 or 1 index as the background list.
        /// </summary>
        public List<GameObject> _sweeptextList;
        public List<GameObject> _backgroundList;
        /// <summary>
        /// Indexed by the integer value of the sweep status, so it needs one entry per status in
        /// enum order.
        /// </summary>
        public List<GameObject> _btns;

        private Model.Daily_Base _data;
        private AdvanceTowerList _packetInfo;
        /// <summary> 최대 플레이 가능횟수 </summary>
        private int _maxCount;
        /// <summary>
        /// Seconds left on the cooldown; set from the server value in SetLock, decremented by
        /// UpdateCoolTime and clamped at zero.
        /// </summary>
        private int coolTime;
        /// <summary>
        /// Team saved in the local file for this tower row; a sweep needs at least three units in
        /// it.
        /// </summary>
        private List<eUnitName> _loadedUserDataList = new List<eUnitName>();

        private eTODSweepStatus _status;

        /// <summary>
        /// Grid entry point; it returns whatever SetData returns, which is always 0.
        /// </summary>
        public override long SetBaseGridData(object data)
        {
            base.SetBaseGridData(data);
            return SetData(data as Model.Daily_Base);
        }
        public long SetData(Model.Daily_Base data)
        {
            _data = data;
            // This server record supplies token_count (subtracted from the max to get tries left),
            // dungeon_type for the cooldown checks and hero1 to hero3, which are compared with the
            // saved team.
            _packetInfo = QueryData._DailyDungeon.FindTowerOfMarchStageInfo(_data.Battle_Mode_Type_Idx);

            _maxCount = QueryData._DailyDungeon.MaxCount(_data, false);

            // Loaded before SetLock, which checks the team's size and members.
            _loadedUserDataList = BLUtils.LoadUnitList(GetTowerOfMarchSaveFileName());
            
            // SetLock runs before the labels; SetClearCount only changes text and leaves the
            // visibility that SetLock chose.
            SetLock();

            SetClearCount(_packetInfo.token_count);
            BLUtils.SetLabelText(_difficultyLabel, DataString.GetUIString(data.Daily_Difficulty_String_KeyValue));
            BLUtils.SetLabelText(_levelLock, DataString.GetUIString("Daily_Dungeon_Tower_teamLV_Needs", "<>value<>", data.Daily_Open_TeamLv.ToString()));
            return 0;
        }

        public void SetLock()
        {
            // Hides every button, background and text first, so only the ones chosen below end up
            // active, even when SetLock runs again after a cooldown.
            _btns.ForEach(obj => obj.SetActive(false));
            _sweeptextList.ForEach(obj => obj.SetActive(false));
            _backgroundList.ForEach(obj => obj.SetActive(false));
            _clearCount.gameObject.SetActive(false);
            _levelLock.gameObject.SetActive(false);

            // The checks run in priority order and the first match wins: team level, tries used
            // up, running cooldown, incomplete saved team, then a saved team that differs from the
            // server's heroes; if none match, the row stays Enable.
            _status = eTODSweepStatus.Enable;

            //팀레벨 제한(팀레벨 낮음)
            if (!isStageOpen())
            {
                _status = eTODSweepStatus.Disable;
            }
            //초과 도전으로 도전횟수 초과(클리어)
            else if(_maxCount - _packetInfo.token_count == 0)
            {
                _status = eTODSweepStatus.Complete;
            }
            //쿨타임이 돌아가는 경우
            else if(! QueryData._DailyDungeon.isCoolTimeEnd(_packetInfo.dungeon_type))
            {
                _status = eTODSweepStatus.CoolTime;
                coolTime = QueryData._DailyDungeon.GetCoolTimeToSec(_packetInfo.dungeon_type);
                // Cancelling first keeps a single repeating timer when SetLock runs again; with
                // zero delay the first tick runs at once.
                CancelInvoke("UpdateCoolTime");
                InvokeRepeating("UpdateCoolTime", 0.0f, 1.0f);                             
            }
            else if(_loadedUserDataList == null || _loadedUserDataList.Count < 3)
            {
                _status = eTODSweepStatus.Disable;
            }
            //다른 영웅으로 클리어 한경우
            else if(!_loadedUserDataList.Contains((eUnitName)_packetInfo.hero1) || !_loadedUserDataList.Contains((eUnitName)_packetInfo.hero2) || !_loadedUserDataList.Contains((eUnitName)_packetInfo.hero3))
            {
                _status = eTODSweepStatus.OtherHero;
            }


            // Disable, OtherHero and Enable pick index 1, while Complete and CoolTime pick index
            // 0.
            int backGround = (_status == eTODSweepStatus.Disable || _status == eTODSweepStatus.OtherHero || _status == eTODSweepStatus.Enable) ? 1 : 0 ;

            // The status's integer value selects the button.
            _btns[(int)_status].SetActive(true);
            _backgroundList[backGround].SetActive(true);
            _sweeptextList[backGround].SetActive(true);

            // The clear count shows whenever the team level is enough; the level lock label shows
            // only when the level is too low.
            BLUtils.SetGameObjectActive(_clearCount.gameObject, isStageOpen());
            BLUtils.SetGameObjectActive(_levelLock.gameObject, !isStageOpen() && _status == eTODSweepStatus.Disable);
        }

        private void SetClearCount(int currentCnt)
        {
            // Shows tries left over the maximum; for example, max 3 and currentCnt 1 give "2 / 3".
            _clearCount.text = 
                DataString.GetUIString("Daily_Tower_Clear", 
                    "<>value<>",
                    string.Format("{0} / {1}", _maxCount - currentCnt, _maxCount));
        }

        public bool isStageOpen()
        {
            return _data.Daily_Open_TeamLv <= QueryData._HeroInfo._MemberInfo.level;
        }
        private string GetTowerOfMarchSaveFileName()
        {
            // The key is followed by Daily_Idx, so each tower row has its own saved team.
            return string.Format("{0}{1}", ConstValues.FileSave._file_save_select_DailyDungeon_TowerOfMarch_Hero_Key, _data.Daily_Idx);
        }

        /// <summary>
        /// Called each second by InvokeRepeating. Example: coolTime 125 becomes 124 on the first
        /// tick and shows "02 : 04". At zero the label is set to "00 : 00"; if the cooldown is
        /// still reported as running, the timer keeps ticking and checks again each second with
        /// coolTime held at 0.
        /// </summary>
        private void UpdateCoolTime()
        {
            coolTime--;
            if(0 >= coolTime)
            {
                coolTime = 0;
                CoolTimeReset();
                if(QueryData._DailyDungeon.isCoolTimeEnd(_packetInfo.dungeon_type))
                {
                    SetLock();
                    CancelInvoke("UpdateCoolTime");
                }
            }
            SetCoolTimeLabel();
        }
        private void SetCoolTimeLabel()
        {
            // At zero, the "00 : 00" text from CoolTimeReset is kept.
            if (coolTime == 0) return;

            string str = string.Format("{0:00} : {1:00}", coolTime / 60, coolTime % 60);
            _tryCoolTime.text = str;
        }

        private void CoolTimeReset()
        {
            string str = string.Format("{0:00} : {1:00}", 0, 0);
            _tryCoolTime.text = str;
        }

        public void OnClickTry()
        {
            // A sweep needs a full saved team, and every saved unit must still be found in the
            // hero list; otherwise one popup is shown and nothing is sent.
            if (_loadedUserDataList == null || _loadedUserDataList.Count < 3)
            {
                BLUtils.CreateDialoguePopInstance(DataString.GetUIString("PVP_player_check_error"));
                return;
            }

            for (int i = 0; i < _loadedUserDataList.Count; i++)
            {
                HeroInfoData infoData = QueryData._HeroInfo.FindHeroInfoUnitName((int)_loadedUserDataList[i]);

                if (infoData == null)
                {
                    BLUtils.CreateDialoguePopInstance(DataString.GetUIString("PVP_player_check_error"));
                    return;
                }
            }

            
            // The cooldown popup uses the local countdown, formatted as minutes : seconds.
            if (_status == eTODSweepStatus.CoolTime)
            {
                string str = string.Format("{0:00} : {1:00}", coolTime / 60, coolTime % 60);
                BLUtils.CreateDialoguePopInstance(DataString.GetUIString("Daily_Dungeon_Tower_CoolTime_Left", "<>value<>", str));

                return;
            }
            else if(_status == eTODSweepStatus.Disable)
            {
                // A Disable row with enough team level either has cleartype other than 1 and gets
                // a notice, or it falls through to the Enable check below without sending
                // anything.
                if(!isStageOpen())
                {
                    BLUtils.CreateDialoguePopInstance(DataString.GetUIString("Daily_Tower_Hero_TeamLevel_Entry_error", "<>value1<>", _data.Daily_Open_TeamLv.ToString()));
                    return;
                }
                else if (_packetInfo.cleartype != 1)
                {
                    BLUtils.CreateDialoguePopInstance(DataString.GetUIString("Daily_Dungeon_Tower_MoppingUp_Noti"));
                    return;
                }
            }


            // Only Enable sends a request; Complete and OtherHero reach this point and do nothing.
            if(_status == eTODSweepStatus.Enable)
            {
                // The saved team is sent in its stored order. The callbacks are nested, so the
                // quest check, tower list refresh and dungeon info refresh finish in that order
                // before the reward popup opens and SetData rebuilds the row.
                ServerControl._RealServer.DailyDungeon_TowerOfMarchClear(_data.Daily_Idx, _data.Battle_Mode_Type_Idx, (int)_loadedUserDataList[0], (int)_loadedUserDataList[1], (int)_loadedUserDataList[2],
                    resultProc =>
                    {
                        QuestProcessMgr.Check_DailyDungeon_Win_Complete((eBattleModeType)_data.Battle_Mode_Type_Idx);

                        ServerControl._RealServer.DailyDungeon_TowerOfMarchList(resultData =>
                        {
                            ServerControl._RealServer.DailyDungeonInfo(result =>
                            {
                                RewardPopup();
                                SetData(_data);
                            });
                        });
                    }
                );


            }
        }

        private void RewardPopup()
        {
            // itemProb holds item indexes and itemCount their counts, kept in the same order so
            // that entry i of each describes one drop.
            List<int> itemProb = new List<int>();
            List<int> itemCount = new List<int>();

            UIPopRewardGet pop = UIManager._Instance.CreateRewardPop(eRewardType.Item, eRewardTitle.congratulations);
            pop._RewardModel.SetRewardComment(DataString.GetUIString("Daily_Dungeon_Tower_Auto_Notice", "<>value<>", DataString.GetUIString(_data.Daily_Difficulty_String_KeyValue)));
            pop._RewardModel.SetBtnLabel(DataString.GetUIString("common_pop_button_ok_button"));


            // The drops are read from the shared daily dungeon state after the refresh calls in
            // OnClickTry have returned.
            List<PacketModel.DropItem> itemInfo = QueryData._DailyDungeon._itemInfo;
            foreach (PacketModel.DropItem item in itemInfo)
            {
                itemProb.Add(item.item_index);
                itemCount.Add(item.item_count);
            }

            pop._RewardModel.SetItem(itemProb.ToArray(), itemCount.ToArray(), (eBattleModeType)_data.Battle_Mode_Type_Idx);
        }
    }
}
