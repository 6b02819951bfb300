/*
 * Defines fixed-layout binary packets for the war battle mode: three server result packets for
 * death match, tag match and team match, plus a client and server pair for emotions. Every struct
 * begins with the same five header fields and has a static dwCode built by OR-ing a small number
 * into NPacketCode.NBalttle.NWar. That code tells the packet types apart. Sequential layout with
 * Pack = 1 means field order and field widths alone fix the byte image, with no padding. Only
 * CN_Emotion has a Build method, which fills in the header's code and size.
 */
using System.Runtime.InteropServices;
using UnityEngine;
using Share.Standard;
using Share.Standard.NGame.NLogic.NGroup;

namespace Share.Packet.NGame.NBattle.NWar
{
	[StructLayout(LayoutKind.Sequential, Pack = 1) ]public struct SN_ResultDeathMatch
	{
		/// <summary>
		/// The header takes 4+2+2+4+4 = 16 bytes and is identical in every struct here. As a
		/// result, code always sits at byte offset 12 and size at offset 6, whichever packet type
		/// follows.
		/// </summary>
		public uint crc; public ushort frame; public ushort size; public uint key; public uint code;
		/// <summary>
		/// byUserCount is one byte, while every per-player array below reserves six slots.
		/// </summary>
		public byte byUserCount;
		public ushort wMVPUser;
		/// <summary>
		/// ByValArray with SizeConst=6 stores each array inline in the packet, not as a reference.
		/// For example, six ushort values take 12 bytes and six uint values take 24 bytes.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=6)] public ushort[] arrUserIndex;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=6)] public ushort[] arrKill;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=6)] public ushort[] arrDeath;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=6)] public ushort[] arrContinuousKill;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=6)] public ushort[] arrContinuousKillBlock;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=6)] public ushort[] arrRevenge;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=6)] public uint[] arrBeforeBP;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=6)] public uint[] arrAfterBP;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=6)] public uint[] arrPoint;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=6)] public byte[] arrLeaveUser;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=6)] public ushort[] arrLevel;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=6)] public uint[] arrMatchPoint;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=6)] public uint[] arrServerIdx;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=6)] public uint[] arrHit;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=6)] public uint[] arrDemage;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=6)] public uint[] arrHeal;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=6)] public uint[] arrWarPoint;
		/// <summary>
		/// The byte size of this block is six times the marshaled size of GuildName, so any change
		/// to GuildName shifts the overall packet size.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=6)] public GuildName[] arrGuildName;
		/// <summary>
		/// Static fields are not marshaled, so dwCode adds no bytes to the packet. Its value is
		/// NWar | 33, and the tag match and team match results use 34 and 35.
		/// </summary>
		public readonly static uint dwCode = NPacketCode.NBalttle.NWar | 33;
	}
	[StructLayout(LayoutKind.Sequential, Pack = 1) ]public struct SN_ResultTagMatch
	{
		public uint crc; public ushort frame; public ushort size; public uint key; public uint code;
		/// <summary>
		/// The width of this field is the underlying type of E_Team.Enum, and every later field's
		/// offset depends on it.
		/// </summary>
		public E_Team.Enum eWinTeam;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=6)] public uint[] arrBeforeAP;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=6)] public uint[] arrAfterAP;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=6)] public uint[] arrPoint;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=6)] public byte[] arrLeaveUser;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=6)] public uint[] arrServerIdx;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=6)] public ushort[] arrUserIndex;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=6)] public ushort[] arrHeroSeq;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=6)] public ushort[] arrKill;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=6)] public ushort[] arrDeath;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=6)] public uint[] arrHit;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=6)] public uint[] arrDemage;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=6)] public uint[] arrHeal;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=6)] public uint[] arrWarPoint;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=6)] public GuildName[] arrGuildName;
		public readonly static uint dwCode = NPacketCode.NBalttle.NWar | 34;
	}
	[StructLayout(LayoutKind.Sequential, Pack = 1) ]public struct SN_ResultTeamMatch
	{
		public uint crc; public ushort frame; public ushort size; public uint key; public uint code;
		public byte byUserCount;
		public ushort wMVPUser;
		public E_Team.Enum eWinTeam;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=6)] public ushort[] arrUserIndex;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=6)] public ushort[] arrLevel;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=6)] public ushort[] arrKill;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=6)] public ushort[] arrDeath;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=6)] public uint[] arrBeforeRP;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=6)] public uint[] arrAfterRP;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=6)] public byte[] arrBeforeTier;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=6)] public byte[] arrAfterTier;
		/// <summary>
		/// In this struct arrPoint is int, not uint as in the other two result packets, so points
		/// can be negative here.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=6)] public int[] arrPoint;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=6)] public byte[] arrLeaveUser;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=6)] public uint[] arrMatchPoint;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=6)] public uint[] arrServerIdx;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=6)] public uint[] arrHit;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=6)] public uint[] arrDemage;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=6)] public uint[] arrHeal;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=6)] public uint[] arrWarPoint;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=6)] public GuildName[] arrGuildName;
		public readonly static uint dwCode = NPacketCode.NBalttle.NWar | 35;
	}
	[StructLayout(LayoutKind.Sequential, Pack = 1) ]public struct CN_Emotion
	{
		public uint crc; public ushort frame; public ushort size; public uint key; public uint code;
		public ushort wUID;
		public byte byIndex;
		/// <summary>
		/// Build sets only code and size, leaving crc, frame and key as they were. With Pack = 1,
		/// Marshal.SizeOf gives 16 header bytes + 2 for wUID + 1 for byIndex = 19.
		/// </summary>
		public void Build()
		{
			code = dwCode;
			size = (ushort)Marshal.SizeOf(typeof(CN_Emotion));
		}
		public readonly static uint dwCode = NPacketCode.NBalttle.NWar | 48;
	}
	[StructLayout(LayoutKind.Sequential, Pack = 1) ]public struct SN_Emotion
	{
		public uint crc; public ushort frame; public ushort size; public uint key; public uint code;
		public ushort wUID;
		public byte byIndex;
		/// <summary>
		/// SN_Emotion has the same byte layout as CN_Emotion but uses code 49 instead of 48, and it
		/// has no Build method.
		/// </summary>
		public readonly static uint dwCode = NPacketCode.NBalttle.NWar | 49;
	}
}
