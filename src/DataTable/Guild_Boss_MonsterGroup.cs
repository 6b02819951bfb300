/*
 * Loads the Guild_Boss_MonsterGroup table and turns each row into a DataForm.StageMonsterGroup
 * added to the shared StageMonsterGroup table, so guild boss groups are found through the common
 * stage lookup. Each group carries at most one MonsterInfo, built from the row's first monster
 * slot. Set has no already-loaded check, so each call reloads and re-registers every row. GetTable
 * finds the raw row by group index.
 */
using System.Collections.Generic;
using Model;
using UnityEngine;
using DataForm;

namespace DataTable
{
    public class Guild_Boss_MonsterGroup : IDataTable 
    {
        private  List<Model.Guild_Boss_MonsterGroup> _data = new List<Model.Guild_Boss_MonsterGroup>();

        public void Reset()
        {
            _data.Clear();
            Set();
        }

        public void Set()
        {
            ZeroFormatterLoader<Model.Guild_Boss_MonsterGroup, Guild_Boss_MonsterGroupList> loader = new ZeroFormatterLoader<Model.Guild_Boss_MonsterGroup, Guild_Boss_MonsterGroupList>();
            _data = loader.Deserialize(eTableDataName.Guild_Boss_MonsterGroup.ToString());

            _data.ForEach(obj =>
            {
                // Group index and monster count come straight from the row; SetMonsterGroup fills
                // the monster list.
                var monsterGroup = new DataForm.StageMonsterGroup();
                monsterGroup.Monster_Group_Idx = obj.Guild_Boss_Group_Idx;
                monsterGroup.Monster_Cnt = obj.Guild_Boss_Monster_Cnt;

                // Passed by ref because SetMonsterGroup replaces the field with a new list instead
                // of adding to the one already there.
                SetMonsterGroup(obj, ref monsterGroup.MonsterInfoList);

                var table = GameData.GetTable<StageMonsterGroup>();
                table.AnotherDungeonMonsterGroupAddToStageMonstgerGroup(monsterGroup);
            });
        }
        
        void SetMonsterGroup(Model.Guild_Boss_MonsterGroup model, ref List<MonsterInfo> data)
        {
            // Starting from a new list drops anything the field held before.
            data = new List<MonsterInfo>();

            // A slot-1 index of 0 or less means no monster, which leaves the group with an empty
            // list.
            if (model.Guild_Boss_Monster_Idx_1 > 0)
            {
                // The level and skill level come from slot 1, and the drop item is set to 0 for
                // every guild boss monster.
                var monsterInfo = new MonsterInfo
                {
                    Monster_Idx = model.Guild_Boss_Monster_Idx_1,
                    Monster_Level = model.Guild_Boss_Monster_Level_1,
                    Monster_Skill_Level = model.Guild_Boss_Monster_Skill_Level_1,
                    Monster_Drop_Item_Idx = 0
                };

                data.Add(monsterInfo);
            }
        }

        public Model.Guild_Boss_MonsterGroup GetTable(int monsterGroupIdx)
        {
            // Returns the first row with this group index, or null if there is none.
            return _data.Find( obj => obj.Guild_Boss_Group_Idx == monsterGroupIdx);
        }
    }
}
