/*
 * Loads the Guild_Buff table once and finds buff rows by buff index, or by hero passive skill base
 * index and level. GuildBuffFirst and GuildBuffLast return the first and last rows in table order
 * for one skill base index. These are that skill's lowest and highest levels only if its rows are
 * stored in ascending level order.
 */
using System.Collections.Generic;
using Model;
using UnityEngine;

namespace DataTable
{
    public class Guild_Buff : IDataTable
    {
        private List<Model.Guild_Buff> _data = new List<Model.Guild_Buff>();

        public void Reset()
        {
            _data.Clear();
            Set();
        }

        public void Set()
        {
            if (_data.Count > 0)
            {
                return;
            }
            
            ZeroFormatterLoader<Model.Guild_Buff, Guild_BuffList> loader = new ZeroFormatterLoader<Model.Guild_Buff, Guild_BuffList>();
            _data = loader.Deserialize(eTableDataName.Guild_Buff.ToString());
        }

        public List<Model.Guild_Buff> GetData()
        {
            return _data;
        }

        public Model.Guild_Buff GetData(int idx)
        {
            // Matches on GBuff_Idx; returns null when no row has that index.
            return _data.Find(o => o.GBuff_Idx == idx);
        }

        public Model.Guild_Buff GetData(int hero_P_Skill_Base_Idx, int buff_Level)
        {
            // Both the skill base index and the level must match; returns null when that level is
            // absent for the skill.
            return _data.Find(o => o.Hero_P_Skill_Base_Idx == hero_P_Skill_Base_Idx && o.GBuff_Level == buff_Level);
        }

        public Model.Guild_Buff GuildBuffFirst(int idx)
        {
            return _data.Find(o => o.Hero_P_Skill_Base_Idx == idx);
        }
        
        public Model.Guild_Buff GuildBuffLast(int idx)
        {
            return _data.FindLast(o => o.Hero_P_Skill_Base_Idx == idx);
        }
       
        
        public Model.Guild_Buff GuildBuffCurrent(int level, int idx)
        {
           // Same search as the two-argument GetData, with the parameters in the opposite order:
           // level first, then skill base index.
           return _data.Find(o => o.GBuff_Level == level && o.Hero_P_Skill_Base_Idx == idx);
        }
    }
}
