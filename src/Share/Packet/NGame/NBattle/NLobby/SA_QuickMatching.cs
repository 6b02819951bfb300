/*
 * Packed reply carrying an origin value and an error code, followed by three extra values.
 */
using System.Runtime.InteropServices;
using Share.Standard;

namespace Share.Packet.NGame.NBattle.NLobby
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SA_QuickMatching
    {
        public uint crc;
        public ushort frame;
        public ushort size;
        public uint key;
        public uint code;
        public ushort wOrigin;
        public int nError;

        public byte byBattlePoint;          // 현재 배틀포인트
        public uint dwBattlePointPassSec;   // 현재 배틀포인트 보유시간(초)
        /// <summary>
        /// A C# bool marshals as a four-byte value by default, so this field takes 4 bytes, not 1.
        /// </summary>
        public bool bMyServer;              // 매칭 서버, 내접속 서버 일치 여부

        public static readonly uint dwCode = NPacketCode.NBalttle.NLobby | 18;
    };
}
