/*
 * Grid row showing a player's rank in one PvP mode: _uiFlowIndex picks the visible mode icon and
 * the mode-name key, and a zero rank shows the no-rank marker instead of the rank label.
 */
using System.Collections.Generic;
using UnityEngine;

namespace UIDataModel
{
    public class AnotherUserRankInfoListObject : UIGridBaseItem
    {
        public List<GameObject> _matchIcon;
        public UILabel _matchName;
        public UILabel _rank;
        public GameObject _noRank;

        /// <summary>
        /// Indexed by _uiFlowIndex in step with _matchIcon, so both need an entry for every index
        /// the data can carry; index 2 picks the third key.
        /// </summary>
        private string[] pvpMode = new string[] { "Arena_DeathMatch", "Arena_Expert", "gong_league_title", "Arena_TagMatch" };

        public override long SetBaseGridData(object data)
        {
            base.SetBaseGridData(data);

            return SetData(data as AnotherUserRankInfo);
        }

        private long SetData(AnotherUserRankInfo info)
        {
            _matchIcon.ForEach(obj => obj.SetActive(false));
            _matchIcon[info._uiFlowIndex].SetActive(true);

            BLUtils.SetGameObjectActive(_noRank, info._rank == 0);
            BLUtils.SetGameObjectActive(_rank.gameObject, info._rank > 0);
            BLUtils.SetLabelText(_rank, BLUtils.GetRankingString(info._rank));
            BLUtils.SetLabelText(_matchName, DataString.GetUIString(pvpMode[info._uiFlowIndex]));

            // The mode index serves as this row's grid key.
            return info._uiFlowIndex;
        }
    }
}
