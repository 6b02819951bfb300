/*
 * Loads the underdungeon stage rows and turns each one into a StageInfo registered with the shared
 * StageInfo table. Set has no loaded check: each call deserializes again and passes every row to
 * OtherContentAddToStageInfo again.
 */
using Model;
using System.Collections.Generic;

using ZeroFormatter;
namespace DataTable
{
    public class Underdungeon_Base : IDataTable
    {
        List<Model.Underdungeon_Base> _data = new List<Model.Underdungeon_Base>();
        public void Reset()
        {
            _data.Clear();
            Set();
        }

        public void Set()
        {
            var loader = new ZeroFormatterLoader<Model.Underdungeon_Base, Model.Underdungeon_BaseList>();
            _data = loader.Deserialize(eTableDataName.Underdungeon_Base.ToString());

            _data.ForEach(obj => {
                DataForm.StageInfo data = new DataForm.StageInfo();

                // The stage type is fixed to UnderDungeon and the battle mode to Non. The star
                // time and clear thresholds are all set to zero.
                data.Stage_Type_Idx = eStage_Type.UnderDungeon;
                data.Battle_Mode_Type_Idx = eBattleModeType.Non;
                data.Stage_Idx = obj.Stage_Idx;
                data.Stage_Time = obj.Stage_Time;
                data.Play_Time_Star3 = 0;
                data.Play_Time_Star2 = 0;
                data.Clear_Type_StarVal3 = 0;
                data.Clear_Type_StarVal2 = 0;
                data.MapBundleName = obj.Map_Bundle_Name;
                data.Stage_Map_Resource_Num = obj.UnderDungeon_Stage_Map_Resource;
                data.BGResource = obj.BG_Resource;
                data.BGBundleName = obj.Bg_Bundle_Name;
                data.Stage_Bgm_Idx = obj.Stage_Bgm_Idx;

                // The row's buff slots 1 and 2 map to the stage's two enemy buff index and level
                // pairs.
                data.StageEnemyBuffIdx = obj.Stage_buff_Idx_1;
                data.StageEnemyBuffIdx2 = obj.Stage_buff_Idx_2;
                data.StageEnemyBuffLevel = obj.Stage_buff_Value1;
                data.StageEnemyBuffLevel2 = obj.Stage_buff_Value2;


                GameData.GetTable<StageInfo>().OtherContentAddToStageInfo(data);       
            });
        }

        public Model.Underdungeon_Base GetTable(int idx)
        {
            return _data.Find(obj => obj.Stage_Idx == idx);
        }

        /// <summary>
        /// Returns the stored list itself, so changes a caller makes to it alter this table.
        /// </summary>
        public List<Model.Underdungeon_Base> GetTable()
        {
            return _data;
        }

    }

}
