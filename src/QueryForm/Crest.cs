/*
 * Caches rune pages, per-page rune mastery entries and shop rune data read from the shared Parser.
 * It also applies rune sell, buy and fusion results to the player's items through
 * QueryData._HeroInfo. Each Set or Update method reads whatever the Parser currently holds, so the
 * matching response has to be loaded there first. Pages and mastery entries are linked by
 * rune_page_idx: the mastery dictionary groups entries by that key, and UpdateMasteryInfo
 * refreshes only the keys of pages already held. The query methods then report which page is
 * active, which runes a page uses and how often a rune is equipped.
 */
using System.Collections.Generic;
using PacketModel;
using System.Linq;
using Share.Standard.NGame;
using DataTable;

namespace QueryForm
{
    public class Crest
    {
        /// <summary>
        /// Page activity flag; the value 1 of Active is what GetActiveTabIndex matches against
        /// use_type.
        /// </summary>
        public enum eSlateUseType
        {
            InActive = 0,
            Active = 1,
        }

        public List<RunePage> _runePages = new List<RunePage>();
        /// <summary>
        /// Mastery entries grouped by rune_page_idx.
        /// </summary>
        public Dictionary<int, List<RuneMastery>> _runeMasterys = new Dictionary<int, List<RuneMastery>>();
        public Dictionary<int, ShopRuneList> _shopRuneInfo = new Dictionary<int, ShopRuneList>();

        private RuneFusionNewItem _runeFusionNewItem = null;


        public Crest()
        {
        }

        public void SetRuneInfos()
        {
            _runePages = Parser.GetRunePage();

            // Pages with a null or empty title get the localized default title text.
            _runePages.ForEach(o => {
                if (string.IsNullOrEmpty(o.title)) o.title = DataString.GetUIString("crest_not_title");
            });
        }

        public void SetMasteryInfos()
        {
            List<RuneMastery> runeMastery = Parser.GetRuneMastery();

            _runeMasterys.Clear();
            // Groups entries by page, creating a list when a key is first seen. Entries for pages
            // 1, 2, 1 give key 1 with two entries and key 2 with one.
            for (int i = 0; i < runeMastery.Count; i++)
            {
                int index = runeMastery[i].rune_page_idx;

                if (_runeMasterys.ContainsKey(index))
                {
                    _runeMasterys[index].Add(runeMastery[i]);
                }
                else
                {
                    _runeMasterys.Add(index, new List<RuneMastery>());
                    _runeMasterys[index].Add(runeMastery[i]);
                }
            }
        }

        public void SetShopRuneList()
        {
            _shopRuneInfo = Parser.GetShopRuneList();
        }

        /// <summary>
        /// Sell and buy both apply the returned item dictionary with ItemUpdateType.Reward.
        /// </summary>
        public void SetSellRune()
        {
            Dictionary<int, SubItemInfo> sellItem = Parser.GetItemDic();

            QueryData._HeroInfo.UpdateItem(sellItem, ItemUpdateType.Reward);
        }

        public void SetBuyRune()
        {
            Dictionary<int, SubItemInfo> sellItem = Parser.GetItemDic();

            QueryData._HeroInfo.UpdateItem(sellItem, ItemUpdateType.Reward);
        }

        public ShopRuneList FindShopRuneInfo(int index)
        {
            if (_shopRuneInfo.ContainsKey(index))
                return _shopRuneInfo[index];
            else
                return null;
        }

        public void UpdateRuneInfo()
        {
            List<RunePage> updateData = Parser.GetRunePage();

            // Merges changed pages by rune_page_idx. An existing page is removed and the new one
            // appended, so updated pages move to the end of the list and new indexes are added.
            for (int i = 0; i < updateData.Count; i++)
            {
                RunePage changeData = _runePages.Find(obj => obj.rune_page_idx == updateData[i].rune_page_idx);
                if (changeData != null)
                {
                    _runePages.Remove(changeData);
                }
                _runePages.Add(updateData[i]);
            }

            _runePages.ForEach(o => {
                if (string.IsNullOrEmpty(o.title)) o.title = DataString.GetUIString("crest_not_title");
            });
        }

        public void UpdateMasteryInfo()
        {
            List<RuneMastery> runeMastery = Parser.GetRuneMastery();

            // Only pages already in _runePages are refreshed. A page with no incoming entries
            // keeps its old mastery list.
            for (int i = 0; i < _runePages.Count; i++)
            {
                int key = _runePages[i].rune_page_idx;
                List<RuneMastery> changeData = runeMastery.FindAll(o => o.rune_page_idx == key);
                if (changeData == null) continue;
                if (changeData.Count == 0) continue;

                if (_runeMasterys.ContainsKey(key))
                {
                    _runeMasterys[key] = changeData;
                }
                else
                {
                    _runeMasterys.Add(key, changeData);
                }
            }
        }

