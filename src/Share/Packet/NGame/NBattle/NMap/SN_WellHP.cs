/*
 * Packed message carrying an object index and three signed HP values for before, current and
 * maximum, a 16-byte body.
 */
using System.Runtime.InteropServices;
using Share.Standard;

namespace Share.Packet.NGame.NBattle.NMap
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct SN_WellHP
	{
		public uint crc;

		public ushort frame;

		public ushort size;

		public uint key;

		public uint code;

		public uint dwOjectIndex;       // 우물 고유번호
        public int nBefore;             // 기존hp
		public int nCurrent;            // 현재 hp
        public int nMax;                // 최대 hp

        public static readonly uint dwCode = NPacketCode.NBalttle.NMap | 35;
	};
}
