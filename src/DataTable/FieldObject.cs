/*
 * Converts field object rows into keyed records, casting numeric columns to their enums and
 * converting flag columns with Convert.ToBoolean. It then adds up to three attributes and up to
 * three buffs from the numbered slot columns. Records are keyed by Object_Id and looked up either
 * by raw id or by eFieldObjectID. Set loads only into an empty dictionary, so Reset clears it to
 * force a reload.
 */
using System.Collections.Generic;
using Model;
using System;
using DataForm;

namespace DataTable
{
    public class FieldObject : IDataTable
    {
        private Dictionary<int, DataForm.FieldObject> _data = new Dictionary<int, DataForm.FieldObject>();

        public void Reset()
        {
            _data.Clear();
            Set();
        }

        public void Set()
        {
            if (_data.Count > 0)
            {
                return;
            }
            ZeroFormatterLoader<Model.Field_Object_Table, Model.Field_Object_TableList> fieldObjectResource = new ZeroFormatterLoader<Model.Field_Object_Table, Model.Field_Object_TableList>();
            // The return value is not used; the loop reads the rows the loader keeps in _Tables
            // after deserializing.
            fieldObjectResource.Deserialize(eTableDataName.Field_Object_Table.ToString());

            for (int i = 0; i < fieldObjectResource._Tables.Count; i++)
            {
                Model.Field_Object_Table model = fieldObjectResource._Tables[i];

                DataForm.FieldObject data = new DataForm.FieldObject()
                {
                    Object_Id = model.Object_Id,
                    Object_Name = model.Object_Name,
                    Object_Resource = model.Object_Resource,
                    Res_AssetBundle_Name = model.Res_AssetBundle_Name,
                    Physics_State = model.Physics_State,
                    Object_Type_Idx = (eFieldObjectType)model.Object_Type_Idx,
                    Destruction_Type_Idx = (eDestructionType)model.Destruction_Type_Idx,
                    Object_Team_Type_Idx = (eTeamType)model.Object_Team_Type_Idx,
                    Apply_Team_Type_Idx = (eTeamType)model.Apply_Team_Type_Idx,
                    Effect_Time = model.Effect_Time,
                    Effect_Interval = model.Effect_Interval,
                    Effect_After_Delete = Convert.ToBoolean(model.Effect_After_Delete),
                    Position_X = model.Position_X,
                    Position_Y = model.Position_Y,
                    Rand_Area_X = model.Rand_Area_X,
                    Rand_Area_Y = model.Rand_Area_Y,
                    Object_Landing = Convert.ToBoolean(model.Object_Landing),
                    Sync = (eFieldObjectSync)model.Sync
                };

                SetFieldObjEffectType(data, model);
                DataSetterBuff(data, model);
                // Object_Id must be unique, because Dictionary.Add throws ArgumentException on a
                // repeat and stops the load partway through.
                _data.Add(data.Object_Id, data);
            }
        }

        public DataForm.FieldObject GetData(eFieldObjectID id)
        {
            return GetData((int)id);
        }

        public DataForm.FieldObject GetData(int idx)
        {
            // An unknown id yields a fresh default FieldObject rather than null, so callers can
            // read it without a null check. The fresh object is not stored, so each miss makes a
            // new one.
            if (!_data.ContainsKey(idx))
            {
                return new DataForm.FieldObject();
            }
            return _data[idx];
        }

        /// <summary>
        /// An attribute slot whose index is 0 counts as empty and is skipped. For example, indices
        /// 4, 0 and 7 add two attributes, in slot order.
        /// </summary>
        private void SetFieldObjEffectType(DataForm.FieldObject fieldData, Model.Field_Object_Table model)
        {
            if (model.Attribute_Idx_1 != 0)
            {
                DataForm.FieldObjectAttribute fieldObjAttribute = new DataForm.FieldObjectAttribute();
                fieldObjAttribute.Attribute_Idx = (eFieldObjectAttributeType)model.Attribute_Idx_1;
                fieldObjAttribute.Attribute_Val = model.Attribute_Val_1;
                fieldData._attributeList.Add(fieldObjAttribute);
            }

            if (model.Attribute_Idx_2 != 0)
            {
                DataForm.FieldObjectAttribute fieldObjAttribute = new DataForm.FieldObjectAttribute();
                fieldObjAttribute.Attribute_Idx = (eFieldObjectAttributeType)model.Attribute_Idx_2;
                fieldObjAttribute.Attribute_Val = model.Attribute_Val_2;
                fieldData._attributeList.Add(fieldObjAttribute);
            }

            if (model.Attribute_Idx_3 != 0)
            {
                DataForm.FieldObjectAttribute fieldObjAttribute = new DataForm.FieldObjectAttribute();
                fieldObjAttribute.Attribute_Idx = (eFieldObjectAttributeType)model.Attribute_Idx_3;
                fieldObjAttribute.Attribute_Val = model.Attribute_Val_3;
                fieldData._attributeList.Add(fieldObjAttribute);
            }
        }

        private void DataSetterBuff(DataForm.FieldObject fieldObjData, Model.Field_Object_Table model)
        {
            // Every buff from this table is created at level 1.
            int level = 1;

            // A buff slot is taken only when its type index is positive, so 0 and negative values
            // both mean no buff.
            if (model.Buff_Type_idx_1 > 0)
            {
                DataForm.BuffInfo info = new DataForm.BuffInfo(model.Buff_Type_idx_1, level);
                fieldObjData._buffInfoList.Add(info);
            }
            if (model.Buff_Type_idx_2 > 0)
            {
                DataForm.BuffInfo info = new DataForm.BuffInfo(model.Buff_Type_idx_2, level);
                fieldObjData._buffInfoList.Add(info);
            }
            if (model.Buff_Type_idx_3 > 0)
            {
                DataForm.BuffInfo info = new DataForm.BuffInfo(model.Buff_Type_idx_3, level);
                fieldObjData._buffInfoList.Add(info);
            }
        }
    }
}
