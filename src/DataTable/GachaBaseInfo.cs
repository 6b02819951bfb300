/*
 * Reads the base gacha rows and serves them by fixed position. Normal draws are at rows 0 and 1,
 * rare draws at rows 2 and 3, and the multi style takes the higher row of each pair. The count,
 * free count and index queries choose the pair by gacha type. They pass event gachas on to the
 * GachaEventBaseInfo table obtained through GameData.
 */
using System.Collections.Generic;
using Model;
using DataForm;


namespace DataTable
{
    public class GachaBaseInfo : IDataTable
    {
        private List<Model.Gacha_Base_Table> _data = new List<Model.Gacha_Base_Table>();

        public void Reset()
        {
            _data.Clear();
            Set();
        }

        public void Set()
        {
            if (_data.Count > 0)
            {
                return;
            }

            ZeroFormatterLoader<Model.Gacha_Base_Table, Model.Gacha_Base_TableList> loader = new ZeroFormatterLoader<Model.Gacha_Base_Table, Model.Gacha_Base_TableList>();
            _data = loader.Deserialize(eTableDataName.Gacha_Base_Table.ToString());
        }

        public Model.Gacha_Base_Table GetData(int idx)
        {
            // This is a positional lookup; the table must hold at least four rows for the normal
            // and rare getters to work.
            return _data[idx];
        }

        public Model.Gacha_Base_Table GetBaseNormalData(eGachaStyle gachaStyle)
        {
            // Any style other than Multi, Single included, picks the single row.
            int index = gachaStyle == eGachaStyle.Multi ? 1 : 0;
            return GetData(index);
        }

        public Model.Gacha_Base_Table GetBaseRareData(eGachaStyle gachaStyle)
        {
            int index = gachaStyle == eGachaStyle.Multi ? 3 : 2;
            return GetData(index);
        }

        public int GetGachaCount(eGachaType gachaType, eGachaStyle gachaStyle)
        {
            switch (gachaType)
            {
                case eGachaType.Normal:
                    return GetBaseNormalData(gachaStyle).Gacha_Count;
                case eGachaType.Rare:
                    return GetBaseRareData(gachaStyle).Gacha_Count;
                case eGachaType.Event:
                    // Event counts come from the event table's row for the currently chosen event.
                    return GameData.GetTable<GachaEventBaseInfo>().GetBaseEventData(gachaStyle).Gacha_Count;
                default:
                    return 0;
            }
        }

        public int GetGachaFreeCount(eGachaType gachaType, eGachaStyle gachaStyle)
        {
            switch (gachaType)
            {
                case eGachaType.Normal:
                    return GetBaseNormalData(gachaStyle).Daily_Free_Gacha_Cnt;
                case eGachaType.Rare:
                    return GetBaseRareData(gachaStyle).Daily_Free_Gacha_Cnt;
                // Event gachas have no daily free draws here; the count is fixed at 0.
                case eGachaType.Event:
                    return 0;
                default:
                    return 0;
            }
        }

        public int GetGachaIndex(eGachaType gachaType, eGachaStyle gachaStyle)
        {            
            switch (gachaType)
            {
                case eGachaType.Normal:
                    return GetBaseNormalData(gachaStyle).Gacha_Idx;
                case eGachaType.Rare:
                    return GetBaseRareData(gachaStyle).Gacha_Idx;
                case eGachaType.Event:
                    return GameData.GetTable<GachaEventBaseInfo>().GetBaseEventData(gachaStyle).Event_Gacha_Idx;
                // Unknown gacha types return 0 from all three queries.
                default:
                    return 0;
            }
        }
    }
}
