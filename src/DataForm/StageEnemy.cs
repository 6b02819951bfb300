/*
 * Holds one stage enemy row: stage index, battle mode and a monster group list like the one
 * MosterGroupIdx.Stage_EnemyParse builds.
 */
using System.Collections.Generic;
using StaticFunction;
using UnityEngine;

namespace DataForm
{
    public class StageEnemy
    {
        public List<MosterGroupIdx> MosterGroupIdxList;
        public StageEnemy()
        {
        }

        public int Stage_Idx { get; set; }

        public eBattleModeType Battle_Mode_Type_Idx { get; set; }
    }
}
