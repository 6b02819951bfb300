/*
 * Packed field-object message like CN_CreateFieldObject, but it holds both an owner id and an
 * object id. This gives a 19-byte body under code NMap | 50, with no Build method.
 */
using System.Runtime.InteropServices;
using Share.Standard;

namespace Share.Packet.NGame.NBattle.NMap
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct SN_CreateFieldObject
	{
		public uint crc;
		public ushort frame;
		public ushort size;
		public uint key;
		public uint code;

		public ushort wOwnerUID;
		public ushort wObjectUID;
		public uint dwTableIndex;
		public int dwX;
		public int dwY;
		public byte byTeamtype;

		public byte atkType;                            // 공격 타입
		public byte skillSlot;                          // 스킬 슬롯

		public static readonly uint dwCode = NPacketCode.NBalttle.NMap | 50;
	};
}