        /// <summary>
        /// Consumed source items are applied first; then the created item is added and kept for
        /// GetCombineResultItem.
        /// </summary>
        public void SetupCombineFinsh()
        {
            UpdateBeforeItem();
            InsertNewItem();
        }

        private void InsertNewItem()
        {
            List<RuneFusionNewItem> newItem = Parser.GetNewItemInfo();
            newItem.ForEach(obj => QueryData._HeroInfo.UpdateItem(obj.item_index, obj.item_count));
            // 합성은 1아이템만 처리
            _runeFusionNewItem = Parser.GetNewItemInfo()[0];
        }

        public RuneFusionNewItem GetCombineResultItem()
        {
            return this._runeFusionNewItem;
        }

        private void UpdateBeforeItem()
        {
            List<RuneFusionBeforeItem> beforeItem = Parser.GetBeforItemInfo();
            beforeItem.ForEach(obj => QueryData._HeroInfo.UpdateItem(obj.item_index, obj.item_count));
        }

        public int GetOpenTabCount()
        {
            return _runePages.Count;
        }

        public int GetActiveTabIndex()
        {
            // Returns the index of the first page with use_type 1. If no page is active, Find
            // returns null and this throws NullReferenceException.
            return _runePages.Find(obj => obj.use_type == 1).rune_page_idx;
        }

        public bool HasPageCheck(int pageIdx)
        {
            foreach (RunePage page in _runePages)
            {
                if (page.rune_page_idx == pageIdx)
                    return true;
            }
            return false;
        }

        public string FindSlotName(int pageIdx)
        {
            foreach (RunePage page in _runePages)
            {
                if (page.rune_page_idx == pageIdx)
                    return page.title;
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns the stored list itself when present, so changes to it change the cache.
        /// Otherwise it returns a new empty list.
        /// </summary>
        public List<RuneMastery> FindRuneMastery(int pageIdx)
        {
            List<RuneMastery> resetValue = new List<RuneMastery>();

            if (_runeMasterys.ContainsKey(pageIdx))
                return _runeMasterys[pageIdx];
            else
                return resetValue;
        }

        public List<int> GetRuneMastery(int pageIdx)
        {
            List<int> result = new List<int>();
            if (_runeMasterys.ContainsKey(pageIdx))
            {
                foreach(RuneMastery mastery in _runeMasterys[pageIdx])
                {
                    // Entries whose rune_idx is zero or less are skipped, so the result holds only
                    // positive rune indexes.
                    int crestIdx = mastery.rune_idx; 
                    if(crestIdx > 0)
                    {
                        result.Add(crestIdx);
                    }
                }
            }
            return result;
        }

        public void ClearRuneMastery()
        {
            this._runeMasterys.Clear();
        }

        public bool IsRuneMasteryEquip(int crestIdx)
        {
            foreach(List<RuneMastery> datas in _runeMasterys.Values)
            {
                foreach(RuneMastery mastery in datas)
                {
                    if(mastery.rune_idx == crestIdx)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Counts every mastery entry across all pages that uses this rune. Used twice on page 1
        /// and once on page 2 gives 3.
        /// </summary>
        public int RuneMasteryEqupCount(int crestIdx)
        {
            int equipCount = 0;
            foreach (List<RuneMastery> datas in _runeMasterys.Values)
            {
                foreach (RuneMastery mastery in datas)
                {
                    if (mastery.rune_idx == crestIdx)
                    {
                        equipCount++;
                    }
                }
            }
            return equipCount;
        }

        /// <summary>
        /// Builds one line per property with a positive value, replacing the table's tag in the
        /// explanation with the value to two decimals, so 1.5 becomes 1.50. Values of zero or below
        /// are left out.
        /// </summary>
        public string SetPropertyLabel(Dictionary<int, PropertyData> propertyDic)
        {
            string result = string.Empty;
            
            var gameValue = GameData.GetTable<DataTable.CrestBase>();
            string tag = gameValue.GetPropertyTag();

            foreach (var item in propertyDic)
            {

                if(item.Value._value > 0)
                {
                    string format = string.Format("{0:F2}", item.Value._value);

                    result += item.Value._explain.Replace(tag, format) + "\n";
                }
                
            }
            // Drops the newline after the last line. An empty dictionary, or one with only
            // non-positive values, gives an empty string.
            if (result.Contains("\n"))
            {
                int lastEnterPos = result.LastIndexOf("\n");
                result = result.Remove(lastEnterPos);
            }

            return result;
        }
    }
}
