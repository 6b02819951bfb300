/*
 * ZeroFormatter row that maps a character type index to an attack direction index, with a list
 * wrapper holding every row in slot 0.
 */
using System;
using System.Collections.Generic;
using ZeroFormatter;

namespace Model
{
    [ZeroFormattable]
    public class Attack_Target_Ai 
    {
    
        [Index(0)]
        public virtual int Character_Type_Idx { get; set; }
        [Index(1)]
        public virtual int Attack_Direction_Idx { get; set; }
    }

    [ZeroFormattable]
    public class Attack_Target_AiList 
    {
    
        [Index(0)]
        public virtual List<Attack_Target_Ai> DataList { get; set; } 
    }
}
