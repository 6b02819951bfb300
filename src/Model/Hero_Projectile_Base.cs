using System;
using System.Collections.Generic;

using ZeroFormatter;

namespace Model
{
    /// <summary>
    /// 히어로들의 투사체 정보 테이블
    /// </summary>
    [ZeroFormattable]
    public class Hero_Projectile_Base
    {
        [Index(0)]
        public virtual int Projectile_Idx { get; set; } // 투사체 인덱스, 1001002, Number, M, , , , , 4
        [Index(1)]
        public virtual int Trajectory_Type_Idx { get; set; } // 궤적타입값, 0, Number, M, , , , , 5
        /// <summary>
        /// A pipe-separated list of numbers, parsed by the caller; the sample has ten entries of
        /// 1.0.
        /// </summary>
        [Index(2)]
        public virtual string Accelerando_Type { get; set; } // 가속방식, 1.0|1.0|1.0|1.0|1.0|1.0|1.0|1.0|1.0|1.0, String, M, , , , , 6
        [Index(3)]
        public virtual int Angle_Val { get; set; } // 극좌표 각도값 (원점이 히어로 좌표(양수:우상/하, 음수:좌상/하)), 0, Number, M, , , , , 7
        [Index(4)]
        public virtual int Penetration_Type_Idx { get; set; } // 관통방식, 0, Number, M, , , , , 8
        [Index(5)]
        public virtual string Projectile_Resource { get; set; } // 투사체 리소스명 (프리팹명, Effect_Common/Skill_Projectile/Projectile_Normal_Melee), String, M, , , , , 9
        [Index(6)]
        public virtual int Projectile_Resource_Count { get; set; } // 투사체 최대사용 개수, 1, Number, M, , , , , 10
        /// <summary>
        /// Decides whether Projectile_Range_Val is read as a distance or as a time.
        /// </summary>
        [Index(7)]
        public virtual int Projectile_Range_Type_Idx { get; set; } // 투사체 생존시간 타입(Distance or Time), 1, Number, M, , , , , 11
        [Index(8)]
        public virtual float Projectile_Range_Val { get; set; } // 투사체 생존시간값, 0.4, Number, M, , , , , 12
        [Index(9)]
        public virtual float Projectile_Speed { get; set; } // 투사체 속도값, 1, Number, M, , , , , 13
        [Index(10)]
        public virtual int Projectile_Use_Animation_Trigger { get; set; } // 투사체 사용 여부(애니메이션 이벤트 생성 여부), 0, Number, M, , , , , 14
        [Index(11)]
        public virtual int Projectile_Resource_Preload_Cnt { get; set; } // 투사체 미리로드 개수, 0, Number, M, , , , , 15
        [Index(12)]
        public virtual int Projectile_Max_Cnt { get; set; } // 투사체 최대 생성 수 (1개면 1), 1, Number, M, , , , , 16
        /// <summary>
        /// The trailing comment gives 0 to 1 as the range.
        /// </summary>
        [Index(13)]
        public virtual float Projectile_Delay { get; set; } // 투사체 딜레이 (0~1), 0, Number, M, , , , , 17
        /// <summary>
        /// Byte flags hold 1 or 0; any other value is not covered by the comment.
        /// </summary>
        [Index(14)]
        public virtual byte Projectile_Next_Ani { get; set; } // 다음 애니메이션으로 넘어갈지 여부 (1 or 0), 1, Number, M, , , , , 18
        [Index(15)]
        public virtual float Projectile_Start_Point_X { get; set; } // 투사체 시작위치조정 X, -189.5, Number, M, , , , , 19
        [Index(16)]
        public virtual float Projectile_Start_Point_Y { get; set; } // 투사체 시작위치조정 Y, 19.4, Number, M, , , , , 20
        [Index(17)]
        public virtual float Projectile_Area_X { get; set; } // 투사체 범위 제한 X, 0, Number, M, , , , , 21
        [Index(18)]
        public virtual float Projectile_Area_Y { get; set; } // 투사체 범위 제한 Y, 0, Number, M, , , , , 22
        /// <summary>
        /// One int packs the four direction limits, listed in the order left, up, right, down.
        /// </summary>
        [Index(19)]
        public virtual int Angle_Limit { get; set; } // 극좌표 좌우상하 각도 제한 (왼쪽에서 시계방향으로 좌,상,우,하), 5040, Number, M, , , , , 23
        [Index(20)]
        public virtual float Projectile_Range_Val_Y { get; set; } // 투사체의 Y값 생존시간값, 0, Number, M, , , , , 24
        [Index(21)]
        public virtual byte Camera_Follow { get; set; } // 카메라 추적 여부, 0, Number, M, 1, , , , 25
        /// <summary>
        /// A percentage; the sample value is 90.
        /// </summary>
        [Index(22)]
        public virtual int Sync { get; set; } // 투사체 탄착지 초점 싱크 (%), 90, Number, M, , , , , 26
    }

    [ZeroFormattable]
    public class Hero_Projectile_BaseList
    {
        [Index(0)]
        public virtual List<Hero_Projectile_Base> DataList { get; set; }
    }
}
