/*
 * Declares the fixed-layout packets for in-battle status: server snapshots of the whole battle and
 * of single users, a closing marker, and two client packets that ask for the snapshot or report an
 * end result. Each starts with the same 16-byte header as the room packets, and only the client
 * packets have a Build that stamps code and size.
 */
using System.Runtime.InteropServices;
using Share.Standard;
using Share.Standard.NGame.NLogic.NBattleInfo;

namespace Share.Packet
{
    namespace NGame.NBattle.NWar
    {
        // 배틀 정보
        // <S -> C>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct SN_BattleInfo
        {
            public uint crc;
            public ushort frame;
            public ushort size;
            public uint key;
            public uint code;

            /// <summary>
            /// <para>Packet Code</para>
            /// </summary>
            public static readonly uint dwCode = NPacketCode.NBalttle.NWar | 2u;

            /// <summary>
            /// A 4-byte uint. Energy, Position, Score and LevelInfo follow it by value in this
            /// order, so their marshalled sizes decide the packet size.
            /// </summary>
            public uint wRemainSec;
            public Energy stEnergy;
            public Position stPosition;
            public Score stScore;
            public LevelInfo stLevelInfo;
        }

        // 배틀 정보
        // <S -> C>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct SN_UserBattleInfo
        {
            public uint crc;
            public ushort frame;
            public ushort size;
            public uint key;
            public uint code;

            /// <summary>
            /// <para>Packet Code</para>
            /// </summary>
            public static readonly uint dwCode = NPacketCode.NBalttle.NWar | 3u;

            /// <summary>
            /// The same four embedded structs as SN_BattleInfo follow here, but after a 2-byte wUID
            /// instead of a 4-byte field, so every later offset is 2 bytes lower than in
            /// SN_BattleInfo.
            /// </summary>
            public ushort wUID;
            public Energy stEnergy;
            public Position stPosition;
            public Score stScore;
            public LevelInfo stLevelInfo;
        }

        // 배틀 정보
        // <S -> C>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct SN_UserBattleInfoEnd
        {
            /// <summary>
            /// Header only, 16 bytes.
            /// </summary>
            public uint crc;
            public ushort frame;
            public ushort size;
            public uint key;
            public uint code;

            /// <summary>
            /// <para>Packet Code</para>
            /// </summary>
            public static readonly uint dwCode = NPacketCode.NBalttle.NWar | 4u;
        }

        // 배틀 정보
        // <C -> S>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CN_BattleInfoRequest
        {
            public uint crc;
            public ushort frame;
            public ushort size;
            public uint key;
            public uint code;

            /// <summary>
            /// <para>Packet Code</para>
            /// </summary>
            public static readonly uint dwCode = NPacketCode.NBalttle.NWar | 5u;

            /// <summary>
            /// Header only, so Build sets size to 16.
            /// </summary>
            public void Build()
            {
                code = dwCode;
                size = (ushort)Marshal.SizeOf(typeof(CN_BattleInfoRequest));
            }
        }
        // 연습무 전투 끝
        // <C - >S>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CN_End
        {
            public uint crc;
            public ushort frame;
            public ushort size;
            public uint key;
            public uint code;

            public static readonly uint dwCode = NPacketCode.NBalttle.NWar | 16u;
            /// <summary>
            /// Build is declared before the payload fields, which does not matter because
            /// Sequential layout follows field order alone. Marshal.SizeOf still counts byResult
            /// and dwScore and returns 16 + 1 + 4 = 21.
            /// </summary>
            public void Build()
            {
                code = dwCode;
                size = (ushort)Marshal.SizeOf(typeof(CN_End));
            }
            //----
            public byte byResult;
            /// <summary>
            /// dwScore is a signed int packed at offset 17, right after the one-byte byResult.
            /// </summary>
            public int dwScore;
        }
    }
}
