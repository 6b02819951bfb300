/*
 * Keeps two client-side clear lists: hero dungeon clear records, which hold a stage index, a
 * remainder count and a clear star, and plain stage clear indices. SetHeroDungeonClearList parses
 * its own payload, but SetNormalStageClearList reads whatever the Parser set up last, so it must
 * follow the matching SetupData call. Start and clear are handed to QueryData._StageInfo. The Add
 * methods append a record only when its stage is absent, and all lookups scan linearly for the
 * first matching stage.
 */
using System.Collections.Generic;
using PacketModel;
using DataTable;
using DataForm;
using Hero_Dungeon_Base = DataTable.Hero_Dungeon_Base;
using Balance = DataForm.Balance;

namespace QueryForm
{
	public class HeroDungeonStageInfo 
	{
        /// <summary>
        /// Replaced wholesale on each parse; the Add methods keep at most one record per stage.
        /// </summary>
        List<HeroDungeonClearList> _heroDungeonClearList = new List<HeroDungeonClearList>();
        List<StageClearIdxList> _stageClearIdxList = new List<StageClearIdxList>();
		
		public void SetHeroDungeonClearList(string data)
        {
            Parser.SetupData(data);
            _heroDungeonClearList = Parser.GetHeroDungeonClearList();
        }

        public void SetNormalStageClearList()
        {
            // No SetupData here, so this depends on the call order around it.
            _stageClearIdxList = Parser.GetStageClearIdxList();
        }

        public void SetHeroDungeonStart(string data)
        {
            // 기존 스테이지 시작 로직으로 통합
            QueryData._StageInfo.SetStageStart(data);
        }

        public void SetHeroDungeonClear(string data)
        {
            // 기존 스테이지 끝 로직으로 통합
            QueryData._StageInfo.SetStageClear(data);
        }

        public List<StageClearIdxList> GetStageClearList()
        {
            return _stageClearIdxList;
        }

        public bool CheckClearStage(int stageIdx)
        {
            for(int i = 0; _stageClearIdxList.Count > i; i++)
            {
                if (_stageClearIdxList[i].Stage_Idx == stageIdx)
                {
                    return true;
                }
            }
            return false;
        }

        public int PlayCount(int heroIdx)
        {
            int playCount = 0;

            Hero_Dungeon_Base heroData = GameData.GetTable<Hero_Dungeon_Base>();
            // Sums Remainder_Count over the hero's stages in Hero_Dungeon_Base; stages with no
            // record add 0, so records of 1 and 2 plus one unplayed stage give 3.
            heroData.GetStageList_Int(heroIdx).ForEach(obj =>
            {
                HeroDungeonClearList clearInfo = _heroDungeonClearList.Find(clearList => clearList.Stage_Idx == obj);

                if(clearInfo != null)
                {
                    playCount += clearInfo.Remainder_Count;
                }
            });

            return playCount;
        }

        public HeroDungeonClearList FindClearHeroStageInfo(int stageIdx)
        {
            for (int i = 0; _heroDungeonClearList.Count > i; i++)
            {
                if (_heroDungeonClearList[i].Stage_Idx == stageIdx)
                {
                    return _heroDungeonClearList[i];
                }
            }
            return null;
        }

        public void AddHeroDungeonClearList(int stageIndex)
        {
            bool checkDuplication = false;

            // Scans the whole list; any match blocks the add.
            foreach (HeroDungeonClearList heroClearInfo in _heroDungeonClearList)
            {
                if (heroClearInfo.Stage_Idx == stageIndex)
                {
                    checkDuplication = true;
                }
            }
            if (!checkDuplication)
            {
                HeroDungeonClearList heroAddClearInfo = new HeroDungeonClearList();
                heroAddClearInfo.Stage_Idx = stageIndex;
                // A locally added record starts at Remainder_Count 2.
                heroAddClearInfo.Remainder_Count = 2;

                _heroDungeonClearList.Add(heroAddClearInfo);
            }
        }

        public void AddDungeonClearList(int stageIndex)
        {
            bool checkDuplication = false;
            foreach (StageClearIdxList stageClearIdxList in _stageClearIdxList)
            {
                if (stageClearIdxList.Stage_Idx == stageIndex)
                {
                    checkDuplication = true;
                }
            }
            if (!checkDuplication)
            {
                StageClearIdxList stageAddClearInfo = new StageClearIdxList();
                stageAddClearInfo.Stage_Idx = stageIndex;

                _stageClearIdxList.Add(stageAddClearInfo);
            }
        }

        public int GetClearStarRate(int stageIdx)
        {
            HeroDungeonClearList stageInfo = _heroDungeonClearList.Find(obj => obj.Stage_Idx == stageIdx);

            // An unknown stage reports 0 stars.
            return stageInfo == null ? 0 : stageInfo.Clear_Star;
        }

        public int RemainCount(int stageIdx)
        {
            // Daily play limit from the balance table; Remainder_Count is subtracted from it here.
            int allCount = GameData.GetBalanceTableValueByInt(Balance.Hero_Dungeon_Day_Play_Number);

            HeroDungeonClearList stageInfo = _heroDungeonClearList.Find(obj => obj.Stage_Idx == stageIdx);


            if(stageInfo == null)
            {
                return allCount;
            }
            else
            {
                // Clamps at 0: with a limit of 5, a count of 2 leaves 3, a count of 5 or more
                // leaves 0, and a stage with no record leaves 5.
                return allCount <= stageInfo.Remainder_Count ? 0 : allCount - stageInfo.Remainder_Count;
            }
        }
    }
}
