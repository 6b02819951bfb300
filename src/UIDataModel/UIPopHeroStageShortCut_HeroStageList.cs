/*
 * Grid row for one hero-dungeon stage. When the grid hands it a stage record, it labels the title
 * with remaining plays over the daily limit and turns on exactly one of three state objects. A
 * stage counts as open only when the hero dungeon info reports the record's Next_Stage as cleared,
 * and it is shown disabled when no plays remain.
 */
using DataTable;
using Model;
using UIDataModel;
using QueryForm;
using UnityEngine;
using DataForm;

namespace UIDataModel
{
    public class UIPopHeroStageShortCut_HeroStageList : UIGridBaseItem
    {
        public GameObject _enableStage;
        public GameObject _disableStage;
        public GameObject _lockStage;
        public UILabel _stageLabel;
        private DataForm.StageInfo info;

        /// <summary>
        /// data must be a DataForm.StageInfo, because the cast throws otherwise; for example, 2
        /// plays left with a daily limit of 3 gives the label " Title (2/3)".
        /// </summary>
        public override long SetBaseGridData(object data)
        {
            this.info = (DataForm.StageInfo) data;
            int remainCount = QueryData._HeroDungeonInfo.RemainCount(info.Stage_Idx);
            int dayPlayNumber = GameData.GetBalanceTableValueByInt(DataForm.Balance.Hero_Dungeon_Day_Play_Number);
            this._stageLabel.text = string.Format(" {0} ({1}/{2})", info.StageTitle, remainCount, dayPlayNumber);
            // All three state objects are switched off first, so only the one chosen below stays
            // active even if an earlier call left another on.
            this.ClearStageInfo();
            if (QueryData._HeroDungeonInfo.CheckClearStage(this.info.Next_Stage))
            {
                if (remainCount <= 0)
                    this._disableStage.SetActive(true);
                else
                    this._enableStage.SetActive(true);
            }
            else
                this._lockStage.SetActive(true);
            return base.SetBaseGridData(data);
        }

        private void ClearStageInfo()
        {
            this._enableStage.SetActive(false);
            this._disableStage.SetActive(false);
            this._lockStage.SetActive(false);
        }

        /// <summary>
        /// Returns the record stored by the last SetBaseGridData call, or null before any call.
        /// </summary>
        public DataForm.StageInfo GetStageInfo() => this.info;
    }
}
