/*
 * Caches the guild donation item table in a list that Set loads once. It hands out either the
 * whole list or the first row with a given Donation_Idx. Reset clears the list so that Set's empty
 * check lets it reload.
 */
using System.Collections.Generic;
using Model;

namespace DataTable
{
    public class Guild_Give_Item : IDataTable
    {
        private List<global::Model.Guild_Give_Item> _data = new List<global::Model.Guild_Give_Item>();


        public void Reset()
        {
            _data.Clear();
            Set();
        }

        public void Set()
        {
            if (_data.Count > 0)
                return;

            ZeroFormatterLoader<global::Model.Guild_Give_Item, global::Model.Guild_Give_ItemList> loder = new ZeroFormatterLoader<global::Model.Guild_Give_Item, global::Model.Guild_Give_ItemList>();


            _data = loder.Deserialize(eTableDataName.Guild_Give_Item.ToString());
        }

        public Guild_Give_Item() { }

        public List<Model.Guild_Give_Item> GetData()
        {
            // This is the list itself, not a copy.
            return _data;
        }

        public Model.Guild_Give_Item GetData(int idx)
        {
            // Returns null when no row has this donation index.
            return _data.Find(o => o.Donation_Idx == idx);
        }
    }
}
