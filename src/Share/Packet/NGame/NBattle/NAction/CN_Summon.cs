/*
 * Packed summon message naming a master unit, two table indexes, a skill level and a position.
 */
using System.Runtime.InteropServices;
using Share.Standard;
using Share.Standard.NGame.NLogic.NBattleInfo;

namespace Share.Packet.NGame.NBattle.NAction
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct CN_Summon
	{
		public uint crc;
		public ushort frame;
		public ushort size;
		public uint key;

		public uint code;
		public ushort wMasterUID;
		public uint nInfoIndex;
		public uint nSummonDataIndex;
		public byte bySkillLevel;
		public Position stPosion;

		public static readonly uint dwCode = NPacketCode.NBalttle.NAction | 97;

		/// <summary>
		/// Sets only code and size. The crc, frame and key fields keep whatever the caller stored,
		/// which is zero on a new struct.
		/// </summary>
		public void Build()
		{
			code = dwCode;
			size = (ushort)Marshal.SizeOf(typeof(CN_Summon));
		}
	};
}
