/*
 * Loads community panel rows once into a list and filters them by panel index or by battle mode.
 */
using DataForm;
using Model;
using System.Collections.Generic;
using UnityEngine;

namespace DataTable
{
    public class CommunityPanel : IDataTable
    {
        private List<Model.Communi_Panel> _datas = new List<Model.Communi_Panel>();

        public CommunityPanel()
        {
        }

        public void Reset()
        {
            _datas.Clear();
            Set();
        }

        public void Set()
        {
            // Returns early when rows are already loaded; Reset clears the list first so that Set
            // reloads.
            if (_datas.Count > 0)
                return;
            var loader = new ZeroFormatterLoader<Model.Communi_Panel, Model.Communi_PanelList>();
            _datas = loader.Deserialize(eTableDataName.Communi_Panel.ToString());
        }

        public Model.Communi_Panel GetData(int CommunityPanel_Idx)
        {
            // List.Find returns null when no panel has this index.
            return _datas.Find(obj => (obj.Comm_Idx == CommunityPanel_Idx));
        }

        public List<Model.Communi_Panel> GetDataList()
        {
            return _datas;
        }

        public List<Model.Communi_Panel> GetDataList(eBattleModeType mode)
        {
            // FindAll returns a new list, which is empty when the mode has no panels.
            return _datas.FindAll(obj => obj.BattleMode_Idx == (int)mode);
        }

    }

}
