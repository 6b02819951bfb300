/*
 * Holds hero dungeon stage rows and answers two kinds of query: the stage list for a hero, and the
 * difficulty, entry level and hero of a stage. GetStageList_Stage builds on GetStageList_Int and
 * resolves each stage index through the shared StageInfo table. Stage lookups use the first row
 * with that stage index. Set loads once into an empty list, and Reset clears it first.
 */
using System.Collections.Generic;
using Model;

namespace DataTable
{
    public class Hero_Dungeon_Base : IDataTable
    {
        private List<global::Model.Hero_Dungeon_Base> _data = new List<global::Model.Hero_Dungeon_Base>();

        public void Reset()
        {
            _data.Clear();
            Set();
        }

        public void Set()
        {
            if (_data.Count > 0)
                return;

            ZeroFormatterLoader<global::Model.Hero_Dungeon_Base, global::Model.Hero_Dungeon_BaseList> loder = new ZeroFormatterLoader<global::Model.Hero_Dungeon_Base, global::Model.Hero_Dungeon_BaseList>();


            _data = loder.Deserialize(eTableDataName.Hero_Dungeon_Base.ToString());
        }

        public List<int> GetStageList_Int(int heroIdx)
        {
            List<int> stageList = new List<int>();

            // FindAll keeps table row order, so stages come back in the order the table lists
            // them.
            var datas = _data.FindAll(obj => obj.Hero_Idx == heroIdx);

            datas.ForEach(val =>
            {
                stageList.Add(val.Stage_Idx);
            });

            return stageList;
        }

        public List<DataForm.StageInfo> GetStageList_Stage(int heroIdx)
        {
            List<DataForm.StageInfo> stageList = new List<DataForm.StageInfo>();
            var stages = GameData.GetTable<StageInfo>();
            var indexList = GetStageList_Int(heroIdx);

            indexList.ForEach(obj =>
            {
                var data = stages.GetData(obj);

                // Stage indexes the StageInfo table does not know are dropped, so this list can be
                // shorter than GetStageList_Int.
                if (data != null)
                    stageList.Add(data);
            });

            return stageList;
        }

        public ePveDifficult GetDifficulty(int stageIdx)
        {
            var data = _data.Find(obj => obj.Stage_Idx == stageIdx);
            // stageIdx must exist in the table, since a null data makes this access throw; the int
            // column is cast straight to ePveDifficult.
            return (ePveDifficult)data.Difficulty_Type_Idx;
        }

        public int GetEntryLevel(int stageIdx)
        {
            var data = _data.Find(obj => obj.Stage_Idx == stageIdx);
            // Same rule as GetDifficulty: the stage index must have a row.
            return data.Entry_Level;
        }

        public int GetHeroIdx(int stageIdx)
        {
            var data = _data.Find(obj => obj.Stage_Idx == stageIdx);
            return data.Hero_Idx;

        }

        public List<global::Model.Hero_Dungeon_Base> GetDatas()
        {
            // Hands out the list itself, not a copy.
            return _data;
        }
    }
}
