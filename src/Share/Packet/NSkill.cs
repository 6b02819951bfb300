using System.Runtime.InteropServices;
using Share.Standard;

namespace Share.Packet
{

    namespace NGame.NBattle.NSkill
    {
        // 레벨업 변경값
        // <C -> S>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CQ_LevelUp
        {
            public uint crc;
            public ushort frame;
            public ushort size;
            public uint key;
            public uint code;

            // 5 개만 사용하는데 Hero_Abilty_Def에 ID다 미리 배정해서 예약 되어있음.
            /// <summary>
            /// <para>Packet Code</para>
            /// </summary>
            public static readonly uint dwCode = NPacketCode.NBalttle.NSkill | 2u;

            //----

            public ushort wUID;
            public byte bySlot;

            /// <summary>
            /// This sets the code and the size before sending. Under Pack = 1 the size is 16 + 2 +
            /// 1 = 19 bytes.
            /// </summary>
            public void Build()
            {
                code = dwCode;
                size = (ushort)Marshal.SizeOf(typeof(CQ_LevelUp));
            }
        }

        // 레벨업 승인
        // <S -> C>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct SA_LevelUp
        {
            public uint crc;
            public ushort frame;
            public ushort size;
            public uint key;
            public uint code;

            // 5 개만 사용하는데 Hero_Abilty_Def에 ID다 미리 배정해서 예약 되어있음.
            /// <summary>
            /// <para>Packet Code</para>
            /// </summary>
            public static readonly uint dwCode = NPacketCode.NBalttle.NSkill | 3u;

            //----

            public ushort wOrigin;
            public int nError;  // m:Webservice.Error.Name...

            public ushort wUID;
            public byte bySlot;
            public byte byLevel;
            /// <summary>
            /// This is the number of points still left after the level-up, one byte wide, so its
            /// range is 0 to 255.
            /// </summary>
            public byte byReaminPoint;  // m: NObjProp.HeroPrivate 총합 스킬 레벨 포인트
        }

        // 레벨 변경
        // <S -> C>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct SN_LevelUp
        {
            public uint crc;
            public ushort frame;
            public ushort size;
            public uint key;
            public uint code;

            // 5 개만 사용하는데 Hero_Abilty_Def에 ID다 미리 배정해서 예약 되어있음.
            /// <summary>
            /// <para>Packet Code</para>
            /// </summary>
            public static readonly uint dwCode = NPacketCode.NBalttle.NSkill | 4u;

            //----

            public ushort wUID;
            public byte bySlot;

            /// <summary>
            /// These levels are 2 bytes wide, unlike the 1-byte byLevel in SA_LevelUp.
            /// </summary>
            public ushort wLevel;
            public ushort wDefLevel;
            public ushort wAttLevel;

        }

    }
}
