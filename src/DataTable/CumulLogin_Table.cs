/*
 * Groups cumulative login reward rows by Check_Connect_Idx into lists of DataForm copies, keeping
 * table order inside each group. GetAllData hands out the grouped dictionary, and GetAccLoginCount
 * reads the accumulated login count from the event info in QueryData.
 */
using System.Collections.Generic;
using Model;
using DataForm;
using QueryForm;

namespace DataTable
{
    public class CumulLogin_Table : IDataTable
    {
        /// <summary>
        /// Check_Connect_Idx to that group's reward rows, in the order they appear in the table.
        /// </summary>
        private Dictionary<int, List<DataForm.CumulLogin_Table>> _data = new Dictionary<int, List<DataForm.CumulLogin_Table>>();

        public CumulLogin_Table() { }

        /// <summary>
        /// Reset Table Data
        /// </summary>
        public void Reset()
        {
            _data.Clear();
            Set();
        }

        /// <summary>
        /// Set Table Data
        /// </summary>
        public void Set()
        {
            if (_data.Count > 0)
            {
                return;
            }

            var zeroReader = new ZeroFormatterLoader<Model.CumulLogin_Table, Model.CumulLogin_TableList>();
            List<Model.CumulLogin_Table> list = zeroReader.Deserialize(eTableDataName.CumulLogin_Table.ToString());

            list.ForEach(obj =>
                {
                    List<DataForm.CumulLogin_Table> cumulLoginTables = null;
                    // The first row seen for a group finds no list; a new list is created and
                    // registered before the row is appended.
                    bool isAddData = _data.TryGetValue(obj.Check_Connect_Idx, out cumulLoginTables);
                    DataForm.CumulLogin_Table cumulLoginTable = new DataForm.CumulLogin_Table();
                    cumulLoginTable.Check_Connect_Idx = obj.Check_Connect_Idx;
                    cumulLoginTable.Check_Day_Number = obj.Check_Day_Number;
                    cumulLoginTable.Reward_Item_Idx = obj.Reward_Item_Idx;
                    cumulLoginTable.Reward_Item_Cnt = obj.Reward_Item_Cnt;
                    cumulLoginTable.Reward_Item_Type_Idx = obj.Reward_Item_Type_Idx;

                    if (!isAddData)
                    {
                        cumulLoginTables = new List<DataForm.CumulLogin_Table>();
                        _data.Add(obj.Check_Connect_Idx, cumulLoginTables);
                    }

                    // Rows are appended in file order. Rows (group 1 day 1), (group 2 day 1),
                    // (group 1 day 2) give group 1 the list [day 1, day 2].
                    cumulLoginTables.Add(cumulLoginTable);
                });
        }

        public int GetAccLoginCount()
        {
            QueryForm.EventInfo evInfo = QueryData._EventInfo;
            // Returns 0 when there is no event login entry; otherwise only the first entry's
            // login_count is used.
            return evInfo._EventAccLoginInfo.Count == 0 ? 0 : evInfo._EventAccLoginInfo[0].login_count;
        }

        /// <summary>
        /// Returns the field itself, so changes a caller makes to it change this table's data.
        /// </summary>
        public Dictionary<int, List<DataForm.CumulLogin_Table>> GetAllData() => _data;
    }
}
