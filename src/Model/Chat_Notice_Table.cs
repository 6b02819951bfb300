using System.Collections.Generic;
using ZeroFormatter;

namespace Model
{
    /// <summary>
    /// 채팅 소개서에 대한 Table
    /// </summary>

    [ZeroFormattable]
    public class Chat_Notice_Table
    {
        /// <summary>
        /// 채팅 소개서 스타트 타입
        /// </summary>
        [Index(0)]
        public virtual int Chat_Start_Type_Idx { get; set; }
        /// <summary>
        /// 소개서 스타트 타입
        /// </summary>
        [Index(1)]
        public virtual int Notice_Start_Type_Value { get; set; }
        /// <summary>
        /// 소개서 순서
        /// </summary>
        [Index(2)]
        public virtual int Notice_Order { get; set; }
    }

    /// <summary>
    /// Storage wrapper for the chat notice rows, which use Index 0 to 2.
    /// </summary>
    [ZeroFormattable]
    public class Chat_Notice_TableList
    {
        /// <summary>
        /// Index(0) is fixed by the stored format; keep it when editing.
        /// </summary>
        [Index(0)]
        public virtual List<Chat_Notice_Table> DataList { get; set; }
    }
}
