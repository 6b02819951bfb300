/*
 * Loads hero book buff rows from the serialized table and keeps only those whose HeroBook_Idx is
 * at or below an open index read from the balance table, keyed by that index. Set fills the
 * dictionary, GetData and GetDic read it, and Reset empties it before reloading.
 */
namespace DataTable
{
    using System.Collections.Generic;
    using Model;
    using UnityEngine;

    public class HeroBookBuff : IDataTable
    {
        private Dictionary<int, Model.HeroBookBuff> _data = new Dictionary<int, Model.HeroBookBuff>();

        #region Set - Reset

        public void Reset()
        {
            _data.Clear();
            Set();
        }

        public void Set() 
        {
            ZeroFormatterLoader<Model.HeroBookBuff, HeroBookBuffList> loadData =
                new ZeroFormatterLoader<Model.HeroBookBuff, HeroBookBuffList>();

            List<Model.HeroBookBuff> tempList = loadData.Deserialize(eTableDataName.HeroBookBuff.ToString());

            // The balance value is a float, and the cast truncates it. For example, 3.9 becomes 3,
            // so rows with index 4 and up are skipped.
            var openIdx = (int)GameData.GetBalanceTableValueByFloat( DataForm.Balance.HeroBook_Open_Level );
            tempList.ForEach(obj => {
                if(obj.HeroBook_Idx > openIdx ) {
                    return;
                }
                // Dictionary.Add throws on a duplicate HeroBook_Idx. Set has no loaded-check, so
                // it is rerun through Reset, which clears the dictionary first.
                _data.Add(obj.HeroBook_Idx, obj);
            });
        }

        #endregion
        
        public Model.HeroBookBuff GetData(int index )        
        {
            Model.HeroBookBuff obj = null;
            // When the index is absent or was filtered out, TryGetValue leaves obj null, so null
            // is returned.
            _data.TryGetValue(index, out obj);
            return obj;
        }

        public Dictionary<int, Model.HeroBookBuff> GetDic()
        {
            // Returns the live dictionary, so caller changes alter the table itself.
            return _data;
        }
    }

}
