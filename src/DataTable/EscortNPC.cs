/*
 * Holds the escort NPC rows as loaded, looks them up by escort index, and turns a row's normal AI
 * type name into an eAINonBattle value.
 */
using System;
using System.Collections.Generic;
using Model;
using DataForm;

namespace DataTable
{
    public class EscortNPC : IDataTable
    {
        private List<Model.Escort_Npc> _data = new List<Model.Escort_Npc>();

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
            ZeroFormatterLoader<Model.Escort_Npc, Model.Escort_NpcList> loader = new ZeroFormatterLoader<Model.Escort_Npc, Model.Escort_NpcList>();

            _data = loader.Deserialize(eTableDataName.Escort_Npc.ToString());
        }

        public Model.Escort_Npc GetData(int index)
        {
            // An index of 0 is treated as 1, so 0 and 1 return the same row.
            if (index == 0) index = 1;

            return _data.Find(obj => obj.Escort_Idx == index);
        }

        public eAINonBattle GetAiNonBattleType(Model.Escort_Npc model)
        {
            // Enum.Parse needs a member name of eAINonBattle; a string that names no member
            // throws.
            return (eAINonBattle)Enum.Parse(typeof(eAINonBattle), model.Escort_Npc_AI_Normal_Type);
        }
    }
}
