/*
 * Defines ZeroFormatter-serializable rows for a boss AI table, plus a wrapper that holds all the
 * rows. Each Boss_Ai_Table row holds a boss index, an AI sequence number and a target. It also
 * holds a range described by a center point and horizontal and vertical lengths, an attribute
 * condition with its comparison and value, a target count, and a normal attack with three attack
 * skills. The properties are public and virtual, as ZeroFormatter requires for ZeroFormattable
 * classes.
 */
using System.Collections.Generic;
using ZeroFormatter;

namespace Model
{
    /// <summary>
    /// Boss_Ai에 대한 Table
    /// </summary>
    [ZeroFormattable]
    public class Boss_Ai_Table
    {
        //보스 인덱스
        [Index(0)]
        public virtual int num { get; set; }
        // Ai 순번
        [Index(1)]
        public virtual int idx { get; set; }
        // 행동 대상자
        [Index(2)]
        public virtual string target { get; set; }
        // 범위기준점 가로
        [Index(3)]
        public virtual float ran_cent_x { get; set; }
        // 범위기준점 세로
        [Index(4)]
        public virtual float ran_cent_y { get; set; }
        // 범위가로길이
        [Index(5)]
        public virtual float ran_range_x { get; set; }
        // 범위세로길이
        [Index(6)]
        public virtual float ran_range_y { get; set; }
        // 구역
        [Index(7)]
        public virtual string ran_compare { get; set; }
        // 수치
        [Index(8)]
        public virtual int ran_value { get; set; }
        // 변수
        [Index(9)]
        public virtual string att_attribute { get; set; }
        // 조건1
        [Index(10)]
        public virtual string att_condition { get; set; }
        // 비율 비교 방식
        [Index(11)]
        public virtual string att_compare { get; set; }
        // 수치
        [Index(12)]
        public virtual int att_value { get; set; }
        // 조건2
        [Index(13)]
        public virtual string att_compare2 { get; set; }
        // 대상 수
        [Index(14)]
        public virtual int att_targetcnt { get; set; }
        // 일반공격
        [Index(15)]
        public virtual int normalattack { get; set; }
        // 공격스킬1
        [Index(16)]
        public virtual int askill01 { get; set; }
        // 공격스킬2
        [Index(17)]
        public virtual int askill02 { get; set; }
        // 공격스킬3
        [Index(18)]
        public virtual int askill03 { get; set; }
    }

    /// <summary>
    /// The wrapper is the root object, so a whole table serializes and deserializes as one payload;
    /// DataList stays null until assigned.
    /// </summary>
    [ZeroFormattable]
    public class Boss_Ai_TableList
    {
        /// <summary>
        /// ZeroFormatter lays members out by these Index numbers, so renumbering or reusing one
        /// makes stored data read into the wrong members.
        /// </summary>
        [Index(0)]
        public virtual List<Boss_Ai_Table> DataList { get; set; }
    }
}
