/*
 * Holds one daily enemy row: its battle mode, daily stage level and monster groups such as
 * MosterGroupIdx.Daily_EnemyParse returns.
 */
using System.Collections.Generic;
using StaticFunction;
using UnityEngine;

namespace DataForm
{
    public class StageDailyEnemy
    {
        public List<MosterGroupIdx> MosterGroupIdxList;
        public StageDailyEnemy()
        {
        }
        
        public eBattleModeType Battle_Mode_Type_Idx { get; set; }

        public int Daily_Stage_Level { get; set; }
    }
}
