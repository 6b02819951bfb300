/*
 * Packed message carrying one Monster record after the common header, so its full layout and size
 * depend on how Monster marshals.
 */
using System.Runtime.InteropServices;
using Share.Standard;
using Share.Standard.NGame.NLogic.NBattleInfo;

namespace Share.Packet.NGame.NBattle.NAI
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct SN_Enter
	{
		public uint crc;

		public ushort frame;

		public ushort size;

		public uint key;

		public uint code;

		public Share.Standard.NGame.NLogic.NBattleInfo.Monster stMonster;

		public static readonly uint dwCode = NPacketCode.NBalttle.NAI | 1;
	};
}
