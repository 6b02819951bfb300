/*
 * Loads the guild bonus payment item table once and answers which items a player may still buy and
 * what each one gives. GetCanBuyList narrows the rows by VIP level and drops any already bought
 * according to the given GuildBonusPaymentInfo list. It can also filter by give type. The reward
 * getters look a row up by Payment_Item_Idx and turn its item slots into RewardItemInfo entries,
 * skipping slots with a non-positive index or count.
 */
using System.Collections.Generic;
using Model;
using UnityEngine;

namespace DataTable
{
    public class Guild_Bouns_Payment_Item : IDataTable
    {
        private List<Model.Guild_Bouns_Payment_Item> _data = new List<Model.Guild_Bouns_Payment_Item>();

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
            
            ZeroFormatterLoader<Model.Guild_Bouns_Payment_Item, Guild_Bouns_Payment_ItemList> loader = new ZeroFormatterLoader<Model.Guild_Bouns_Payment_Item, Guild_Bouns_Payment_ItemList>();
            _data = loader.Deserialize(eTableDataName.Guild_Bouns_Payment_Item.ToString());
        }

        public List<Model.Guild_Bouns_Payment_Item> GetByGiveType(eGuildBnousGiveType type)
        {
            // Compares the enum's numeric value with Payment_Type_Idx, so passing All matches only
            // the rows whose type number equals All's value.
            return _data.FindAll(o => o.Payment_Type_Idx == (int)type);
        }

        public List<Model.Guild_Bouns_Payment_Item> GetByVipLevel(int vipLevel)
        {
            // Includes every row whose required Vip_Level is at or below the given level, so a VIP
            // 3 player sees the items for levels up to 3.
            return _data.FindAll(finder => finder.Vip_Level <= vipLevel);
        }


        public Model.Guild_Bouns_Payment_Item Get(int payment_item_idx)
        {
            // Returns null when no row has this index.
            return _data.Find(finder => finder.Payment_Item_Idx == payment_item_idx);
        }



        /// <summary>
        /// Example: if the rows allowed at this VIP level are A, B and C and the bought list
        /// contains B's index, A and C remain; a specific type then keeps only those whose
        /// Payment_Type_Idx matches, while All keeps both.
        /// </summary>
        public List<Model.Guild_Bouns_Payment_Item> GetCanBuyList(int vipLevel,List<PacketModel.GuildBonusPaymentInfo> buyItems, eGuildBnousGiveType type = eGuildBnousGiveType.All)
        {
            List<Model.Guild_Bouns_Payment_Item> origin = GetByVipLevel(vipLevel);
            List<Model.Guild_Bouns_Payment_Item> result = new List<Model.Guild_Bouns_Payment_Item>();

            for (int i = 0; i < origin.Count; i++)
            {
                bool checkBuy = false;
                // A linear scan for each candidate, so the cost grows with the product of both
                // list sizes.
                for (int j = 0; j < buyItems.Count; j++)
                {
                    if (origin[i].Payment_Item_Idx == buyItems[j].payment_item_idx)
                    {
                        checkBuy = true;
                        break;
                    }
                }

                if (checkBuy == false)
                {
                    // All acts as a wildcard here, unlike in GetByGiveType.
                    if (type == eGuildBnousGiveType.All || (int)type == origin[i].Payment_Type_Idx)
                    {
                        result.Add(origin[i]);
                    }
                }
            }

            return result;
        }



        public List<RewardItemInfo> GetRewardItemList(int paymentItemIdx)
        {
            List<RewardItemInfo> rewardList = new List<RewardItemInfo>();
            // Get returns null for an unknown index, and the field reads below then throw
            // NullReferenceException.
            Model.Guild_Bouns_Payment_Item data = Get(paymentItemIdx);
            // Each of the three slots is added only when both its index and count are positive, so
            // empty slots leave no entry and the list may be empty.
            if (data.Reward_Item_Idx1 > 0 && data.Reward_Item_Count1 > 0)
            {
                rewardList.Add(new RewardItemInfo(){_index = data.Reward_Item_Idx1, _count = data.Reward_Item_Count1});
            }
            
            if (data.Reward_Item_Idx2 > 0 && data.Reward_Item_Count2 > 0)
            {
                rewardList.Add(new RewardItemInfo(){_index = data.Reward_Item_Idx2, _count = data.Reward_Item_Count2});
            }
            
            if (data.Reward_Item_Idx3 > 0 && data.Reward_Item_Count3 > 0)
            {
                rewardList.Add(new RewardItemInfo(){_index = data.Reward_Item_Idx3, _count = data.Reward_Item_Count3});
            }

            return rewardList;
        }
        
        public List<RewardItemInfo> GetRewardBnousItemList(int paymentItemIdx)
        {
            List<RewardItemInfo> rewardList = new List<RewardItemInfo>();
            Model.Guild_Bouns_Payment_Item data = Get(paymentItemIdx);
            // At most one entry: the bonus item, present only when both its index and value are
            // positive.
            if (data.Bonus_Item_Idx > 0 && data.Bonus_Item_Value > 0)
            {
                rewardList.Add(new RewardItemInfo(){_index = data.Bonus_Item_Idx, _count = data.Bonus_Item_Value});
            }
            
            return rewardList;
        }

        public RewardItemInfo GetScrambleItem(int paymentItemIdx)
        {
            // Reads the same bonus fields as GetRewardBnousItemList but returns one object; with
            // no bonus set, the fields keep whatever new RewardItemInfo() gives them.
            RewardItemInfo reward = new RewardItemInfo();
            Model.Guild_Bouns_Payment_Item data = Get(paymentItemIdx);
            if (data.Bonus_Item_Idx > 0 && data.Bonus_Item_Value > 0)
            {
                reward._index = data.Bonus_Item_Idx;
                reward._count = data.Bonus_Item_Value;
            }

            return reward;
        }
    }
}
