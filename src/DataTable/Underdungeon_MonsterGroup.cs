/*
 * Loads the underdungeon monster group rows and converts each into a StageMonsterGroup that is
 * registered with the shared StageMonsterGroup table. The conversion reads the row's ten numbered
 * monster slots and keeps only the filled ones to build the group's MonsterInfoList. The raw rows
 * stay in this table for lookup by group index. Set reloads and registers every row again on each
 * call.
 */
using Model;
using System.Collections.Generic;

using ZeroFormatter;
using DataForm;

namespace DataTable
{
    public class Underdungeon_MonsterGroup : IDataTable
    {
        /// <summary>
        /// Holds the deserialized rows. Set replaces the whole list rather than appending to it.
        /// </summary>
        List<Model.Underdungeon_MonsterGroup> _data = new List<Model.Underdungeon_MonsterGroup>();


        public void Reset()
        {
            _data.Clear();
            Set();
        }
        public void Set()
        {
            var loader = new ZeroFormatterLoader<Model.Underdungeon_MonsterGroup, Model.Underdungeon_MonsterGroupList>();
            _data = loader.Deserialize(eTableDataName.Underdungeon_MonsterGroup.ToString());

            _data.ForEach(obj => {
                DataForm.StageMonsterGroup data = new DataForm.StageMonsterGroup();

                // Monster_Cnt is copied as stored and is not compared with the number of filled
                // slots.
                data.Monster_Group_Idx = obj.Monster_Group_Idx;
                data.Monster_Cnt = obj.Monster_Cnt;

                // Passed by ref because SetMonsterGroup assigns a new list to the field, replacing
                // whatever MonsterInfoList held before.
                SetMonsterGroup(obj, ref data.MonsterInfoList);

                // Registration happens for each row right after conversion, so the
                // StageMonsterGroup table must be reachable through GameData while Set runs.
                GameData.GetTable<StageMonsterGroup>().AnotherDungeonMonsterGroupAddToStageMonstgerGroup(data);
            });
        }

        private void SetMonsterGroup(Model.Underdungeon_MonsterGroup model, ref List<MonsterInfo> data)
        {
            // Starts from an empty list, so a row with no filled slots gives an empty
            // MonsterInfoList, not null.
            data = new List<MonsterInfo>();
            // A slot counts only when its Monster_Idx is above zero, and its level, skill level
            // and drop item come from the same slot number. Example: Idx_1 = 501, Idx_2 = 0 and
            // Idx_3 = 502 give two entries, 501 then 502, with no gap left for slot 2.
            if (model.Monster_Idx_1 > 0)
            {
                MonsterInfo info = new MonsterInfo()
                {
                    Monster_Idx = model.Monster_Idx_1,
                    Monster_Level = model.Monster_Level_1,
                    Monster_Skill_Level = model.Monster_Skill_Level_1,
                    Monster_Drop_Item_Idx = model.Monster_Drop_Item_Idx_1,
                };
                data.Add(info);
            }
            if (model.Monster_Idx_2 > 0)
            {
                MonsterInfo info = new MonsterInfo()
                {
                    Monster_Idx = model.Monster_Idx_2,
                    Monster_Level = model.Monster_Level_2,
                    Monster_Skill_Level = model.Monster_Skill_Level_2,
                    Monster_Drop_Item_Idx = model.Monster_Drop_Item_Idx_2,
                };
                data.Add(info);
            }
            if (model.Monster_Idx_3 > 0)
            {
                MonsterInfo info = new MonsterInfo()
                {
                    Monster_Idx = model.Monster_Idx_3,
                    Monster_Level = model.Monster_Level_3,
                    Monster_Skill_Level = model.Monster_Skill_Level_3,
                    Monster_Drop_Item_Idx = model.Monster_Drop_Item_Idx_3,
                };
                data.Add(info);
            }
            if (model.Monster_Idx_4 > 0)
            {
                MonsterInfo info = new MonsterInfo()
                {
                    Monster_Idx = model.Monster_Idx_4,
                    Monster_Level = model.Monster_Level_4,
                    Monster_Skill_Level = model.Monster_Skill_Level_4,
                    Monster_Drop_Item_Idx = model.Monster_Drop_Item_Idx_4,
                };
                data.Add(info);
            }

            // Each slot is tested on its own, so an empty slot does not stop later slots from
            // being read.
            if (model.Monster_Idx_5 > 0)
            {
                MonsterInfo info = new MonsterInfo()
                {
                    Monster_Idx = model.Monster_Idx_5,
                    Monster_Level = model.Monster_Level_5,
                    Monster_Skill_Level = model.Monster_Skill_Level_5,
                    Monster_Drop_Item_Idx = model.Monster_Drop_Item_Idx_5,
                };
                data.Add(info);
            }
            if (model.Monster_Idx_6 > 0)
            {
                MonsterInfo info = new MonsterInfo()
                {
                    Monster_Idx = model.Monster_Idx_6,
                    Monster_Level = model.Monster_Level_6,
                    Monster_Skill_Level = model.Monster_Skill_Level_6,
                    Monster_Drop_Item_Idx = model.Monster_Drop_Item_Idx_6,
                };
                data.Add(info);
            }
            if (model.Monster_Idx_7 > 0)
            {
                MonsterInfo info = new MonsterInfo()
                {
                    Monster_Idx = model.Monster_Idx_7,
                    Monster_Level = model.Monster_Level_7,
                    Monster_Skill_Level = model.Monster_Skill_Level_7,
                    Monster_Drop_Item_Idx = model.Monster_Drop_Item_Idx_7,
                };
                data.Add(info);
            }
            if (model.Monster_Idx_8 > 0)
            {
                MonsterInfo info = new MonsterInfo()
                {
                    Monster_Idx = model.Monster_Idx_8,
                    Monster_Level = model.Monster_Level_8,
                    Monster_Skill_Level = model.Monster_Skill_Level_8,
                    Monster_Drop_Item_Idx = model.Monster_Drop_Item_Idx_8,
                };
                data.Add(info);
            }
            if (model.Monster_Idx_9 > 0)
            {
                MonsterInfo info = new MonsterInfo()
                {
                    Monster_Idx = model.Monster_Idx_9,
                    Monster_Level = model.Monster_Level_9,
                    Monster_Skill_Level = model.Monster_Skill_Level_9,
                    Monster_Drop_Item_Idx = model.Monster_Drop_Item_Idx_9,
                };
                data.Add(info);
            }
            // Slot 10 is the last one read, so a group holds at most ten monsters.
            if (model.Monster_Idx_10 > 0)
            {
                MonsterInfo info = new MonsterInfo()
                {
                    Monster_Idx = model.Monster_Idx_10,
                    Monster_Level = model.Monster_Level_10,
                    Monster_Skill_Level = model.Monster_Skill_Level_10,
                    Monster_Drop_Item_Idx = model.Monster_Drop_Item_Idx_10,
                };
                data.Add(info);
            }
        }

        /// <summary>
        /// Returns the raw table row, not the converted StageMonsterGroup. If group indices repeat,
        /// the first match wins.
        /// </summary>
        public Model.Underdungeon_MonsterGroup GetTable(int monsterGroupIdx)
        {
            return _data.Find(obj => obj.Monster_Group_Idx == monsterGroupIdx);
        }

    }

}
