/*
 * ZeroFormatter data row that links an action type index to up to three buff status property
 * indexes, plus a list wrapper holding all rows; each Index attribute fixes its field's serialized
 * slot.
 */
using System;
using System.Collections.Generic;
using ZeroFormatter;

namespace Model
{
    [ZeroFormattable]
    public class Action_Type 
    {
    
        [Index(0)]
        public virtual int Action_Type_Idx { get; set; }
        [Index(1)]
        public virtual int Buff_StatusProperty1_Idx { get; set; }
        [Index(2)]
        public virtual int Buff_StatusProperty2_Idx { get; set; }
        [Index(3)]
        public virtual int Buff_StatusProperty3_Idx { get; set; }
    }

    [ZeroFormattable]
    public class Action_TypeList 
    {
    
        [Index(0)]
        public virtual List<Action_Type> DataList { get; set; } 
    }
}
