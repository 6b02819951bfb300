/*
 * Loads loading-screen rows once and groups them by eLoadingType, then picks a row and a tip
 * string for a loading screen. Set converts each serialized row into a DataForm.Loading_Table and
 * appends it to the list for its Output_Val, creating that list the first time the type appears.
 * GetRow and GetRandomRow read one type's list. GetRandomRowText picks a string index within a
 * row's min and max and looks it up in the game tip string table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DataForm;

namespace DataTable
{
    public class Loading_Table : IDataTable
    {
        private Dictionary<eLoadingType, List<DataForm.Loading_Table>> _data =
            new Dictionary<eLoadingType, List<DataForm.Loading_Table>>();

        public void Reset()
        {
            _data.Clear();
            Set();
        }

        public void Set()
        {
            if (_data.Count > 0)
                return;

            var tableLoader = new ZeroFormatterLoader<Model.Loding_Table, Model.Loding_TableList>();
            // The loop below reads the rows from the loader's _Tables after this call.
            tableLoader.Deserialize(eTableDataName.Loding_Table.ToString());

            DataForm.Loading_Table newData;
            List<DataForm.Loading_Table> list = null;

            for (int n = 0; n < tableLoader._Tables.Count; n++)
            {
                Model.Loding_Table MuTable = tableLoader._Tables[n];
                newData = new DataForm.Loading_Table();
                newData.Loding_Idx = MuTable.Loding_Idx;
                // Output_Val becomes the grouping key, so rows sharing it end up in one list.
                newData.Output_Val = (eLoadingType)MuTable.Output_Val;
                newData.String_Index_Min = MuTable.String_Index_Min;
                newData.String_Index_Max = MuTable.String_Index_Max;
                newData.Hero_Idx = MuTable.Hero_Idx;
                newData.Loding_Image_Resource = MuTable.Loding_Image_Resource;
                // On a miss TryGetValue sets list to null, which triggers creating a new list. On
                // a hit, list is the stored list, so the Add below updates it in place.
                _data.TryGetValue(newData.Output_Val, out list);
                if (list == null)
                {
                    list = new List<DataForm.Loading_Table>();
                    _data.Add(newData.Output_Val, list);
                }
                list.Add(newData);
            }
        }

        public int GetTotalCount()
        {
            // This counts distinct loading types, not rows; for example, 10 rows spread over 3
            // types give 3.
            int count = _data.Count;
            return count;
        }

        public DataForm.Loading_Table GetRow(eLoadingType type, int introLoadingIdx)
        {
            // Throws KeyNotFoundException if the type has no rows, and returns null if none of its
            // rows has that Loding_Idx.
            return _data[type].Find(obj => obj.Loding_Idx == introLoadingIdx);
        }

        public DataForm.Loading_Table GetRandomRow(eLoadingType type)
        {
            // The type must have at least one row, or the dictionary indexer throws.
            int randomIdx = (int)BLUtils._Random.Next((uint)_data[type].Count);
            return _data[type][randomIdx];
        }

        public string GetRandomRowText(DataForm.Loading_Table Row)
        {
            // The tip index is drawn from the row's String_Index_Min and String_Index_Max.
            int randomIdx = BLUtils._Random.Next(Row.String_Index_Min, Row.String_Index_Max);
            return DataString._BaseString.GetString(eStringTableName.String_Loding_GameTip, randomIdx);
        }
    }
}
