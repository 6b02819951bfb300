/*
 * Loads chat notice rows and returns the first row that matches a chat start type, optionally also
 * requiring its notice value to be at or below a given value.
 */
using DataForm;
using Model;
using System.Collections.Generic;
using UnityEngine;

namespace DataTable
{
	public class Chat_Notice_Table : IDataTable
	{
		private List<Model.Chat_Notice_Table> _data = new List<Model.Chat_Notice_Table>();

		public Chat_Notice_Table()
		{
		}

		public void Reset()
		{
			_data.Clear();
			Set();
		}

		public void Set()
		{
            // There is no already-loaded check here, so every call reloads the whole table.
            ZeroFormatterLoader<Model.Chat_Notice_Table, Model.Chat_Notice_TableList> loader = new ZeroFormatterLoader<Model.Chat_Notice_Table, Model.Chat_Notice_TableList>();
            _data = loader.Deserialize(eTableDataName.Chat_Notice_Table.ToString());
		}
        public Model.Chat_Notice_Table GetTable( eChatStartType Chat_Start_Type_Idx, int Notice_Start_Type_Value )
		{
            // Returns the first row in table order whose threshold is at or below the value. With
            // thresholds 10 and then 5 and a value of 12, the row with threshold 10 is returned,
            // so row order decides the result.
            return _data.Find( obj => ( obj.Chat_Start_Type_Idx == (int)Chat_Start_Type_Idx ) && ( obj.Notice_Start_Type_Value <= Notice_Start_Type_Value ) );
		}

        public Model.Chat_Notice_Table GetTable(eChatStartType Chat_Start_Type_Idx)
        {
            // List.Find returns null when no row has this start type.
            return _data.Find(obj => (obj.Chat_Start_Type_Idx == (int)Chat_Start_Type_Idx));
        }
    }
}
