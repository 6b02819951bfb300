/*
 * Loads jewel slot layout rows keyed by Jewel_Slot_Base_Idx and turns the rows matching a role,
 * subtype and parts index into a flat list of slot descriptions. FindSlotInfo scans every row, and
 * for each exact match AddSlotInfo emits one JewelSlotInfo per slot column whose jewel type index
 * is nonzero. If several rows match, all of their slots go into the same list. When nothing
 * matches, the result is an empty list, not null.
 */
using System.Collections.Generic;

using DataForm;
using Model;

namespace DataTable
{
    public class Jewel_Slot_Base : IDataTable
    {

        private Dictionary<int, Model.Jewel_Slot_Base> _data = new Dictionary<int, Model.Jewel_Slot_Base>();

        public void Set()
        {
            // An already loaded table is left as is; Reset clears it first when a reload is
            // wanted.
            if (_data.Count > 0)
                return;

            var tabelLoader = new ZeroFormatterLoader<Model.Jewel_Slot_Base, Model.Jewel_Slot_BaseList>();
            List<Model.Jewel_Slot_Base> list = tabelLoader.Deserialize(eTableDataName.Jewel_Slot_Base.ToString());

            list.ForEach(obj =>
            {
                // Add throws on a repeated Jewel_Slot_Base_Idx, so that column must be unique.
                _data.Add(obj.Jewel_Slot_Base_Idx, obj);
            }
            );
        }
        
        public void Reset()
        {
            _data.Clear();
            Set();
        }

        public List<JewelSlotInfo> FindSlotInfo(int hero_RoleIdx, int subtTypeIdx, int itemPartsIdx)
        {
            List <JewelSlotInfo> findSlotList = new List<JewelSlotInfo>();
            foreach(var slotLists in _data.Values )
            {
                // All three indices must match exactly; there is no wildcard value.
                if(slotLists.Hero_Role_Idx == hero_RoleIdx &&
                    slotLists.SubType_Idx == subtTypeIdx &&
                    slotLists.Item_Parts_Idx == itemPartsIdx)
                {
                    // Slot numbers come from the column position, not from the data. For example,
                    // a row with Jewel_Slot_Idx_3 = 0 yields entries numbered 1, 2, 4, 5 and 6.
                    AddSlotInfo(1, slotLists.Jewel_Slot_Idx_1, slotLists.Slot1_Open_Lv, ref findSlotList);
                    AddSlotInfo(2, slotLists.Jewel_Slot_Idx_2, slotLists.Slot2_Open_Lv, ref findSlotList);
                    AddSlotInfo(3, slotLists.Jewel_Slot_Idx_3, slotLists.Slot3_Open_Lv, ref findSlotList);
                    AddSlotInfo(4, slotLists.Jewel_Slot_Idx_4, slotLists.Slot4_Open_Lv, ref findSlotList);
                    AddSlotInfo(5, slotLists.Jewel_Slot_Idx_5, slotLists.Slot5_Open_Lv, ref findSlotList);
                    AddSlotInfo(6, slotLists.Jewel_Slot_Idx_6, slotLists.Slot6_Open_Lv, ref findSlotList);
                }
            }

            return findSlotList;
        }

        private void AddSlotInfo(int slotNumber, int jewelTypeIdx, int openlv, ref List<JewelSlotInfo> list)
        {
            // A jewel type index of 0 marks the slot as absent, so no entry is added for it.
            if (jewelTypeIdx != 0)
            {
                JewelSlotInfo info = new JewelSlotInfo();
                info._slotNumber = slotNumber;
                info._slotJewelTypeIdx = jewelTypeIdx;
                info._slotOpenLv = openlv;
                list.Add(info);
            }
        }


    }


}
