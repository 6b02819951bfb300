/*
 * Packed tower progress message with an object index, two unsigned counters and an E_Team value.
 */
using System;
using System.Runtime.InteropServices;
using Share.Standard;
using Share.Standard.NGame.NLogic.NGroup;

namespace Share.Packet.NGame.NBattle.NMap
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SN_TowerOccupying
    {
        public uint crc;
        public ushort frame;
        public ushort size;
        public uint key;
        public uint code;

        public uint dwOjectIndex;                           // 타워 고유번호

        /// <summary>
        /// Both counters are unsigned. For example, a value of 30 against a maximum of 120 marks a
        /// quarter of the way.
        /// </summary>
        public uint dwMaxValue;                             // 타워 점령 최대치
        public uint dwValue;                                // 타워 점령 값

        public E_Team.Enum eTeam;                           // 타워 점령 팀

        public static readonly uint dwCode = NPacketCode.NBalttle.NMap | 38;
    };
}
