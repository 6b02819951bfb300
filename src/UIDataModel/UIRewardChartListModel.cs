/*
 * Describes one ranking-reward row and fills a grid item from it. PvpWRakingRewardInfo carries the
 * rank value, how that rank is read (a fixed rank or a percentage tier), the reward items and a
 * flag for the player's own row. SetData runs three steps in turn: it fills the reward slots,
 * toggles the own-rank marker, then picks the rank icon and label.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DataForm;

namespace UIDataModel
{
    /// <summary>
    /// The plain data for one reward row, passed to the grid item through SetBaseGridData.
    /// </summary>
    public class PvpWRakingRewardInfo
    {
        public int _rankNumber;
        public DataTable.eRankCndTypeIdx _rankType;
        public List<PacketModel.ItemInfo> _rewardItem;
        public bool _myRank;
    }

    public class UIRewardChartListModel : UIGridBaseItem
    {
        public List<GameObject> _rankIcon;
        public GameObject _rankObj;
        public UILabel _rankLabel;
        public GameObject _rankPerObj;
        public UILabel _rankPerLabel;
        public GameObject _myRank;
        public UIItemObject[] _rewardItem;
        public List<GameObject> _blankItem;

        private PvpWRakingRewardInfo _data;

        /// <summary>
        /// The grid passes untyped data. The "as" cast yields null for any other type.
        /// </summary>
        public override long SetBaseGridData(object data)
        {
            return SetData(data as PvpWRakingRewardInfo);
        }

        public long SetData(PvpWRakingRewardInfo data)
        {
            _data = data;

            SetItem();
            SetMyRank();
            SetRank(_data._rankNumber, _data._rankType);

            // Always returns 0.
            return 0;
        }

        public void SetRank(int rank, DataTable.eRankCndTypeIdx rankType)
        {
            // Every icon is switched off first, so exactly one is turned on below.
            _rankIcon.ForEach(obj => obj.SetActive(false));
            // A fixed rank uses the numeric label object, and any other rank type uses the
            // percentage object.
            BLUtils.SetGameObjectActive(_rankObj, rankType == DataTable.eRankCndTypeIdx.Rank_GradeFix);
            BLUtils.SetGameObjectActive(_rankPerObj, rankType != DataTable.eRankCndTypeIdx.Rank_GradeFix);

            // Icon 2 is the shared icon for fixed ranks outside 1 to 2 and for percentage tiers.
            // _rankIcon needs at least three entries.
            var blankIndex = 2;
            if (rankType == DataTable.eRankCndTypeIdx.Rank_GradeFix)
            {
                var index = blankIndex;
                // Ranks 1 and 2 get their own icons, 0 and 1. Rank 5, or a rank of 0 or below,
                // falls back to icon 2.
                if (rank <= 2 && rank >= 1)
                    index = rank - 1;

                BLUtils.SetLabelText(_rankLabel, BLUtils.SetCommaString(rank));
                _rankIcon[index].SetActive(true);
            }
            else
            {
                SetTierRewardRank(rank, blankIndex);
            }
        }

        /// <summary>
        /// Virtual, so a derived row can show tiers differently. The rank is shown as a percentage,
        /// so 10 becomes "10%".
        /// </summary>
        protected virtual void SetTierRewardRank(int rank, int rankIconIdx)
        {
            BLUtils.SetLabelText(_rankPerLabel, string.Format("{0}%", BLUtils.SetCommaString(rank)));
            _rankIcon[rankIconIdx].SetActive(true);
        }

        private void SetMyRank()
        {
            BLUtils.SetGameObjectActive(_myRank, _data._myRank);
        }

        public void SetItem()
        {
            // Slot i shows a reward while i is below the reward count and a blank otherwise. For
            // example, two rewards in four slots leave slots 2 and 3 blank. _blankItem must have
            // at least as many entries as _rewardItem.
            for (int i = 0; i < _rewardItem.Length; i++)
            {
                if (_data._rewardItem.Count <= i)
                {
                    _blankItem[i].SetActive(true);
                    _rewardItem[i].gameObject.SetActive(false);
                }
                else
                {
                    _rewardItem[i].gameObject.SetActive(true);
                    _blankItem[i].SetActive(false);
                    _rewardItem[i].SetCommonStyle(_data._rewardItem[i].item_index, _data._rewardItem[i].item_count, eBattleModeType.Non);
                    _rewardItem[i].SetUseToolTip();
                }
            }
        }


    }
}
