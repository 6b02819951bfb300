/*
 * Holds the Gacha_Slot_Base rows and answers accumulation-reward questions for each gacha type.
 * Set loads the table once. GetData(eGachaType) maps Normal to row 0 and Rare to row 1, and
 * returns a new empty row for Event or any other type. Every accumulate getter reads through that
 * mapping. GetAccumulateCount combines the table's reward threshold with the remaining count kept
 * in QueryData._Gacha.
 */
using System.Collections.Generic;
using Model;
using UnityEngine;

namespace DataTable
{
    public class GachaSlotInfo :IDataTable
    {
        private List<Gacha_Slot_Base> _data = new List<Gacha_Slot_Base>();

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
            
            ZeroFormatterLoader<Gacha_Slot_Base,Gacha_Slot_BaseList> loader = new ZeroFormatterLoader<Gacha_Slot_Base,Gacha_Slot_BaseList>();
            _data = loader.Deserialize(eTableDataName.Gacha_Slot_Base.ToString());
        }

        public Model.Gacha_Slot_Base GetData(int idx)
        {
            return _data[idx];
        }

        public int GetAccumulateCount(eGachaType gachaType)
        {
            switch (gachaType)
            {
                case eGachaType.Normal:
                case eGachaType.Rare:
                    // Progress made so far toward the reward: with a threshold of 10 and 3
                    // remaining, this returns 7.
                    return GetData(gachaType).Accumulate_Reward_Count - QueryData._Gacha.RemainAccumulateRewardCount(gachaType);
                case eGachaType.Event:
                default:
                    // Event and any unlisted type have no accumulation, so the count is 0.
                    return 0;
            }
        }

        public int GetAccumulateRewardCount(eGachaType gachaType)
        {
            return GetData(gachaType).Accumulate_Reward_Count;
        }
        
        public int AccumulateRewardSlotIndex(eGachaType gachaType)
        {
            return GetData(gachaType).Gacha_Slot;
        }

        public int AccumulateRewardItemIndex(eGachaType gachaType)
        {
            return GetData(gachaType).Accumulate_Reward_Item_Idx;
        }

        public int AccumulateRewardItemCount(eGachaType gachaType)
        {
            return GetData(gachaType).Accumulate_Reward_Item_Count;
        }

        /// <summary>
        /// Relies on row order in the table: the first row serves Normal and the second serves
        /// Rare.
        /// </summary>
        public Model.Gacha_Slot_Base GetData(eGachaType gachaType)
        {
            switch(gachaType)
            {
                case eGachaType.Normal:
                    return GetData(0);
                case eGachaType.Rare:
                    return GetData(1);
                case eGachaType.Event:
                default:
                    // Returns a fresh object rather than null, so the getters above can read its
                    // fields without a null check.
                    return new Gacha_Slot_Base();
            }
        }
    }
}
