/*
 * Loads the stage monster group table into a dictionary keyed by Monster_Group_Idx and turns each
 * row's ten numbered monster slots into a list of monster entries. Set reads the table once and
 * hands each row to SetMonsterGroup, which fills the list before the group is stored. Entries from
 * other dungeons can be added for group indexes not yet present, and GetData returns null for an
 * unknown group. Reset clears and reloads only the table rows, dropping any entries added from
 * outside.
 */
using Model;
using System.Collections.Generic;


namespace DataTable
{
    public class StageMonsterGroup : IDataTable
    {
        Dictionary<int, DataForm.StageMonsterGroup> _data = new Dictionary<int, DataForm.StageMonsterGroup>();

        public StageMonsterGroup()
        {
        }

        public void Reset()
        {
            _data.Clear();
            this.Set();
        }

        public void Set()
        {
            if (_data.Count > 0)
                return;

            ZeroFormatterLoader<Stage_MonsterGroup, Stage_MonsterGroupList> localFormzer
               = new ZeroFormatterLoader<Stage_MonsterGroup, Stage_MonsterGroupList>();

            localFormzer.Deserialize(eTableDataName.Stage_MonsterGroup.ToString());

            for (int i = 0; i < localFormzer._Tables.Count; i++)
            {
                Stage_MonsterGroup model = localFormzer._Tables[i];

                // Monster_Cnt is copied from the row as it is and is not compared with the number
                // of filled slots built next.
                DataForm.StageMonsterGroup data = new DataForm.StageMonsterGroup()
                {
                    Monster_Group_Idx = model.Monster_Group_Idx,
                    Monster_Cnt = model.Monster_Cnt,

                };

                // The monster list must be filled before the group is stored, so lookups never see
                // a group without its list.
                SetMonsterGroup(model, data);

                // Dictionary.Add throws on a repeated Monster_Group_Idx in the table.
                _data.Add(data.Monster_Group_Idx, data);
            }
        }

