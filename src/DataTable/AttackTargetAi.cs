/*
 * Loads the attack target AI rows once into a list and returns the first row whose
 * Character_Type_Idx equals a unit role's integer value.
 */
using DataForm;
using System.Collections.Generic;

namespace DataTable
{
    public class AttackTargetAi : IDataTable
    {
        private List<Model.Attack_Target_Ai> _data = new List<Model.Attack_Target_Ai>();

        public AttackTargetAi()
        {

        }


        //=========================================================================
        //  Interface
        //=========================================================================
        #region Interface

        public void Reset()
        {
            _data.Clear();
            Set();
        }

        public void Set()
        {
            // Returns early when rows are already loaded; Reset clears the list first so that Set
            // reloads.
            if (_data.Count > 0)
                return;

            ZeroFormatterLoader<Model.Attack_Target_Ai, Model.Attack_Target_AiList> loader = new ZeroFormatterLoader<Model.Attack_Target_Ai, Model.Attack_Target_AiList>();
            _data = loader.Deserialize(eTableDataName.Attack_Target_Ai.ToString());
        }

        #endregion Interface
        //-------------------------------------------------------------------------


        public Model.Attack_Target_Ai GetData(eUnitRole role)
        {
            // List.Find returns null when no row has this role.
            return _data.Find(o => o.Character_Type_Idx == (int)role);
        }
    }
}
