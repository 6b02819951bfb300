/*
 * Loads every base string table into a two-level dictionary, from table name to row index to a
 * per-language row, and serves lookups in the language chosen at load time. Set deserializes each
 * table, wraps each row in StringForm.Base and groups the rows under their table. Reset clears the
 * dictionary and reruns Set, because Set does nothing while anything is loaded. Release only
 * clears, and after it every lookup returns an empty string or zero.
 */
using System.Collections.Generic;
using System.Linq;
using Model;
using StringForm;

namespace DataTable
{
    public class StringTable_Base : IDataTable
    {
        /// <summary>
        /// The language slot is read once in Set, so a language switch takes effect only after
        /// Reset.
        /// </summary>
        int _LangType;
        Dictionary<eStringTableName,Dictionary<int, StringForm.Base>> _DataDic = new Dictionary<eStringTableName, Dictionary<int, StringForm.Base>>();

        public void Reset()
        {
            _DataDic.Clear();
            Set();
        }

        void ReplaceLocalString(string tableName)
        {
            CSVLoader<Model.String_Base> loader = new CSVLoader<Model.String_Base>();
            string s = UnityEngine.Application.dataPath + "/Resources/LocalData/" + tableName + ".json";

            loader.Save(tableName,s );
        }

        public void Set()
        {
            if (_DataDic.Count > 0) return;
            _LangType = LangManager.GetLanguageTypeIdx();

            // Walks the enum upward from String_Adventure_AreaTitle and stops once the value
            // reaches 39, loading one serialized table per enum name through ToString.
            for (eStringTableName s = eStringTableName.String_Adventure_AreaTitle; (int)s < 39; ++s)
            {
                ZeroFormatterLoader<Model.String_Base, Model.String_BaseList> loader = new ZeroFormatterLoader<Model.String_Base, Model.String_BaseList>();
                loader.Deserialize(s.ToString());

                var dataList = new List<StringForm.Base>();

                for (int i = 0; i < loader._Tables.Count; i++)
                {
                    Model.String_Base table = loader._Tables[i];
                    StringForm.Base data = new StringForm.Base(table);

                    dataList.Add(data);
                }

                InsertDictionary(dataList, s);
            }
        }

        void InsertDictionary(List<StringForm.Base> dataList, eStringTableName table)
        {
            dataList.ForEach(obj =>
            {
                // Row Idx values must be unique within a table, because Dictionary.Add throws on a
                // repeated index.
                if (_DataDic.ContainsKey(table) == false)
                {
                    var newDiv = new Dictionary<int, StringForm.Base>();
                    newDiv.Add(obj.Idx, obj);
                    _DataDic.Add(table, newDiv);
                }
                else
                {
                    _DataDic[table].Add(obj.Idx, obj);
                }
            });
        }
        public string GetString(eStringTableName table, int stringIdx)
        {
            if (_DataDic.ContainsKey(table) == false ||
                _DataDic[table].ContainsKey(stringIdx) == false)
            {
                return string.Empty;
            }

            // Stored text holds a literal backslash-n pair, which becomes a real newline here. A
            // missing table or index gives string.Empty instead.
            return _DataDic[table][stringIdx].Data[_LangType].Replace(@"\n", "\n");
        }

        public int GetCount(eStringTableName table)
        {
            if (!_DataDic.ContainsKey(table))
            {
                return 0;
            }

            return _DataDic[table].Count;
        }
        
        public int GetLastIdx(eStringTableName table)
        {
            if (!_DataDic.ContainsKey(table))
            {
                return 0;
            }

            // Returns the last key in enumeration order, which need not be the largest index. An
            // unloaded table gives 0.
            return _DataDic[table].Keys.Last();
        }

        public void Release()
        {
            _DataDic.Clear();
        }
    }
}
