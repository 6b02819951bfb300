/*
 * Loads cumulative sell item price rows once. It answers lookups by content type, given as an
 * eVIPContent cast to int and matched against Cumulative_SellItem_Idx, and optionally by buy
 * count.
 */
using System.Collections.Generic;
using Model;
using System;


namespace DataTable
{
    public class CumulativeSellItemPrice : IDataTable
    {
        private List<Cumulative_SellItem_Price> _data = new List<Cumulative_SellItem_Price>();

        public CumulativeSellItemPrice() { }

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

            var zeroReader = new ZeroFormatterLoader<Cumulative_SellItem_Price, Cumulative_SellItem_PriceList>();
            _data = zeroReader.Deserialize(eTableDataName.Cumulative_SellItem_Price.ToString());
        }

        /// <summary>
        /// Get Table Data
        /// </summary>
        /// <param name="type">Content Type</param>
        /// <param name="buyCount">Buy Count</param>
        /// <returns>Table Data</returns>
        public Cumulative_SellItem_Price GetData(eVIPContent type, int buyCount)
        {
            // Both the content type and Buy_Count must match; the first such row is returned, or
            // the default value when none exists.
            return _data.Find(obj => obj.Cumulative_SellItem_Idx == (int)type && buyCount == obj.Buy_Count);
        }

        public List<Cumulative_SellItem_Price> GetListData(eVIPContent type)
        {
            // Returns every row for the content type in table order, or an empty list when none
            // matches.
            return _data.FindAll(obj => obj.Cumulative_SellItem_Idx == (int)type);
        }

        public int GetBuyCost(eVIPContent type, int buyCount)
        {
            Cumulative_SellItem_Price data = _data.Find(obj => obj.Cumulative_SellItem_Idx == (int)type && buyCount == obj.Buy_Count);
            // A missing row yields 0, the same value as a row whose cost is zero.
            return data != null ? data.Buy_Item_Value : 0;
        }

        public int GetGainCount(eVIPContent type, int buyCount)
        {
            Cumulative_SellItem_Price data = _data.Find(obj => obj.Cumulative_SellItem_Idx == (int)type && buyCount == obj.Buy_Count);
            // Same lookup as GetBuyCost, but returns Sell_Item_Value, with 0 when no row matches.
            return data != null ? data.Sell_Item_Value : 0;
        }
    }
}
