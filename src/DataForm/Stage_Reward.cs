/*
 * Extends the stage reward model with a Clone method.
 */
using StaticFunction;

namespace DataForm
{ 
	public class Stage_Reward : Model.Stage_Reward
    {
		public Stage_Reward()
		{
		}
        /// <summary>
        /// Copies the stage index, battle mode, gold and the three star gold rates into a new
        /// instance.
        /// </summary>
        public object Clone()
        {
            return new Stage_Reward
            {
                Stage_Idx = Stage_Idx,
                Battle_Mode_Type_Idx = Battle_Mode_Type_Idx,
                UserPlay_Gold = UserPlay_Gold,
                Play_Result_Star3_Gold_Rate = Play_Result_Star3_Gold_Rate,
                Play_Result_Star2_Gold_Rate = Play_Result_Star2_Gold_Rate,
                Play_Result_Star1_Gold_Rate = Play_Result_Star1_Gold_Rate,
            };
        }
    }
}
