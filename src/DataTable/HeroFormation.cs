/*
 * Builds an 8 by 8 grid of follow ratios indexed by followed role and NPC role. Each table row
 * names a role in its Formation text after the first underscore, and fills columns 1 to 3 of that
 * role's row from Npc_Tanker, Npc_Dealer and Npc_Supporter. Cells no row fills stay 0.
 */
namespace DataTable
{
    using System.Collections.Generic;
    using Model;
    using UnityEngine;

     
    // NPC와 TOFOLLOW의 팔로우 비율 관련 테이블
    public class HeroFormation : IDataTable
    {
        private float[,] _data = new float[ 8, 8 ];

        
        #region SetDataMethod

        /// <summary>
        /// Nothing is cleared here. Rerunning Set overwrites the cells that rows name, and every
        /// other cell keeps its value.
        /// </summary>
        public void Reset() {
            Set();
        }
        public void Set()
        {
            ZeroFormatterLoader<Hero_Formation, Hero_FormationList> loader = new ZeroFormatterLoader<Hero_Formation, Hero_FormationList>();
            List<Hero_Formation> heroFormationList = loader.Deserialize(eTableDataName.Hero_Formation.ToString());

            // Rows are read from loader._Tables, not from the list that Deserialize returned.
            for (int i = 0; i < loader._Tables.Count; i++)
            {
                Hero_Formation data = loader._Tables[ i ];


                // Drops everything up to and including the first underscore, so "A_Tanker" becomes
                // "Tanker". With no underscore, IndexOf gives -1, Remove(0, 0) keeps the whole
                // text, and the parsed name must then match the role as written.
                string formation =  data.Formation.Remove( 0, data.Formation.IndexOf('_') + 1 );
                eUnitRole formationIdx = BLUtils.ParseEnum<eUnitRole>(formation);


                _data[ (int)formationIdx, 1 ] = data.Npc_Tanker;
                _data[ (int)formationIdx, 2 ] = data.Npc_Dealer;
                _data[ (int)formationIdx, 3 ] = data.Npc_Supporter;
            }
        }
        #endregion

        /// <summary>
        /// to follow에 따른 npc의 팔로우 비율
        /// </summary>
        public float GetData(eUnitRole npc, eUnitRole toFollow)
        {
            // The array is indexed [toFollow, npc], the reverse of the parameter order. Role
            // values of 8 or more throw IndexOutOfRangeException.
            return _data[(int)toFollow, (int)npc];
        }
    }

}
