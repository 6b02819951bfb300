/*
 * Packed message reporting an outcome on one target. It carries damage, remaining HP, a start
 * tick, an E_Type value and a position, all after the sixteen-byte header.
 */
using System;
using System.Runtime.InteropServices;
using Share.Standard;
using Share.Standard.NGame.NLogic.NBattleInfo;

namespace Share.Packet.NGame.NBattle.NAction
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct SN_Result
	{
		public uint crc;
		public ushort frame;
		public ushort size;
		public uint key;

		public uint code;
		public ushort wTargetUID;
		public uint nDemage;
		public uint nRemainHP;
		public uint dwStartTick;
		public E_Type.Enum eType;
		public Position stPosion;

		public static readonly uint dwCode = NPacketCode.NBalttle.NAction | 80;
	};
}
