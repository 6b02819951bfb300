/*
 * Loads network error rows once into DataForm.NetWorkError objects keyed by StringKey, copying the
 * close action, popup style and per-language texts, then preparing messages with SetupLangMessage
 * and SetLocalizeString. GetData looks up an entry by error key and returns null for an unknown
 * key.
 */
using System.Collections.Generic;

using DataForm;
using Model;

namespace DataTable
{
    public class NetWorkError : IDataTable
    {
        private Dictionary<int, DataForm.NetWorkError> _datas =
            new Dictionary<int, DataForm.NetWorkError>();

        public void Reset()
        {
            _datas.Clear();
            Set();
        }


        public void Set()
        {
            // An already filled table is not reloaded; Reset clears it first.
            if (_datas.Count > 0)
                return;

            var tableLoader = new ZeroFormatterLoader<Model.Network_Error, Model.Network_ErrorList>();
            tableLoader.Deserialize(eTableDataName.Network_Error.ToString());

            for (int n = 0; n < tableLoader._Tables.Count; n++)
            {
                Model.Network_Error MuTable = tableLoader._Tables[n];
                DataForm.NetWorkError newData = new DataForm.NetWorkError()
                {
                    StringKey = MuTable.StringKey,
                    CloseAction = MuTable.CloseAction,
                    PopStyleIndex = MuTable.PopStyleIndex,
                    Kor = MuTable.Kor,
                    Eng = MuTable.Eng,
                    Chn_gan = MuTable.Chn_gan,
                    Chn_bun = MuTable.Chn_bun,
                    Jpn = MuTable.Jpn,
                    Ind = MuTable.Ind,
                };
                // Both calls run after the initializer has copied the fields and before the entry
                // is stored. SetupLangMessage also receives the raw row.
                newData.SetupLangMessage(MuTable);
                newData.SetLocalizeString();

                // Add throws on a repeated StringKey, which stops the rest of the load, so keys
                // must be unique.
                _datas.Add(newData.StringKey, newData);

            }
        }

        /// <summary>
        /// 에러 메세지 관련
        /// </summary>
        /// <param name="errorKey"></param>
        public DataForm.NetWorkError GetData(int errorKey)
        {
            DataForm.NetWorkError data;
            // Unknown keys return null, so callers must handle a missing error entry.
            if (!_datas.TryGetValue(errorKey, out data))
            {
                return null;
            }
            return data;

        }
    }
}
