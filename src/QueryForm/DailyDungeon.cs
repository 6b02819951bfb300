/*
 * Caches the client's daily dungeon state from server responses and answers questions about it for
 * the UI. Each Set method passes a response string to the shared Parser with SetupData before
 * reading lists from it and refreshes member info. Clear-result methods also apply reward items to
 * the hero data. Dungeon info lists drive per-dungeon cool-down deadlines, play limits and token
 * checks, while the Tower of March list records the three heroes assigned to each stage. Hero
 * lists saved locally per stage are combined with the server's assignments to decide which heroes
 * may enter a tower stage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace QueryForm {
    public class DailyDungeon {
        /// <summary>
        /// Battle mode index of the Tower of March, compared both with dungeon_type and with
        /// Battle_Mode_Group_Idx to pick out tower stages.
        /// </summary>
        private const int TowerOfMarchModeIdx = 210;

        private PacketModel.DailyDungeonDayOfWeek _dayofWeek = new PacketModel.DailyDungeonDayOfWeek();
        private List<PacketModel.DailyDungeonInfo> _DailyDungeonInfo = new List<PacketModel.DailyDungeonInfo>();
        /// <summary>
        /// Tower of March stages from the server, each with its hero slots and token count.
        /// </summary>
        private List<PacketModel.AdvanceTowerList> _DailyDungeon_TowerOfMarchInfo = new List<PacketModel.AdvanceTowerList>();

        public int _resultDailyIdx;
        /// <summary>
        /// Drop items from the latest clear response, replaced on each one.
        /// </summary>
        public List<PacketModel.DropItem> _itemInfo = new List<PacketModel.DropItem>();
        private List<PacketModel.SaveGold> _destroyerGold = new List<PacketModel.SaveGold>();
        /// <summary>
        /// Maps dungeon_type to the local time its cool-down ends; SetCoolTimeInfo adds or
        /// overwrites entries but never removes them, so a type missing from a later list keeps its
        /// old deadline.
        /// </summary>
        private Dictionary<int, DateTime> _coolTimeinfo = new Dictionary<int, DateTime>();
        /// <summary>
        /// Heroes saved locally for other tower stages, rebuilt by CreateSaveList;
        /// IsTowerOfMarchEnter reads it, so CreateSaveList should run first for the stage being
        /// entered.
        /// </summary>
        private List<eUnitName> _towerOfMarchSaveList = new List<eUnitName>();
        /// <summary>
        /// All-clear rewards already received, matched by group_idx in IsAlreadyGetReward.
        /// </summary>
        private List<PacketModel.AdvanceTowerAllClearList> _clearList = new List<PacketModel.AdvanceTowerAllClearList>();

        public PacketModel.DailyDungeonDayOfWeek _DayofWeek {
            get {
                return _dayofWeek;
            }
        }

        public void SetDailyDungeonInfo(string data) {
            // SetupData must come before every Parser getter below, since they read from the data
            // it loaded.
            Parser.SetupData(data);
            QueryData._HeroInfo.UpdateMemberInfo();
            
            _dayofWeek = Parser.GetDailyDungeonDayOfWeek();
            _DailyDungeonInfo = Parser.GetDailyDungeonInfoList();

            SetCoolTimeInfo(_DailyDungeonInfo);
        }

        /// <summary>
        /// Replaces only the list; cool-down deadlines and day of week stay as they were.
        /// </summary>
        public void SetDailyDungeonInfo(List<PacketModel.DailyDungeonInfo> info) {
            _DailyDungeonInfo = info;
        }

        /// <summary>
        /// Loads tower stage assignments and the all-clear list; cool-downs are not touched here.
        /// </summary>
        public void SetDailyDungeonTowerOfMarchListInfo(string data) {
            Parser.SetupData(data);
            QueryData._HeroInfo.UpdateMemberInfo();

            _DailyDungeon_TowerOfMarchInfo = Parser.GetDailyDungeonTowerOfMarchInfoList();
            _clearList = Parser.GetDailyDungeonAllClearList();
        }

        public void SetDailyDungeonDeathRoomClear(string data) {
            // Clearing before reassigning also empties the previous list object for any caller
            // still holding it through the public field.
            _itemInfo.Clear();

            Parser.SetupData(data);
            QueryData._HeroInfo.UpdateMemberInfo();

            _itemInfo = Parser.GetDailyDungeonDropItemList();
            QueryData._HeroInfo.UpdateItem(Parser.GetItemDic(), ItemUpdateType.Reward);

            _DailyDungeonInfo = Parser.GetDailyDungeonInfoList();

            SetCoolTimeInfo(_DailyDungeonInfo);
        }

        public void SetDailyDungeonDestroyerClear(string data) {
            _itemInfo.Clear();

            Parser.SetupData(data);
            QueryData._HeroInfo.UpdateMemberInfo();

            // GetDestroyerGold reads the first entry of this list.
            _destroyerGold = Parser.GetDailyDungeonSaveGoldList();
            _itemInfo = Parser.GetDailyDungeonDropItemList();
            QueryData._HeroInfo.UpdateItem(Parser.GetItemDic(), ItemUpdateType.Reward);

            _DailyDungeonInfo = Parser.GetDailyDungeonInfoList();

            SetCoolTimeInfo(_DailyDungeonInfo);
        }

        public void SetDailyDungeonAdvanceTowerClear(string data) {
            _itemInfo.Clear();

            Parser.SetupData(data);
            QueryData._HeroInfo.UpdateMemberInfo();

            _itemInfo = Parser.GetDailyDungeonDropItemList();
            QueryData._HeroInfo.UpdateItem(Parser.GetItemDic(), ItemUpdateType.Reward);

            _DailyDungeonInfo = Parser.GetDailyDungeonInfoList();

            SetCoolTimeInfo(_DailyDungeonInfo);
        }

        /// <summary>
        /// Applies the reward and refreshes the all-clear list only; tower stage info stays until
        /// the next SetDailyDungeonTowerOfMarchListInfo.
        /// </summary>
        public void SetDailydungeonTowerAllClear(string data) {
            Parser.SetupData(data);
            QueryData._HeroInfo.UpdateMemberInfo();

            QueryData._HeroInfo.UpdateItem(Parser.GetItemDic(), ItemUpdateType.Reward);
            _clearList = Parser.GetDailyDungeonAllClearList();
        }

        private void SetCoolTimeInfo(List<PacketModel.DailyDungeonInfo> infoList) {
            foreach (PacketModel.DailyDungeonInfo info in infoList) {
                if (_coolTimeinfo.ContainsKey(info.dungeon_type)) {
                    // last_play_time is taken as seconds remaining: a value of 90 sets the
                    // deadline 90 seconds from now, and 0 or less makes the dungeon ready at once.
                    _coolTimeinfo[info.dungeon_type] = DateTime.Now.AddSeconds(info.last_play_time);
                } else {
                    _coolTimeinfo.Add(info.dungeon_type, DateTime.Now.AddSeconds(info.last_play_time));
                }
            }
        }

        /// <summary>
        /// True only when every Tower of March table row has a matching server entry with all three
        /// hero slots filled and token_count equal to its non-summed MaxCount; an empty table gives
        /// true. MaxCount is called through the shared QueryData._DailyDungeon instance.
        /// </summary>
        public bool IsTowerAllClear() {
            List<Model.Daily_Base> tableData = GameData.GetTable<DataTable.Daily_Base>().GetTowerOfMarchList();

            foreach (Model.Daily_Base info in tableData) {
                PacketModel.AdvanceTowerList towerInfo = _DailyDungeon_TowerOfMarchInfo.Find(obj => obj.dungeon_type == info.Battle_Mode_Type_Idx);
                if (towerInfo == null) {
                    return false;
                }
                if (towerInfo.hero1 == 0 || towerInfo.hero2 == 0 || towerInfo.hero3 == 0) {
                    return false;
                }
                int maxCount = QueryData._DailyDungeon.MaxCount(info);
                if (maxCount - towerInfo.token_count != 0) {
                    return false;
                }
            }

            return true;
        }

        public bool IsAlreadyGetReward(eBattleModeType type) {
            foreach (PacketModel.AdvanceTowerAllClearList info in _clearList) {
                // The clear list stores the battle mode type's integer value as group_idx.
                if (info.group_idx == (int)type) {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// A dungeon with no recorded deadline counts as not ready.
        /// </summary>
        public bool isCoolTimeEnd(int battleModeTypeIdx) {

            if (_coolTimeinfo.ContainsKey(battleModeTypeIdx) && _coolTimeinfo[battleModeTypeIdx] <= DateTime.Now) {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the seconds left, truncated toward zero, so 59.7 seconds gives 59; negative once
        /// the deadline has passed and 0 when no deadline is recorded.
        /// </summary>
        public int GetCoolTimeToSec(int battleModeTypeIdx) {
            if (_coolTimeinfo.ContainsKey(battleModeTypeIdx)) {
                DateTime time = _coolTimeinfo[battleModeTypeIdx];
                return (int)(time - DateTime.Now).TotalSeconds;
            }
            return 0;
        }

        public bool isDailyDungeonOpen() {
            return true;
        }

        /// <summary>
        /// Indexes the first entry directly, so SetDailyDungeonDestroyerClear must have produced at
        /// least one; an empty list throws ArgumentOutOfRangeException.
        /// </summary>
        public PacketModel.SaveGold GetDestroyerGold() {
            return _destroyerGold[0];
        }

        /// <summary>
        /// For the Tower of March this returns a new combined entry, not a stored one. Its
        /// dungeon_type and last_play_time come from the entry matching dailyIdx, and its
        /// token_count is the sum over every entry whose table row is in the tower group and open
        /// at the player's level. Open tower entries holding 2, 1 and 0 tokens give 3. Other modes
        /// return the first stored entry with that dailyIdx, or null.
        /// </summary>
        public PacketModel.DailyDungeonInfo FindDungeonInfo(int dailyIdx, int idx) {
            if (idx == TowerOfMarchModeIdx) {
                PacketModel.DailyDungeonInfo temp = new PacketModel.DailyDungeonInfo();
                PacketModel.DailyDungeonInfo towerOfMarchInfo = _DailyDungeonInfo.Find(obj => (obj.dungeon_type == TowerOfMarchModeIdx) && (obj.daily_idx == dailyIdx));
                if (towerOfMarchInfo == null) {
                    return null;
                }
                temp.dungeon_type = towerOfMarchInfo.dungeon_type;
                temp.last_play_time = towerOfMarchInfo.last_play_time;
                temp.token_count = 0;
                
                foreach (PacketModel.DailyDungeonInfo info in _DailyDungeonInfo) {
                    Model.Daily_Base modeInfo = GameData.GetTable<DataTable.Daily_Base>().FindToBattleModeTypeIdx(info.dungeon_type);
                    if (modeInfo.Battle_Mode_Group_Idx == TowerOfMarchModeIdx &&
                        QueryData._HeroInfo._MemberInfo.level >= modeInfo.Daily_Open_TeamLv) {
                        temp.token_count += info.token_count;
                    }
                }

                return temp;

            } else {
                foreach (PacketModel.DailyDungeonInfo info in _DailyDungeonInfo) {
                    if (info.daily_idx == dailyIdx) {
                        return info;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Adds the VIP purchase bonus to a base limit. Without allTypeSum the base is the row's
        /// Daily_Max_Clear, so 5 plus a bonus of 2 gives 7. With allTypeSum the base comes from the
        /// table's GetMaxClearCount, and for the Tower of March row the bonus is multiplied by the
        /// number of open tower stages: a base of 15, three open stages and a bonus of 2 give 21.
        /// </summary>
        public int MaxCount(Model.Daily_Base table, bool allTypeSum = false) {
            int tempPlaycount = EnableTOwerOfMarchStage();
            int baseClearCount = (!allTypeSum) ? table.Daily_Max_Clear : GameData.GetTable<DataTable.Daily_Base>().GetMaxClearCount(table);
            int vipAddCount = UIVipManager.Instance.GetMaxContentBuyCount(eVIPContent.dailyDungeonCount);
            int towerOfMarchVipAddCount = (allTypeSum && table.Battle_Mode_Type_Idx == TowerOfMarchModeIdx) ? tempPlaycount * vipAddCount : vipAddCount;

            return baseClearCount + towerOfMarchVipAddCount;
        }

        /// <summary>
        /// Counts stored dungeon entries whose table row is in the tower group and whose open level
        /// the player has reached.
        /// </summary>
        public int EnableTOwerOfMarchStage() {
            int towerCount = 0;
            foreach (PacketModel.DailyDungeonInfo info in _DailyDungeonInfo) {
                Model.Daily_Base modeInfo = GameData.GetTable<DataTable.Daily_Base>().FindToBattleModeTypeIdx(info.dungeon_type);
                if (modeInfo.Battle_Mode_Group_Idx == TowerOfMarchModeIdx &&
                    QueryData._HeroInfo._MemberInfo.level >= modeInfo.Daily_Open_TeamLv) {
                    towerCount += 1;
                }
            }
            return towerCount;
        }

        public PacketModel.AdvanceTowerList FindTowerOfMarchStageInfo(int modeIdx) {
            foreach (PacketModel.AdvanceTowerList info in _DailyDungeon_TowerOfMarchInfo) {
                if (info.dungeon_type == modeIdx) {
                    return info;
                }
            }
            return null;
        }

        /// <summary>
        /// A hero may enter when it is neither assigned to another tower stage nor in the save list
        /// built by CreateSaveList.
        /// </summary>
        public bool IsTowerOfMarchEnter(eUnitName name, int battmodeTypeIdx, Model.Daily_Base tableData) {
            return !IsTowerOfMarchClearByAllModeCheck(name, battmodeTypeIdx, tableData) && !_towerOfMarchSaveList.Contains(name);
        }

        /// <summary>
        /// Looks for the hero in every tower stage except battmodeTypeIdx. The same tableData row
        /// is passed for each stage's unit list, so the clear and open checks use that row's limit
        /// and level.
        /// </summary>
        public bool IsTowerOfMarchClearByAllModeCheck(eUnitName name, int battmodeTypeIdx, Model.Daily_Base tableData) {
            bool isFind = false;

            foreach (PacketModel.AdvanceTowerList packetInfo in _DailyDungeon_TowerOfMarchInfo) {
                // The unit list is loaded for every entry, including those skipped just below.
                List<eUnitName> unitList = GetTowerUnitList(packetInfo, packetInfo.daily_idx, tableData);

                if (isFind) {
                    continue;
                }

                if (packetInfo.dungeon_type == battmodeTypeIdx) {
                    continue;
                }

                void action(eUnitName obj) {
                    if (obj == name) {
                        isFind = true;
                    }
                }

                unitList.ForEach(action);
            }

            return isFind;
        }

        public List<eUnitName> GetTowerUnitList(PacketModel.AdvanceTowerList packetInfo, int dailyIdx, Model.Daily_Base tableData) {
            // A locally saved list takes precedence. Server hero slots are used only when nothing
            // is saved and the stage is both cleared and open, and slots of 0 or less are left
            // out.
            List<eUnitName> unitName = BLUtils.LoadUnitList(BLUtils.GetTowerOfMarchSaveFileName(dailyIdx));

            if (unitName.Count == 0 && IsCleared(packetInfo, tableData) && isStageOpen(tableData)) {
                if (0 < packetInfo.hero1) {
                    unitName.Add((eUnitName)packetInfo.hero1);
                }
                if (0 < packetInfo.hero2) {
                    unitName.Add((eUnitName)packetInfo.hero2);
                }
                if (0 < packetInfo.hero3) {
                    unitName.Add((eUnitName)packetInfo.hero3);
                }
            }

            return unitName;
        }

        private bool IsCleared(PacketModel.AdvanceTowerList packetInfo, Model.Daily_Base tableData) {
            int maxCount = QueryData._DailyDungeon.MaxCount(tableData);
            // Cleared means token_count has reached the non-summed MaxCount exactly.
            return maxCount - packetInfo.token_count == 0;
        }
        public bool isStageOpen(Model.Daily_Base tableData) {
            return tableData.Daily_Open_TeamLv <= QueryData._HeroInfo._MemberInfo.level;
        }

        public PacketModel.AdvanceTowerList GetAdvenceTowerList(eUnitName name) {
            foreach (PacketModel.AdvanceTowerList info in _DailyDungeon_TowerOfMarchInfo) {
                if (info.hero1 == (int)name || info.hero2 == (int)name || info.hero3 == (int)name) {
                    return info;
                }
            }
            return null;
        }

        public bool IsTowerOfMarchClear(int modeIdx, eUnitName name) {
            foreach (PacketModel.AdvanceTowerList info in _DailyDungeon_TowerOfMarchInfo) {
                if (info.dungeon_type == modeIdx) {
                    if (info.hero1 == (int)name || info.hero2 == (int)name || info.hero3 == (int)name) {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Rebuilds the save list from the locally saved heroes of every tower stage except
        /// dailyIdx, so heroes used on those stages are blocked from this one.
        /// </summary>
        public void CreateSaveList(int dailyIdx) {
            _towerOfMarchSaveList.Clear();
            List<Model.Daily_Base> tableData = GameData.GetTable<DataTable.Daily_Base>().GetTowerOfMarchList();

            foreach (Model.Daily_Base info in tableData) {
                if (info.Daily_Idx == dailyIdx) {
                    continue;
                }
                AddSaveList(info.Daily_Idx);
            }
        }
        private void AddSaveList(int dailyIdx) {
            // The key is the constant prefix followed by the daily index, so index 3 appends 3.
            string towerDailyIdxKey = string.Format("{0}{1}", ConstValues.FileSave._file_save_select_DailyDungeon_TowerOfMarch_Hero_Key, dailyIdx);
            List<eUnitName> unitList = BLUtils.LoadUnitList(towerDailyIdxKey);

            if (unitList.Count == 0) {
                return;
            }

            foreach (eUnitName name in unitList) {
                // Skips duplicates, so a hero saved for two stages appears once.
                if (!_towerOfMarchSaveList.Contains(name)) {
                    _towerOfMarchSaveList.Add(name);
                }
            }
        }

        public bool IsNoti() {
            // Below the main daily dungeon open level no notice is shown, whatever the state of
            // the individual dungeons.
            int level = BLUtils.GetContentOpenLevel(eBattleModeType.Daily_Dungeon_Main);
            if (level > QueryData._HeroInfo._MemberInfo.level) {
                return false;
            }

            return (IsNoti(eBattleModeType.Daily_Dungeon_Tower_Main) ||
                    IsNoti(eBattleModeType.Daily_Dungeon_DeathRoom) ||
                    IsNoti(eBattleModeType.Daily_Dungeon_Destroyer));
        }

        public bool IsNoti(eBattleModeType type) {
            switch (type) {
                case eBattleModeType.Daily_Dungeon_Tower_Main:
                    
                    // Once the all-clear reward is taken, the lobby notice flag is ignored and
                    // only remaining plays count.
                    if(QueryData._DailyDungeon.IsAlreadyGetReward(eBattleModeType.Daily_Dungeon_Tower_Main) == true) {
                        return IsHaveDungeonToken(eBattleModeType.Daily_Dungeon_Tower_Main);
                    }

                    return QueryData._HeroInfo._mainLobbyNotice.daily_dungeon_notice > 0 || 
                        IsHaveDungeonToken(eBattleModeType.Daily_Dungeon_Tower_Main);

                case eBattleModeType.Daily_Dungeon_DeathRoom:
                    return IsHaveDungeonToken(eBattleModeType.Daily_Dungeon_DeathRoom);
                case eBattleModeType.Daily_Dungeon_Destroyer:
                    return IsHaveDungeonToken(eBattleModeType.Daily_Dungeon_Destroyer);
                default:
                    return false;
            }
        }

        /// <summary>
        /// Looks up today's table row for the type and returns true while plays remain. Below the
        /// row's open level both counts stay 0, so the result is false. With no server entry, the
        /// table's GetMaxClearCount is compared with Daily_Max_Clear. Otherwise token_count is
        /// compared with the summed MaxCount: 21 minus 18 leaves 3, so true.
        /// </summary>
        private bool IsHaveDungeonToken(eBattleModeType type) {
            DataTable.Daily_Base tableData = GameData.GetTable<DataTable.Daily_Base>();
            Model.Daily_Base foundTable = tableData.FindToDayOfWeek(_DayofWeek.dayofweek, (int)type);

            int playCount = 0;
            int maxCount = 0;
            if (QueryData._HeroInfo._MemberInfo.level >= foundTable.Daily_Open_TeamLv) {
                // Passing Battle_Mode_Type_Idx makes the Tower of March use the combined token
                // count from FindDungeonInfo.
                PacketModel.DailyDungeonInfo info = FindDungeonInfo(foundTable.Daily_Idx, foundTable.Battle_Mode_Type_Idx);
                playCount = (info == null) ? tableData.GetMaxClearCount(foundTable) : info.token_count;
                maxCount = (info == null) ? foundTable.Daily_Max_Clear : MaxCount(foundTable,true);
            }
            
            return (maxCount - playCount) > 0;
        }
    }
}
