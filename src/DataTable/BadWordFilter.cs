/*
 * Loads filter words into two structures. _data splits the words into buckets of 500 keyed from 1,
 * and _dataCompare maps each word to its replacement text. Only the replacement map is returned to
 * callers.
 */
using DataForm;
using System.Collections.Generic;
using System.Security.Cryptography;
using UnityEngine;
using ZeroFormatter;

namespace DataTable
{
    public class BadWordFilter : IDataTable
    {
        /// <summary>
        /// Buckets of word strings, keyed 1, 2, 3 and so on, with at most 500 words in each.
        /// </summary>
        private Dictionary<int, List<string>> _data = new Dictionary<int, List<string>>();
        /// <summary>
        /// Maps each distinct word to its ReText replacement.
        /// </summary>
        private Dictionary<string, string> _dataCompare = new Dictionary<string, string>();

        public BadWordFilter()
        {

        }


        //=========================================================================
        //  Interface
        //=========================================================================
        #region Interface

        public void Reset()
        {
            // Both _data and _dataCompare are cleared, so a reset loads the current words.
            _data.Clear();
            _dataCompare.Clear();
            Set();
        }

        public void Set()
        {
            // Only _data is checked to decide whether the words are already loaded.
            if (_data.Count > 0)
                return;

            ZeroFormatterLoader<Model.Filter_Table, Model.Filter_TableList> loader = new ZeroFormatterLoader<Model.Filter_Table, Model.Filter_TableList>() ;
            var table = loader.Deserialize(eTableDataName.Filter_Table.ToString());

            // Bucket 1 always exists, even when the table is empty.
            int tIdx = 1;
            int max = 500;
            _data.Add(tIdx, new List<string>());

            for (int i = 0; i < table.Count; ++i)
            {
                // Opens a new bucket every 500 rows: rows 0 to 499 go to bucket 1 and row 500
                // starts bucket 2.
                if (i >= max * tIdx)
                {
                    tIdx += 1;
                    _data.Add(tIdx, new List<string>());
                }
                // For a repeated word, the first row's ReText is kept, but the word is still added
                // to a bucket each time.
                if (!_dataCompare.ContainsKey(table[i].Text_Value))
                    _dataCompare.Add(table[i].Text_Value, table[i].ReText);

                _data[tIdx].Add(table[i].Text_Value);
            }
        }

        #endregion Interface
        //-------------------------------------------------------------------------
        public Dictionary<string, string> GetBadWordCompareData()
        {
            return _dataCompare;
        }
    }
}
