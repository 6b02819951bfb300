/*
 * Loads daily monster group rows, each with up to ten monster slots, and keeps them by
 * Monster_Group_Idx. SetMonsterGroup turns the numbered slot columns into a MonsterInfo list. Each
 * group is then copied into a DataForm.StageMonsterGroup and handed to the StageMonsterGroup
 * table, so stage code can resolve daily monster groups the same way as its own.
 */
using Model;
using System.Collections.Generic;
using DataForm;

namespace DataTable
{
    public class Daily_MonsterGroup : IDataTable
    {
        /// <summary>
        /// Monster_Group_Idx to the converted group with its monster list.
        /// </summary>
        private Dictionary<int, DataForm.Daily_MonsterGroup> _data = new Dictionary<int, DataForm.Daily_MonsterGroup>();

        public Daily_MonsterGroup()
        {

        }
        /// <summary>
        /// Reset Table Data
        /// </summary>
        public void Reset()
        {
            _data.Clear();
            Set();
        }
        /// <summary>
        /// Set Table Data
        /// </summary>
        public void Set()
        {
            // There is no row-count guard; only Reset clears _data before a reload.
            var zeroReader = new ZeroFormatterLoader<Model.Daily_MonsterGroup, Model.Daily_MonsterGroupList>();

            // The return value is ignored; rows are read from the loader's _Tables afterwards.
            zeroReader.Deserialize(eTableDataName.Daily_MonsterGroup.ToString());

            for (int i = 0; i < zeroReader._Tables.Count; i++)
            {
                Model.Daily_MonsterGroup table = zeroReader._Tables[i];
                DataForm.Daily_MonsterGroup data = new DataForm.Daily_MonsterGroup();

                data.Monster_Group_Idx = table.Monster_Group_Idx;
                data.Monster_Cnt = table.Monster_Cnt;
                // Must run before the stage copy below, which takes data.MonsterInfoList.
                SetMonsterGroup(table, data);

                // Dictionary.Add throws on a repeated Monster_Group_Idx, which also happens if Set
                // runs twice without Reset.
                _data.Add(data.Monster_Group_Idx, data);

                //DataForm.StageMonsterGroup 으로 변환하여 Stage에 추가함.
                #region 다른 컨텐츠에서 Model.Daily_MonsterGroup -> DataForm.StageMonsterGroup 전환하여 추가
                DataForm.StageMonsterGroup outData;
                outData = new DataForm.StageMonsterGroup();
                outData.Monster_Group_Idx = data.Monster_Group_Idx;
                outData.Monster_Cnt = data.Monster_Cnt;
                
                // The same list object is assigned, so both records refer to one list and a change
                // through either shows in both.
                outData.MonsterInfoList = data.MonsterInfoList;

                // Each group is handed over right after conversion, in table order.
                GameData.GetTable<StageMonsterGroup>().AnotherDungeonMonsterGroupAddToStageMonstgerGroup(outData);
                #endregion 다른 컨텐츠에서 Model.Daily_MonsterGroup -> DataForm.StageMonsterGroup 전환하여 추가
            }
        }

