/*
 * Keeps every weapon skin buff row in a list that Set loads once, and answers queries by hero
 * index. Reset clears the list so that Set reloads it, and both lookups scan the whole list.
 */
using System.Collections.Generic;
using Model;

namespace DataTable
{
    public class Weapon_Skin_Buff : IDataTable
    {
        List<Model.Weapon_Skin_Buff> _data = new List<Model.Weapon_Skin_Buff>();


        public Weapon_Skin_Buff() { }
        public void Reset() 
        {
            _data.Clear();
            Set();
        }
        public void Set()
        {
            if (_data.Count > 0)
                return;

            ZeroFormatterLoader<Model.Weapon_Skin_Buff, Model.Weapon_Skin_BuffList> loader = new ZeroFormatterLoader<Model.Weapon_Skin_Buff, Model.Weapon_Skin_BuffList>();
            List<Model.Weapon_Skin_Buff> dataList = loader.Deserialize(eTableDataName.Weapon_Skin_Buff.ToString());
            dataList.ForEach(obj =>
            {
                _data.Add(obj);

            });
        }

        public List<Model.Weapon_Skin_Buff> GetBuffList(int heroIdx)
        {
            List<Model.Weapon_Skin_Buff> buffList = new List<Model.Weapon_Skin_Buff>();
            // Builds a new list on each call, which is empty when the hero has no rows.
            _data.ForEach(obj => 
            {
                if (obj.Hero_Idx == heroIdx)
                    buffList.Add(obj);
            });

            return buffList;
        }

        public int GetPassiveIndex(int heroIdx, int buffGrade)
        {
            // Takes the first row matching both hero and total weapon grade. A result of 0 stands
            // for no passive skill when nothing matches.
            Model.Weapon_Skin_Buff buff = _data.Find(o => o.Hero_Idx == heroIdx && o.Total_Weapon_Grade == buffGrade);
            return (null != buff ? buff.Weapon_Buff_P_Skill_Idx : 0);
        }
    }
}
