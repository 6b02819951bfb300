/*
 * Holds the client-only UI string rows as a flat list and answers key lookups in the current
 * language. Set fills the list once from serialized data and Reset clears and refills it. Each
 * getter calls Set first when the list is empty, so lookups work even before an explicit load.
 */
using System.Collections.Generic;
using StringForm;

namespace DataTable
{
    public class StringTable_UI : IDataTable
    {
        List<Model.String_Ui> _DataList = new List<Model.String_Ui>();
		
        public void Reset()
        {
            _DataList.Clear();
            Set();
        }

        public void Set()
        {
            if (_DataList == null)
                _DataList = new List<Model.String_Ui>();

            if (_DataList.Count > 0) return;

            ZeroFormatterLoader<Model.String_Ui, Model.String_UiList> loader = new ZeroFormatterLoader<Model.String_Ui, Model.String_UiList>();
            // Replaces the list with the deserialized one rather than appending to it.
            _DataList = loader.Deserialize(eTableDataName.String_Ui.ToString());
        }

        public List<Model.String_Ui> GetData()
        {
            if (_DataList == null || _DataList.Count == 0)
            {
                Set();
            }

            return _DataList;
        }

        public string GetData(string key)
        {
            if (_DataList.Count == 0)
            {
                Set();
            }

            // A linear search on every call, where the first row with a matching key wins.
            Model.String_Ui find = _DataList.Find(obj => obj.Key_Value == key);
            if (find == null)
                return key + " [StringForm.UI 데이타 없음]";

            // The language is read on every call, unlike StringTable_Base, which fixes it at load,
            // so a language switch shows here at once. Any language not listed below falls back to
            // English.
            int langType = LangManager.GetLanguageTypeIdx();
            if (langType == (int)eLang.KOR)
                return find.Kor;
            else if (langType == (int)eLang.ENG)
                return find.Eng;
            else if (langType == (int)eLang.CHN_BUN)
                return find.Chn_bun;
            else if (langType == (int)eLang.CHN_GAN)
                return find.Chn_gan;
            else if (langType == (int)eLang.IND)
                return find.Ind;
            else if (langType == (int)eLang.JPN)
                return find.Jpn;

            return find.Eng;
        }

        /// <summary>
        /// Like GetData, a missing key gives back the key with a marker appended, in every slot.
        /// </summary>
        public string[] GetDataArray(string key)
        {
            if (_DataList.Count == 0)
            {
                Set();
            }

            Model.String_Ui find = _DataList.Find(obj => obj.Key_Value == key);
            // Ten slots indexed by eLang. Slots for languages not filled below stay null.
            string[] tempData = new string[10];
            if (find == null)
            {
                // Each GetData call searches again, so a missing key costs eleven scans of the
                // list: one Find above plus ten below.
                for (int i = 0; i < tempData.Length; i++)
                    tempData[i] = GetData(key);
                return tempData;
            }

            tempData[(int)eLang.KOR] = find.Kor;
            tempData[(int)eLang.ENG] = find.Eng;
            tempData[(int)eLang.CHN_BUN] = find.Chn_bun;
            tempData[(int)eLang.CHN_GAN] = find.Chn_gan;
            tempData[(int)eLang.IND] = find.Ind;
            tempData[(int)eLang.JPN] = find.Jpn;

            return tempData;
        }
    }
}
