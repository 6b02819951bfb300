/*
 * Packed message describing an AI unit's action. It carries a unit id, a start tick, an E_Type
 * value and a position after the common five-field header.
 */
using System;
using System.Runtime.InteropServices;
using Share.Standard;
using Share.Standard.NGame.NLogic.NBattleInfo;

namespace Share.Packet.NGame.NBattle.NAI
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct SN_Action
	{
		public uint crc;

		public ushort frame;

		public ushort size;

		public uint key;

		public uint code;

		public ushort wUID;

		public uint dwStartTick;

		public E_Type.Enum eType;

		public Position stPosion;

		public static readonly uint dwCode = NPacketCode.NBalttle.NAI | 2;
	};
}
