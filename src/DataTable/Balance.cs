/*
 * Loads balance rows into a dictionary keyed by ValueKey. GetDataValue converts a row's stored
 * Value to the type the caller asks for.
 */
using DataForm;
using Model;
using System;
using System.Collections.Generic;
using UnityEngine;
using ZeroFormatter;

namespace DataTable
{
    public class Balance : IDataTable
    {
        private Dictionary<string, Balance_Table> _data = new Dictionary<string, Balance_Table>();

        public Balance()
        {
        }


        //=========================================================================
        //  Interface
        //=========================================================================
        #region Interface

        public void Reset()
        {
            _data.Clear();
            Set();
        }

        public void Set()
        {
            if (_data.Count > 0)
                return;

            ZeroFormatterLoader<Model.Balance_Table, Model.Balance_TableList> loader =
            new ZeroFormatterLoader<Model.Balance_Table, Model.Balance_TableList>();
            var table = loader.Deserialize(eTableDataName.Balance_Table.ToString());

            table.ForEach((o)=> 
            {
                // Dictionary.Add throws ArgumentException on a duplicate ValueKey.
                _data.Add(o.ValueKey, o);
            });
        }

        #endregion Interface
        //-------------------------------------------------------------------------

        public T GetDataValue<T>(string valueKey)
        {
            Balance_Table data = null;
            // An unknown key returns default(T), for example 0 for int.
            if (!_data.TryGetValue(valueKey, out data))
                return default(T);

            // Convert.ChangeType does the conversion; a string Value of "30" read as int gives 30.
            // A value that cannot be converted throws instead of returning a default.
            return (T)Convert.ChangeType(data.Value, typeof(T));
        }

        public Balance_Table GetData(string valueKey)
        {
            Balance_Table data = null;
            // Returns null when the key is missing.
            if (!_data.TryGetValue(valueKey, out data))
                return data;

            return data;
        }
    }

}
