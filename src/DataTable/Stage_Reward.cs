/*
 * Holds stage reward rows in a list and computes gold rewards by a linear search on Stage_Idx. The
 * base gold of a stage is UserPlay_Gold. The result gold is either returned whole for battle mode
 * 11 or scaled by a per-star percentage rate. Set loads once and Reset reloads.
 */
using Model;
using System.Collections.Generic;


namespace DataTable
{
    public class Stage_Reward : IDataTable
    {
        /// <summary>
        /// A list, not a dictionary, so repeated Stage_Idx rows are allowed and lookups take the
        /// first match.
        /// </summary>
        List<DataForm.Stage_Reward> _data = new List<DataForm.Stage_Reward>( );


        public Stage_Reward()
        {

        }

        public void Reset()
        {
            _data.Clear();
            this.Set();
        }

        public void Set()
        {
            if (_data.Count > 0)
                return;

            ZeroFormatterLoader< Model.Stage_Reward , Stage_RewardList> localFormzer
                = new ZeroFormatterLoader< Model.Stage_Reward, Stage_RewardList>();

            localFormzer.Deserialize(eTableDataName.Stage_Reward.ToString());

            for (int i = 0; i < localFormzer._Tables.Count; i++)
            {
                 Model.Stage_Reward model = localFormzer._Tables[i];

                DataForm.Stage_Reward data = new DataForm.Stage_Reward()
                {
                     Stage_Idx =model.Stage_Idx,

                     Battle_Mode_Type_Idx = model.Battle_Mode_Type_Idx,

                    UserPlay_Gold = model.UserPlay_Gold,

                    Play_Result_Star3_Gold_Rate = model.Play_Result_Star3_Gold_Rate,
                    Play_Result_Star2_Gold_Rate = model.Play_Result_Star2_Gold_Rate,
                    Play_Result_Star1_Gold_Rate = model.Play_Result_Star1_Gold_Rate,
                };

               
                _data.Add(data);
            }
        }


        public int GetStageRewardGold(int stage_idx)
        {  
            foreach (var item in _data)
            {
                if (item.Stage_Idx == stage_idx)
                { 
                    return item.UserPlay_Gold;
                }    
            }

            // Unknown stages give 0 gold.
            return 0;
        }

        /// <summary>
        /// Scans in table order and returns from the first row for the stage that resolves; with
        /// UserPlay_Gold 1000 and a two-star rate of 50, resultStar 2 gives (int)(1000 * 0.5) =
        /// 500.
        /// </summary>
        public int GetStageRewardResultGold(int stage_idx ,int resultStar)
        {
            foreach (var item in _data)
            {
                 // Rows with battle mode 11 ignore resultStar and give the full UserPlay_Gold.
                 var isRaid = item.Battle_Mode_Type_Idx == 11;
                // 전체 보상 , 전체 성공시 누적 골드
                if (isRaid)
                {
                    if (item.Stage_Idx == stage_idx)
                    {
                        return item.UserPlay_Gold;
                    }
                }
                else
                { 
                    // 개별보상
                    if (item.Stage_Idx == stage_idx)
                    {  
                        float totalGold = item.UserPlay_Gold;

                        float percent = 0f;
                        // A resultStar other than 1, 2 or 3 matches no case, so the scan moves on
                        // to later rows and ends at 0 if none returns.
                        switch (resultStar)
                        {
                            case 1: // resultStar 1
                                percent = item.Play_Result_Star1_Gold_Rate / 100f;

                                // The int cast truncates: gold 999 at rate 50 gives 499.5,
                                // returned as 499.
                                return (int)(totalGold * percent);

                            case 2: // resultStar 2
                                percent = item.Play_Result_Star2_Gold_Rate / 100f;

                                return (int)(totalGold * percent);

                            case 3: // resultStar 3
                                percent = item.Play_Result_Star3_Gold_Rate / 100f;
                                return (int)(totalGold * percent);
                        }

                    }
                }
               
            }

            return 0; 
        }

        public List<DataForm.CommmonItem> GetRewardInfo(int stage_idx)
        {
            List<DataForm.CommmonItem> itemList = new List<DataForm.CommmonItem>();

            // Every stage_idx gets a new empty list.
            return itemList;
        }

        public List<DataForm.Stage_Reward> GetAll()
        {
            // Returns the internal list itself, so changes by the caller alter the stored rewards.
            return _data;
        }
    }
}