        /// <summary>
        /// Builds the monster list from slots 1 to 10 in slot order, skipping any slot whose
        /// Monster_Idx is zero or below. Slots 3001, 0, 3002 give two entries, so a position in the
        /// list need not equal the slot number. Monster_Cnt is copied separately and is not
        /// compared with the list length.
        /// </summary>
        private void SetMonsterGroup(Model.Daily_MonsterGroup model, DataForm.Daily_MonsterGroup data)
        {
            // A fresh list is created on each call, so nothing from an earlier list carries over.
            data.MonsterInfoList = new List<DataForm.MonsterInfo>();

            // A skipped slot drops its level, skill level and drop item too, even if those columns
            // hold values.
            if (model.Monster_Idx_1 > 0)
            {
                // Each entry copies the four columns of the same slot number.
                DataForm.MonsterInfo monster = new DataForm.MonsterInfo
                {
                    Monster_Idx = model.Monster_Idx_1,
                    Monster_Level = model.Monster_Level_1,
                    Monster_Skill_Level = model.Monster_Skill_Level_1,
                    Monster_Drop_Item_Idx = model.Monster_Drop_Item_Idx_1
                };
                data.MonsterInfoList.Add(monster);
            }

            if (model.Monster_Idx_2 > 0)
            {
                DataForm.MonsterInfo monster = new DataForm.MonsterInfo
                {
                    Monster_Idx = model.Monster_Idx_2,
                    Monster_Level = model.Monster_Level_2,
                    Monster_Skill_Level = model.Monster_Skill_Level_2,
                    Monster_Drop_Item_Idx = model.Monster_Drop_Item_Idx_2
                };
                data.MonsterInfoList.Add(monster);
            }

            if (model.Monster_Idx_3 > 0)
            {
                DataForm.MonsterInfo monster = new DataForm.MonsterInfo
                {
                    Monster_Idx = model.Monster_Idx_3,
                    Monster_Level = model.Monster_Level_3,
                    Monster_Skill_Level = model.Monster_Skill_Level_3,
                    Monster_Drop_Item_Idx = model.Monster_Drop_Item_Idx_3
                };
                data.MonsterInfoList.Add(monster);
            }

            if (model.Monster_Idx_4 > 0)
            {
                DataForm.MonsterInfo monster = new DataForm.MonsterInfo
                {
                    Monster_Idx = model.Monster_Idx_4,
                    Monster_Level = model.Monster_Level_4,
                    Monster_Skill_Level = model.Monster_Skill_Level_4,
                    Monster_Drop_Item_Idx = model.Monster_Drop_Item_Idx_4
                };
                data.MonsterInfoList.Add(monster);
            }

            if (model.Monster_Idx_5 > 0)
            {
                DataForm.MonsterInfo monster = new DataForm.MonsterInfo
                {
                    Monster_Idx = model.Monster_Idx_5,
                    Monster_Level = model.Monster_Level_5,
                    Monster_Skill_Level = model.Monster_Skill_Level_5,
                    Monster_Drop_Item_Idx = model.Monster_Drop_Item_Idx_5
                };
                data.MonsterInfoList.Add(monster);
            }

            if (model.Monster_Idx_6 > 0)
            {
                DataForm.MonsterInfo monster = new DataForm.MonsterInfo
                {
                    Monster_Idx = model.Monster_Idx_6,
                    Monster_Level = model.Monster_Level_6,
                    Monster_Skill_Level = model.Monster_Skill_Level_6,
                    Monster_Drop_Item_Idx = model.Monster_Drop_Item_Idx_6
                };
                data.MonsterInfoList.Add(monster);
            }

            if (model.Monster_Idx_7 > 0)
            {
                DataForm.MonsterInfo monster = new DataForm.MonsterInfo
                {
                    Monster_Idx = model.Monster_Idx_7,
                    Monster_Level = model.Monster_Level_7,
                    Monster_Skill_Level = model.Monster_Skill_Level_7,
                    Monster_Drop_Item_Idx = model.Monster_Drop_Item_Idx_7
                };
                data.MonsterInfoList.Add(monster);
            }

            if (model.Monster_Idx_8 > 0)
            {
                DataForm.MonsterInfo monster = new DataForm.MonsterInfo
                {
                    Monster_Idx = model.Monster_Idx_8,
                    Monster_Level = model.Monster_Level_8,
                    Monster_Skill_Level = model.Monster_Skill_Level_8,
                    Monster_Drop_Item_Idx = model.Monster_Drop_Item_Idx_8
                };
                data.MonsterInfoList.Add(monster);
            }

            if (model.Monster_Idx_9 > 0)
            {
                DataForm.MonsterInfo monster = new DataForm.MonsterInfo
                {
                    Monster_Idx = model.Monster_Idx_9,
                    Monster_Level = model.Monster_Level_9,
                    Monster_Skill_Level = model.Monster_Skill_Level_9,
                    Monster_Drop_Item_Idx = model.Monster_Drop_Item_Idx_9
                };
                data.MonsterInfoList.Add(monster);
            }

            // Slot 10 is the last, so a group holds at most ten monsters.
            if (model.Monster_Idx_10 > 0)
            {
                DataForm.MonsterInfo monster = new DataForm.MonsterInfo
                {
                    Monster_Idx = model.Monster_Idx_10,
                    Monster_Level = model.Monster_Level_10,
                    Monster_Skill_Level = model.Monster_Skill_Level_10,
                    Monster_Drop_Item_Idx = model.Monster_Drop_Item_Idx_10
                };
                data.MonsterInfoList.Add(monster);
            }
        }
    }
}
