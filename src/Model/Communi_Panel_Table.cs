using System.Collections.Generic;
using ZeroFormatter;

namespace Model
{
    /// <summary>
    /// Communi_Panel에 대한 Table
    /// </summary>

    [ZeroFormattable]
    public class Communi_Panel
    {
        /// <summary>
        /// 인덱스
        /// </summary>
        [Index(0)]
        public virtual int Comm_Idx { get; set; }
        /// <summary>
        /// 전투 모드
        /// </summary>
        [Index(1)]
        public virtual int BattleMode_Idx { get; set; }
        /// <summary>
        /// 출력 대상
        /// </summary>
        [Index(2)]
        public virtual int View_Target_Idx { get; set; }
        /// <summary>
        /// 감정 표현 아웃
        /// </summary>
        [Index(3)]
        public virtual string Emoji_Resource { get; set; }
        /// <summary>
        /// 말풍선 아웃
        /// </summary>
        [Index(4)]
        public virtual string Ballon_Resource { get; set; }
        /// <summary>
        /// 사운드
        /// </summary>
        [Index(5)]
        public virtual int Sound_Idx { get; set; }
    }

    /// <summary>
    /// Holds all Communi_Panel rows for storage. Each row uses Index 0 to 5. Removing a middle
    /// field should leave its number unused, not shift the later ones down.
    /// </summary>
    [ZeroFormattable]
    public class Communi_PanelList
    {
        /// <summary>
        /// Index(0) is the list's position in the binary data and must stay as it is.
        /// </summary>
        [Index(0)]
        public virtual List<Communi_Panel> DataList { get; set; }
    }
}
