/*
 * Packed message for an AI unit attacking a target. It carries attacker and target ids, a start
 * tick, an AttackInfo record and a position, behind the common header.
 */
using System.Runtime.InteropServices;
using Share.Standard;
using Share.Standard.NGame.NLogic.NBattleInfo;

namespace Share.Packet.NGame.NBattle.NAI
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct SN_Attack
	{
		public uint crc;

		public ushort frame;

		public ushort size;

		public uint key;

		public uint code;
		public ushort wUID;

		public ushort wTargetUID;

		public uint dwStartTick;

		public AttackInfo stInfo;

		public Position stPosion;

		public static readonly uint dwCode = NPacketCode.NBalttle.NAI | 3;
	};
}
