/*
 * Packed message carrying an attacker id, a target id and the target's remaining HP as an unsigned
 * value. It has no Build method to fill code and size.
 */
using System.Runtime.InteropServices;
using Share.Standard;
using Share.Standard.NGame.NLogic.NBattleInfo;

namespace Share.Packet.NGame.NBattle.NAction
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct SA_Attack
	{
		public uint crc;
		public ushort frame;
		public ushort size;
		public uint key;

		public uint code;
		public ushort wUID;
		public ushort wTargetUID;
		public uint nRemainHP;

		public static readonly uint dwCode = NPacketCode.NBalttle.NAction | 96;
	};
}
