/*
 * Packed message layout under NWar code 96 holding a killer index, a victim index, a count and an
 * E_KillEvent.Enum value. Its size is the 16-byte header, three 2-byte fields and the enum's
 * underlying type; nothing here fills the header.
 */
using Share.Standard;
using Share.Standard.NGame.NLogic.NBattleInfo;
using System;
using System.Runtime.InteropServices;

namespace Share.Packet.NGame.NBattle.NWar
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SN_KillEvent
    {
        public UInt32		        crc;
		public UInt16		        frame;
		public UInt16		        size;
		public UInt32		        key;
		public UInt32		        code;

        public UInt16                   wKillerIndex;      //!  주  : 케릭터 index
        public UInt16                   wVictimIndex;      //!  객  : 몬스터 index
        public UInt16                   wCount;
        public E_KillEvent.Enum         eEvent;

        public static readonly UInt32 dwCode    = NPacketCode.NBalttle.NWar | 96u;
    };
}
