/*
 * ZeroFormatter row that stores a float value under a string key together with a CF_Text string,
 * and a list wrapper holding every row.
 */
using System;
using System.Collections.Generic;
using ZeroFormatter;

namespace Model
{
    [ZeroFormattable]
    public class Balance_Table 
    {
    
        [Index(0)]
        public virtual string ValueKey { get; set; }
        [Index(1)]
        public virtual float Value { get; set; }
        [Index(2)]
        public virtual string CF_Text { get; set; }
    }

    [ZeroFormattable]
    public class Balance_TableList 
    {
    
        [Index(0)]
        public virtual List<Balance_Table> DataList { get; set; } 
    }
}
