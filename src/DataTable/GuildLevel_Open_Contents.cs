/*
 * Loads the guild-level unlock table once into a list. It answers four questions from that list:
 * whether a battle mode or area can be entered at a given level, whether the mode shows a lobby
 * button, and what level opens the mode. Set fills the list only while it is empty, so Reset must
 * clear the list first to force a reload. Every query is a linear Find over the list and uses the
 * first row that matches.
 */
using System.Collections.Generic;
using UnityEngine;
using Model;

namespace DataTable
{
    public class GuildLevel_Open_Contents : IDataTable
    {
        /// <summary>
        /// Set fills this from the deserialized table by replacing the whole list, not by appending
        /// to it.
        /// </summary>
        private List<global::Model.GuildLevel_Open_Contents> _datas = new List<global::Model.GuildLevel_Open_Contents>();

        public void Reset()
        {
            // Clearing is what lets the following Set get past its empty-list guard and load
            // again.
            _datas.Clear();
            Set();
        }

        public void Set()
        {
            // Once the list holds rows, repeated Set calls do nothing.
            if (_datas.Count > 0)
                return;

            ZeroFormatterLoader<global::Model.GuildLevel_Open_Contents, global::Model.GuildLevel_Open_ContentsList> loder =
                new ZeroFormatterLoader<global::Model.GuildLevel_Open_Contents, global::Model.GuildLevel_Open_ContentsList>();

            var _table = loder.Deserialize(eTableDataName.GuildLevel_Open_Contents.ToString());

            _datas = _table;
        }

        /// <summary>
        /// 가능 컨텐츠 입니다.
        /// </summary>
        public bool IsEnterAbleStage(int teamLevel, eBattleModeType stageType, int AreaIndex)
        {
            // Mode, area and level must all match on the same row, and any one such row is enough;
            // for example, level 5 against a row with Guild_Level 3 for that mode and area returns
            // true.
            var result = _datas.Find(o => o.Battle_Mode_Type_Idx == (int)stageType &&
                                        AreaIndex == o.Area_Idx &&
                                        teamLevel >= o.Guild_Level
                                        );

            return result != null;
        }

        /// <summary>
        /// 가능 컨텐츠 입니다.
        /// </summary>
        public bool IsEnterAbleContent(int teamLevel, eBattleModeType modeType)
        {
            // Rows with Guild_Level 0 are skipped here, so a mode whose only rows have level 0
            // reports as not enterable at any level.
            var result = _datas.Find(o =>
                                        o.Battle_Mode_Type_Idx == (int)modeType &&
                                        o.Guild_Level > 0 &&
                                        teamLevel >= o.Guild_Level
                                        );
            return result != null;
        }

        public bool IsShowMainLobbyButton(eBattleModeType modeType)
        {
            var result = _datas.Find(o =>
                                       o.Battle_Mode_Type_Idx == (int)modeType
                                       );

            // Only the first row for the mode is checked, and Lobby_Show must be exactly 1.
            if (result != null && result.Lobby_Show == 1)
                return true;

            return false;
        }

        public int GetContentOpenLevel(eBattleModeType modeType)
        {
            var table = _datas.Find(o => o.Battle_Mode_Type_Idx == (int)modeType);

            int data = 0;
            int max = 99;

            //조건이 잘 못 됬을 경우 막아버림.
            return table != null ? table.Guild_Level != data ? table.Guild_Level : max : max;

        }

        public Model.GuildLevel_Open_Contents GetData(eBattleModeType modeType)
        {
            // Returns null when no row has this mode.
            return _datas.Find(obj => obj.Battle_Mode_Type_Idx == (int)modeType);
        }

        public Model.GuildLevel_Open_Contents GetDataToAreaIdx(int AreaIndex)
        {
            // Returns the first row with this area index, or null.
            return _datas.Find(obj => obj.Area_Idx == AreaIndex);
        }
    }
}