        /// <summary>
        /// Walks slots 1 to 10 in order and adds an entry only for a slot whose monster index is
        /// positive. Empty slots are skipped, so list positions do not match slot numbers: if only
        /// slots 2 and 7 are filled, slot 2 sits at position 0 and slot 7 at position 1.
        /// </summary>
        private void SetMonsterGroup(Stage_MonsterGroup model, DataForm.StageMonsterGroup data)
        {
            // A fresh list for each group, so groups never share one list; a row with no filled
            // slot leaves it empty, never null.
            data.MonsterInfoList = new List<DataForm.MonsterInfo>();

            // Each slot copies its index, level, skill level and drop item together; a zero or
            // negative index drops the whole slot even if its other fields are set.
            if (model.Monster_Idx_1 > 0)
            {
                DataForm.MonsterInfo info = new DataForm.MonsterInfo()
                {
                    Monster_Idx = model.Monster_Idx_1,
                    Monster_Level = model.Monster_Level_1,
                    Monster_Skill_Level = model.Monster_Skill_Level_1,
                    Monster_Drop_Item_Idx = model.Monster_Drop_Item_Idx_1,
                };
                // The order of these if blocks sets the order of MonsterInfoList.
                data.MonsterInfoList.Add(info);

            }
            if (model.Monster_Idx_2 > 0)
            {
                DataForm.MonsterInfo info = new DataForm.MonsterInfo()
                {
                    Monster_Idx = model.Monster_Idx_2,
                    Monster_Level = model.Monster_Level_2,
                    Monster_Skill_Level = model.Monster_Skill_Level_2,
                    Monster_Drop_Item_Idx = model.Monster_Drop_Item_Idx_2,
                };
                data.MonsterInfoList.Add(info);
            }
            if (model.Monster_Idx_3 > 0)
            {
                DataForm.MonsterInfo info = new DataForm.MonsterInfo()
                {
                    Monster_Idx = model.Monster_Idx_3,
                    Monster_Level = model.Monster_Level_3,
                    Monster_Skill_Level = model.Monster_Skill_Level_3,
                    Monster_Drop_Item_Idx = model.Monster_Drop_Item_Idx_3,
                };
                data.MonsterInfoList.Add(info);
            }
            if (model.Monster_Idx_4 > 0)
            {
                DataForm.MonsterInfo info = new DataForm.MonsterInfo()
                {
                    Monster_Idx = model.Monster_Idx_4,
                    Monster_Level = model.Monster_Level_4,
                    Monster_Skill_Level = model.Monster_Skill_Level_4,
                    Monster_Drop_Item_Idx = model.Monster_Drop_Item_Idx_4,
                };
                data.MonsterInfoList.Add(info);
            }
            if (model.Monster_Idx_5 > 0)
            {
                DataForm.MonsterInfo info = new DataForm.MonsterInfo()
                {
                    Monster_Idx = model.Monster_Idx_5,
                    Monster_Level = model.Monster_Level_5,
                    Monster_Skill_Level = model.Monster_Skill_Level_5,
                    Monster_Drop_Item_Idx = model.Monster_Drop_Item_Idx_5,
                };
                data.MonsterInfoList.Add(info);

            }
            if (model.Monster_Idx_6 > 0)
            {
                DataForm.MonsterInfo info = new DataForm.MonsterInfo()
                {
                    Monster_Idx = model.Monster_Idx_6,
                    Monster_Level = model.Monster_Level_6,
                    Monster_Skill_Level = model.Monster_Skill_Level_6,
                    Monster_Drop_Item_Idx = model.Monster_Drop_Item_Idx_6,
                };
                data.MonsterInfoList.Add(info);
            }
            if (model.Monster_Idx_7 > 0)
            {
                DataForm.MonsterInfo info = new DataForm.MonsterInfo()
                {
                    Monster_Idx = model.Monster_Idx_7,
                    Monster_Level = model.Monster_Level_7,
                    Monster_Skill_Level = model.Monster_Skill_Level_7,
                    Monster_Drop_Item_Idx = model.Monster_Drop_Item_Idx_7,
                };
                data.MonsterInfoList.Add(info);
            }
            if (model.Monster_Idx_8 > 0)
            {
                DataForm.MonsterInfo info = new DataForm.MonsterInfo()
                {
                    Monster_Idx = model.Monster_Idx_8,
                    Monster_Level = model.Monster_Level_8,
                    Monster_Skill_Level = model.Monster_Skill_Level_8,
                    Monster_Drop_Item_Idx = model.Monster_Drop_Item_Idx_8,
                };
                data.MonsterInfoList.Add(info);
            }
            if (model.Monster_Idx_9 > 0)
            {
                DataForm.MonsterInfo info = new DataForm.MonsterInfo()
                {
                    Monster_Idx = model.Monster_Idx_9,
                    Monster_Level = model.Monster_Level_9,
                    Monster_Skill_Level = model.Monster_Skill_Level_9,
                    Monster_Drop_Item_Idx = model.Monster_Drop_Item_Idx_9,
                };
                data.MonsterInfoList.Add(info);
            }

            // Slot 10 is the last one read, so a group holds at most ten entries.
            if (model.Monster_Idx_10 > 0)
            {
                DataForm.MonsterInfo info = new DataForm.MonsterInfo()
                {
                    Monster_Idx = model.Monster_Idx_10,
                    Monster_Level = model.Monster_Level_10,
                    Monster_Skill_Level = model.Monster_Skill_Level_10,
                    Monster_Drop_Item_Idx = model.Monster_Drop_Item_Idx_10,
                };
                data.MonsterInfoList.Add(info);
            }

        }

        public void AnotherDungeonMonsterGroupAddToStageMonstgerGroup(DataForm.StageMonsterGroup info)
        {
            // The first group stored under an index wins; adding another with the same
            // Monster_Group_Idx does nothing.
            if (!_data.ContainsKey(info.Monster_Group_Idx))
            {
                // The caller's object itself is stored, so later changes the caller makes to it
                // show up in lookups.
                _data.Add(info.Monster_Group_Idx, info);
            }
        }

        public DataForm.StageMonsterGroup GetData(int Monster_Group_Idx)
        {
            // Unknown group indexes return null, so callers must check before reading
            // MonsterInfoList.
            if (!_data.ContainsKey(Monster_Group_Idx))
                return null;

            return _data[Monster_Group_Idx];
        }



    }

}
