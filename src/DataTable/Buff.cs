/*
 * Converts each buff base row into a DataForm.Buff keyed by Buff_Idx. Integer columns are cast to
 * enums, the buff kind comes from the Buff_Type string, and the value and duration columns,
 * including their _Moba variants, are grouped into a BuffEffective. Localized strings are set on
 * each entry before it is stored.
 */
using DataForm;
using Model;
using System;
using System.Collections.Generic;
using ZeroFormatter;

namespace DataTable
{
    public class Buff : IDataTable
    {
        private Dictionary<int, DataForm.Buff> _data = new Dictionary<int, DataForm.Buff>();

        public Buff()
        {
        }

        public void Reset()
        {
            _data.Clear();
            Set();
        }

        public void Set()
        {
            if (_data.Count > 0)
                return;

            var loader = new ZeroFormatterLoader<Buff_Base, Buff_BaseList>();
            var table = loader.Deserialize(eTableDataName.Buff_Base.ToString());
            for (int i = 0; i < loader._Tables.Count; ++i)
            {
                var info = loader._Tables[i];
                // Only the Buff_Type strings "buff" and "force_buff" give eBuffType.Buff; any
                // other string gives Debuff. _IsForce is true only for "force_buff" and
                // "force_debuff", and _BuffReserve is true only when the column is 1.
                DataForm.Buff tData =
                    new DataForm.Buff
                    {
                        _Idx = info.Buff_Idx,
                        _Type = info.Buff_Type.Equals("buff") || info.Buff_Type.Equals("force_buff") ? eBuffType.Buff : eBuffType.Debuff,
                        _TypeName = info.Buff_Type_Name,
                        _TargetIdx = (eTarget)info.Buff_Target_Idx,
                        _ActionType = (eActionType)info.Action_Type_Idx,
                        _Position = info.Buff_Position,
                        _HeadUpIconName = info.Buff_Icon_Name,
                        _ActorEffectResName = info.Actor_Buff_Icon_Name,
                        _TargetEffectResName = info.Target_Buff_Icon_Name,
                        _DisableInteraction = info.Disable_Interaction,
                        _BuffStack = info.Buff_Stack,
                        _BuffReserve = info.Buff_Reserve == 1,
                        _SoundIdx = info.Buff_Sound_Idx,

                        _IsForce = (info.Buff_Type.Equals("force_buff") || info.Buff_Type.Equals("force_debuff")),

                        _Effective = new BuffEffective
                        {
                            PassiveTypeRefIdx = (ePassiveTypeRef)info.Buff_Passive_Type_Ref_Idx,
                            BaseValue = info.Buff_Val,
                            BaseValueLevelUp = info.Buff_Val_Up_Base,
                            CalculatingTypeIdx = (eMathType)info.Buff_Val_Calculating_Type_Idx,
                            Tick = info.Buff_Tick,
                            DurationTime = info.Buff_DurationTime,
                            DurationTimeLevelUp = info.Buff_DurationTime_Up_Base,

                            //Moba
                            BaseValue_Moba = info.Buff_Val_Moba,
                            BaseValueLevelUp_Moba = info.Buff_Val_Up_Moba,
                            DurationTime_Moba = info.Buff_DurationTime_Moba,
                            DurationTimeLevelUp_Moba = info.Buff_DurationTime_Up_Base_Moba,
                        }
                    };
                tData.SetupLocalizeString();
                // Dictionary.Add throws ArgumentException on a duplicate Buff_Idx.
                _data.Add(tData._Idx, tData);
            }
        }

        public DataForm.Buff GetData(int Buff_Idx)
        {
            DataForm.Buff data = null;
            // Returns null for an unknown buff index.
            if (!_data.TryGetValue(Buff_Idx, out data))
                return null;
            return data;
        }
    }
}
