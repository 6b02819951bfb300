/*
 * Packed summon message like CN_Summon but adding a slave unit id and an E_Team value. Because of
 * these additions, the fields after wMasterUID sit at different offsets.
 */
using System;
using System.Runtime.InteropServices;
using Share.Standard;
using Share.Standard.NGame.NLogic.NBattleInfo;
using Share.Standard.NGame.NLogic.NGroup;

namespace Share.Packet.NGame.NBattle.NAction
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct SN_Summon
	{
		public uint crc;
		public ushort frame;
		public ushort size;
		public uint key;

		public uint code;
		public ushort wMasterUID;
		public ushort wSlaveUID;
		public uint nInfoIndex;
		public uint nSummonDataIndex;
		public byte bySkillLevel;
		public E_Team.Enum eTeam;
		public Position stPosion;

		public static readonly uint dwCode = NPacketCode.NBalttle.NAction | 98;
	};
}
