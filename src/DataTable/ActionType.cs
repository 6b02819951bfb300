/*
 * Loads the action type table into a dictionary keyed by eActionType and answers which buff status
 * properties each action affects. Reset clears the dictionary and reloads it. Set alone adds rows
 * with Dictionary.Add, so running it twice without Reset, or loading a table with a repeated
 * Action_Type_Idx, throws ArgumentException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZeroFormatter;

namespace DataTable
{
    public class ActionType : IDataTable
    {
        private List<Model.Action_Type> _actionTypes = new List<Model.Action_Type>();

        private Dictionary<eActionType, Model.Action_Type> _actionTypeDic = new Dictionary<eActionType, Model.Action_Type>();

        public void Reset()
        {
            this._actionTypes.Clear();
            this._actionTypeDic.Clear();
            this.Set();
        }

        public void Set()
        {
            this.SetData();
        }

        private void SetData()
        {
            this._actionTypes = new ZeroFormatterLoader<Model.Action_Type, Model.Action_TypeList>().Deserialize(eTableDataName.Action_Type.ToString());
            this._actionTypes.ForEach(delegate (Model.Action_Type o)
            {
                this._actionTypeDic.Add((eActionType)o.Action_Type_Idx, o);
            });
            // The list only carries rows into the dictionary; after this, only the dictionary
            // holds them.
            this._actionTypes.Clear();
        }

        /// <summary>
        /// Returns an empty list for an unknown action. Otherwise it returns up to three properties
        /// in slot order, skipping slots set to none.
        /// </summary>
        public List<eProperty> GetEffectiveProperty(eActionType action)
        {
            List<eProperty> list = new List<eProperty>();
            Model.Action_Type action_Type = null;
            if (this._actionTypeDic.TryGetValue(action, out action_Type))
            {
                this.AddProperty(list, (eProperty)action_Type.Buff_StatusProperty1_Idx);
                this.AddProperty(list, (eProperty)action_Type.Buff_StatusProperty2_Idx);
                this.AddProperty(list, (eProperty)action_Type.Buff_StatusProperty3_Idx);
            }
            return list;
        }

        public bool HaveProperty(eActionType action)
        {
            // AddProperty already drops none, so this is true exactly when at least one of the
            // three slots is set.
            return (from o in this.GetEffectiveProperty(action)
                    where o != eProperty.none
                    select o).Count<eProperty>() > 0;
        }

        private void AddProperty(List<eProperty> list, eProperty property)
        {
            if (property == eProperty.none)
            {
                return;
            }
            list.Add(property);
        }
    }
}
