using System.Collections.Generic;
using ZeroFormatter;

namespace Model
{
    /// <summary>
    /// Daily_Enemy에 대한 Table
    /// </summary>

    [ZeroFormattable]
    public class Daily_Enemy
    {
        /// <summary>
        /// 데일리 인덱스
        /// </summary>
        [Index(0)]
        public virtual int Daily_Idx { get; set; }
        /// <summary>
        /// 몬스터 그룹 출력문구_1
        /// </summary>
        [Index(1)]
        public virtual string Monster_Group_Expose_1 { get; set; }
        /// <summary>
        /// 몬스터 그룹_1
        /// </summary>
        [Index(2)]
        public virtual int Monster_Group_Idx_1 { get; set; }
        /// <summary>
        /// 몬스터 그룹 출력문구_2
        /// </summary>
        [Index(3)]
        public virtual string Monster_Group_Expose_2 { get; set; }
        /// <summary>
        /// 몬스터 그룹_2
        /// </summary>
        [Index(4)]
        public virtual int Monster_Group_Idx_2 { get; set; }
        /// <summary>
        /// 몬스터 그룹 출력문구_3
        /// </summary>
        [Index(5)]
        public virtual string Monster_Group_Expose_3 { get; set; }
        /// <summary>
        /// 몬스터 그룹_3
        /// </summary>
        [Index(6)]
        public virtual int Monster_Group_Idx_3 { get; set; }
        /// <summary>
        /// 몬스터 그룹 출력문구_4
        /// </summary>
        [Index(7)]
        public virtual string Monster_Group_Expose_4 { get; set; }
        /// <summary>
        /// 몬스터 그룹_4
        /// </summary>
        [Index(8)]
        public virtual int Monster_Group_Idx_4 { get; set; }
        /// <summary>
        /// 몬스터 그룹 출력문구_5
        /// </summary>
        [Index(9)]
        public virtual string Monster_Group_Expose_5 { get; set; }
        /// <summary>
        /// 몬스터 그룹_5
        /// </summary>
        [Index(10)]
        public virtual int Monster_Group_Idx_5 { get; set; }
        /// <summary>
        /// 몬스터 그룹 출력문구_6
        /// </summary>
        [Index(11)]
        public virtual string Monster_Group_Expose_6 { get; set; }
        /// <summary>
        /// 몬스터 그룹_6
        /// </summary>
        [Index(12)]
        public virtual int Monster_Group_Idx_6 { get; set; }
        /// <summary>
        /// 몬스터 그룹 출력문구_7
        /// </summary>
        [Index(13)]
        public virtual string Monster_Group_Expose_7 { get; set; }
        /// <summary>
        /// 몬스터 그룹_7
        /// </summary>
        [Index(14)]
        public virtual int Monster_Group_Idx_7 { get; set; }
        /// <summary>
        /// 몬스터 그룹 출력문구_8
        /// </summary>
        [Index(15)]
        public virtual string Monster_Group_Expose_8 { get; set; }
        /// <summary>
        /// 몬스터 그룹_8
        /// </summary>
        [Index(16)]
        public virtual int Monster_Group_Idx_8 { get; set; }
        /// <summary>
        /// 몬스터 그룹 출력문구_9
        /// </summary>
        [Index(17)]
        public virtual string Monster_Group_Expose_9 { get; set; }
        /// <summary>
        /// 몬스터 그룹_9
        /// </summary>
        [Index(18)]
        public virtual int Monster_Group_Idx_9 { get; set; }
        /// <summary>
        /// 몬스터 그룹 출력문구_10
        /// </summary>
        [Index(19)]
        public virtual string Monster_Group_Expose_10 { get; set; }
        /// <summary>
        /// 몬스터 그룹_10
        /// </summary>
        [Index(20)]
        public virtual int Monster_Group_Idx_10 { get; set; }
        /// <summary>
        /// 몬스터 그룹 출력문구_11
        /// </summary>
        [Index(21)]
        public virtual string Monster_Group_Expose_11 { get; set; }
        /// <summary>
        /// 몬스터 그룹_11
        /// </summary>
        [Index(22)]
        public virtual int Monster_Group_Idx_11 { get; set; }
        /// <summary>
        /// 몬스터 그룹 출력문구_12
        /// </summary>
        [Index(23)]
        public virtual string Monster_Group_Expose_12 { get; set; }
        /// <summary>
        /// 몬스터 그룹_12
        /// </summary>
        [Index(24)]
        public virtual int Monster_Group_Idx_12 { get; set; }
    }

    /// <summary>
    /// Holds every Daily_Enemy row for storage. Each row pairs a display text with a group index
    /// twelve times. The text takes the odd Index (1, 3 … 23) and the group takes the even Index
    /// (2, 4 … 24), with Daily_Idx at 0. Inserting a pair in the middle would shift every later
    /// number and break stored data, so a thirteenth pair must use 25 and 26.
    /// </summary>
    [ZeroFormattable]
    public class Daily_EnemyList
    {
        /// <summary>
        /// Index(0) must remain the list's position so existing daily enemy data still loads.
        /// </summary>
        [Index(0)]
        public virtual List<Daily_Enemy> DataList { get; set; }
    }
}
