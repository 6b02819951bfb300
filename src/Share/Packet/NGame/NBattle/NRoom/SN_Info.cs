/*
 * Packed room message carrying a Data record and a RoomInfo record after the header. Its size
 * depends on how both records marshal.
 */
using System.Runtime.InteropServices;
using Share.Standard;
using Share.Standard.NGame.NLogic.NGroup;
using Share.Standard.NGame.NLogic.NUser;

namespace Share.Packet.NGame.NBattle.NRoom
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct SN_Info
	{
		public uint crc;
		public ushort frame;
		public ushort size;
		public uint key;

		public uint code;

		public Data stData;	//내 정보
		public RoomInfo stRoomInfo;

		public static readonly uint dwCode = NPacketCode.NBalttle.NRoom | 1;

	}
}
