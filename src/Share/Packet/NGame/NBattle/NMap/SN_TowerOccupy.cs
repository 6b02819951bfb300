/*
 * Packed tower message with an object index and an E_Team value. Its total size depends on the
 * underlying type of E_Team.Enum.
 */
using System.Runtime.InteropServices;
using Share.Standard;
using Share.Standard.NGame.NLogic.NGroup;

namespace Share.Packet.NGame.NBattle.NMap
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct SN_TowerOccupy
	{
		public uint crc;
		public ushort frame;
		public ushort size;
		public uint key;
		public uint code;

        public uint dwOjectIndex;                           // 타워 고유번호
        public E_Team.Enum eTeam;                           // 타워 점령 팀

		public static readonly uint dwCode = NPacketCode.NBalttle.NMap | 39;
	};
}
