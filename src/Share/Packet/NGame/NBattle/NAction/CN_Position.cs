/*
 * Declares the fixed binary layouts of the battle action packets exchanged with the server. Each
 * struct starts with the same 16-byte header of crc, frame, size, key and code, followed by its
 * payload. Sequential layout with Pack = 1 places fields in declaration order with no padding, so
 * field order and field types are the wire format. Client-sent CN and CQ structs have a Build that
 * stamps code and size before posting; the SN and SA structs have none. Each packet code combines
 * the action group value with a small per-packet number.
 */
using System;
using System.Runtime.InteropServices;
using Share.Standard;
using Share.Standard.NGame.NLogic.NBattleInfo;

namespace Share.Packet.NGame.NBattle.NAction
{
    /// <summary>
    /// NetworkObject.CN_Position fills wUID, dwStartTick, eType and stPosion with server-scale
    /// coordinates before calling Build.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct CN_Position
    {
        /// <summary>
        /// Build leaves crc, frame and key as they are, so they hold whatever the sender sets or
        /// zero.
        /// </summary>
        public uint crc;				//오류체크
        public ushort frame;
        public ushort size;				//패킷사이즈
        public uint key;
        public uint code;				//패킷번호

        public ushort wUID;				//wUID
        public uint dwStartTick;
        public E_Type.Enum eType;
        public Position stPosion;					//변경된 유닛의 위치
        /// <summary>
        /// OR-ing the group value with the per-packet number gives the code. A receiver matching on
        /// code must use the same group value, and because the field is static it takes no space in
        /// the marshalled layout.
        /// </summary>
        public static readonly uint dwCode = NPacketCode.NBalttle.NAction | 0x0001;
        /// <summary>
        /// Sets code and the struct's full marshalled size, neither of which depends on field
        /// values. A packet posted without Build keeps code and size at 0.
        /// </summary>
        public void Build()
        {
            code = dwCode;
            // With Pack = 1, Marshal.SizeOf is the plain sum of field sizes, nested structs
            // included; the ushort cast covers sizes up to 65535 bytes.
            size = (ushort)Marshal.SizeOf(typeof(CN_Position));
        }
    }
    /// <summary>
    /// Same fields in the same order as CN_Position, with a different code, so position payloads
    /// decode the same way in both directions.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SN_Position
    {
        public uint crc;				//오류체크
        public ushort frame;
        public ushort size;				//패킷사이즈
        public uint key;
        public uint code;				//패킷번호

        public ushort wUID;				//wUID
        public uint dwStartTick;
        public E_Type.Enum eType;
        public Position stPosion;					//변경된 유닛의 위치
        public static readonly uint dwCode = NPacketCode.NBalttle.NAction | 0x0002;
    }

    /// <summary>
    /// NetworkObject.CN_Attack fills wUID, wTargetUID, stInfo and dwStartTick before Build.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct CN_Attack
    {
        public uint crc;			    //오류체크
        public ushort frame;
        public ushort size;			    //패킷사이즈
        public uint key;
        public uint code;			    //패킷번호

        public ushort wUID;			    //Type
        public ushort wTargetUID;	    //TType 스킬은 ID로 쓰일수도 있다.
        public uint dwStartTick;

        public AttackInfo stInfo;		//발동 RangeInfo
        public Position stPosion;		//관련 위치
        public static readonly uint dwCode = NPacketCode.NBalttle.NAction | 0x0003;

        public void Build()
        {
            code = dwCode;
            // The size includes the nested AttackInfo and Position at their own marshalled sizes.
            size = (ushort)Marshal.SizeOf(typeof(CN_Attack));
        }
    }

    /// <summary>
    /// Same layout as CN_Attack under the next code, so an attack payload decodes identically when
    /// it comes back.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SN_Attack
    {
        public uint crc;			    //오류체크
        public ushort frame;
        public ushort size;			    //패킷사이즈
        public uint key;
        public uint code;			    //패킷번호

        public ushort wUID;			    //Type
        public ushort wTargetUID;	    //TType 스킬은 ID로 쓰일수도 있다.
        public uint dwStartTick;

        public AttackInfo stInfo;		//발동 RangeInfo
        public Position stPosion;		//관련 위치
        public static readonly uint dwCode = NPacketCode.NBalttle.NAction | 0x0004;
    }

    /// <summary>
    /// The payload is a ushort UID and a signed direction byte, so the packet is 16 + 2 + 1 = 19
    /// bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct CN_Direction
    {
        public uint crc;			//오류체크
        public ushort frame;
        public ushort size;			//패킷사이즈
        public uint key;
        public uint code;			//패킷번호

        public ushort wUID;         //아군지가 적군이 될수도있음
        /// <summary>
        /// Signed to hold the sbyte direction values that NetworkObject casts from eUnitDir.
        /// </summary>
        public sbyte byDirection;   //방향
        public static readonly uint dwCode = NPacketCode.NBalttle.NAction | 0x0005;
        public void Build()
        {
            code = dwCode;
            size = (ushort)Marshal.SizeOf(typeof(CN_Direction));
        }
    }
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SN_Direction
    {
        public uint crc;			//오류체크
        public ushort frame;
        public ushort size;			//패킷사이즈
        public uint key;
        public uint code;			//패킷번호

        public ushort wUID;         //아군지가 적군이 될수도있음
        public sbyte byDirection;    //방향
        public static readonly uint dwCode = NPacketCode.NBalttle.NAction | 0x0006;
    }

    /// <summary>
    /// 16 + 2 + 1 + 1 = 20 bytes. NetworkObject.CN_State fills the UID, state and direction and
    /// calls Build before posting.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct CN_State
    {
        public uint crc;            //오류체크
        public ushort frame;
        public ushort size;         //패킷사이즈
        public uint key;
        public uint code;           //패킷번호

        public ushort wUID;         //아군지가 적군이 될
        /// <summary>
        /// Carries an eUnitStateType narrowed to a byte, so only state values from 0 to 255 survive
        /// the trip.
        /// </summary>
        public byte byState;        //상태
        public sbyte byDirection;    //방향
        public static readonly uint dwCode = NPacketCode.NBalttle.NAction | 0x0007;

        public void Build()
        {
            code = dwCode;
            size = (ushort)Marshal.SizeOf(typeof(CN_State));
        }
    }

    /// <summary>
    /// Mirrors CN_State field for field, so the same 20-byte layout decodes state changes coming
    /// back.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SN_State
    {
        public uint crc;			//오류체크
        public ushort frame;
        public ushort size;			//패킷사이즈
        public uint key;
        public uint code;			//패킷번호

        public ushort wUID;         //아군지가 적군이 될수도있음
        public byte byState;   //상태
        public sbyte byDirection;   //방향
        public static readonly uint dwCode = NPacketCode.NBalttle.NAction | 0x0008;
    }

    /// <summary>
    /// An 18-byte packet holding only the target index. Codes in this file are hex literals, so
    /// 0x0010 is 16 and 0x0020 is 32.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct CN_Dead
    {
        public uint crc;				//오류체크
        public ushort frame;
        public ushort size;				//패킷사이즈
        public uint key;
        public uint code;				//패킷번호
        public ushort wTargetIndex;		//Target
        public static readonly uint dwCode = NPacketCode.NBalttle.NAction | 0x0010;

        public void Build()
        {
            code = dwCode;
            size = (ushort)Marshal.SizeOf(typeof(CN_Dead));
        }
    }
    /// <summary>
    /// Packed offsets: three ushorts run from 16 to 22, nCurTick sits at 22, and wKillCount at 26,
    /// for 28 bytes in all.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SN_Dead
    {
        public uint crc;				//오류체크
        public ushort frame;
        public ushort size;				//패킷사이즈
        public uint key;
        public uint code;				//패킷번호
        public ushort wKillerIndex;		//Out 공격자
        public ushort wTargetIndex;		//In
        public ushort wRespawnSec;		//Out SendPoint

        public uint nCurTick;			//Out 죽었을때
        public ushort wKillCount;
        public static readonly uint dwCode = NPacketCode.NBalttle.NAction | 0x0011;
    }

    /// <summary>
    /// Header plus one spawn index byte, 17 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct CQ_Revival
    {
        public uint crc;				//오류체크
        public ushort frame;
        public ushort size;				//패킷사이즈
        public uint key;
        public uint code;				//패킷번호
        public byte bySpawnindex;
        public static readonly uint dwCode = NPacketCode.NBalttle.NAction | 0x0012;

        public void Build()
        {
            code = dwCode;
            size = (ushort)Marshal.SizeOf(typeof(CQ_Revival));
        }
    }

    /// <summary>
    /// The reply puts wOrigin and nError before its payload and places bySpawnindex after
    /// stLevelInfo.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SA_Revival//<-
    {
        public uint crc;				//오류체크
        public ushort frame;
        public ushort size;				//패킷사이즈
        public uint key;
        public uint code;				//패킷번호
        public ushort wOrigin;			//Origin
        public int nError;				//Error
        public ushort wUID;        // Type 부활하는 애 유저 index
        public LevelInfo stLevelInfo;
        public byte bySpawnindex;
        public static readonly uint dwCode = NPacketCode.NBalttle.NAction | 0x0013;
    }

    /// <summary>
    /// bySpawnindex comes before stLevelInfo here, the reverse of SA_Revival, so each of the two
    /// needs its own decoding order.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SN_Revival//->
    {
        public uint crc;				//오류체크
        public ushort frame;
        public ushort size;				//패킷사이즈
        public uint key;
        public uint code;				//패킷번호

        public ushort wUID;        // Type 부활하는 애 유저 index
        public byte bySpawnindex;
        public LevelInfo stLevelInfo;
        public static readonly uint dwCode = NPacketCode.NBalttle.NAction | 0x0014;
    }

    /// <summary>
    /// Header 16, wUID 2, nHP 4 and nMP 4 give 26 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct CN_Condition//<-
    {
        public uint crc;				//오류체크
        public ushort frame;
        public ushort size;				//패킷사이즈
        public uint key;
        public uint code;				//패킷번호

        public ushort wUID;				//wUID
        public uint nHP;
        public uint nMP;
        public static readonly uint dwCode = NPacketCode.NBalttle.NAction | 0x0015;
        public void Build()
        {
            code = dwCode;
            size = (ushort)Marshal.SizeOf(typeof(CN_Condition));
        }
    }
    /// <summary>
    /// Same 26-byte layout as CN_Condition under the next code.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SN_Condition//->
    {
        public uint crc;				//오류체크
        public ushort frame;
        public ushort size;				//패킷사이즈
        public uint key;
        public uint code;				//패킷번호

        public ushort wUID;				//wUID
        public uint nHP;
        public uint nMP;
        public static readonly uint dwCode = NPacketCode.NBalttle.NAction | 0x0016;
    }

    /// <summary>
    /// Names a unit, a buff index and a one-byte level, so buff levels range from 0 to 255.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SN_AddBuff//->
    {
        public uint crc;				//오류체크
        public ushort frame;
        public ushort size;				//패킷사이즈
        public uint key;
        public uint code;				//패킷번호

        public ushort wUID;				//wUID
        public uint dwBuffIndex;		//버프의 인덱스
        public byte byLevel;
        public static readonly uint dwCode = NPacketCode.NBalttle.NAction | 0x0017;
    }

    /// <summary>
    /// Carries only the buff index and no UID, 16 + 4 = 20 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct CN_DeleteBuff//->
    {
        public uint crc;				//오류체크
        public ushort frame;
        public ushort size;				//패킷사이즈
        public uint key;
        public uint code;				//패킷번호

        public uint dwBuffIndex;		//버프의 인덱스
        public static readonly uint dwCode = NPacketCode.NBalttle.NAction | 0x0018;
        public void Build()
        {
            code = dwCode;
            size = (ushort)Marshal.SizeOf(typeof(CN_DeleteBuff));
        }
    }

    /// <summary>
    /// Unlike CN_DeleteBuff, this one also names the unit with wUID, 22 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SN_DeleteBuff//->
    {
        public uint crc;				//오류체크
        public ushort frame;
        public ushort size;				//패킷사이즈
        public uint key;
        public uint code;				//패킷번호

        public ushort wUID;				//wUID
        public uint dwBuffIndex;		//버프의 인덱스
        public static readonly uint dwCode = NPacketCode.NBalttle.NAction | 0x0019;
    }

    /// <summary>
    /// Holds a single UID and buff index, so a list of buffs takes one packet per entry.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SN_BuffList//->
    {
        public uint crc;			    //오류체크
        public ushort frame;
        public ushort size;			    //패킷사이즈시
        public uint key;
        public uint code;			    //패킷번호

        public ushort wUID;
        public uint dwBuffIndex;
        public static readonly uint dwCode = NPacketCode.NBalttle.NAction | 0x0020;
    }

    /// <summary>
    /// No payload beyond the 16-byte header, so the code alone is its whole content.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SN_BuffListEnd//->
    {
        public uint crc;			//오류체크
        public ushort frame;
        public ushort size;			//패킷사이즈
        public uint key;
        public uint code;			//패킷번호
        public static readonly uint dwCode = NPacketCode.NBalttle.NAction | 0x0021;
    }

    /// <summary>
    /// Header, wUID and a spawn index byte, 19 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct CQ_ChangePlayer
    {
        public uint crc;			    //오류체크
        public ushort frame;
        public ushort size;             //패킷사이즈
        public uint key;
        public uint code;			    //패킷번호
        public ushort wUID;             //부활하는 애 유저 index
        public byte bySpawnindex;
        public static readonly uint dwCode = NPacketCode.NBalttle.NAction | 0x0030;
        public void Build()
        {
            code = dwCode;
            size = (ushort)Marshal.SizeOf(typeof(CQ_ChangePlayer));
        }
    }

    /// <summary>
    /// Header 16, wOrigin 2, nError 4 and wUID 2 give 24 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SA_ChangePlayer
    {
        public uint crc;			//오류체크
        public ushort frame;
        public ushort size;         //패킷사이즈
        public uint key;
        public uint code;			//패킷번호
        public ushort wOrigin;		//Origin
        public int nError;			//Error
        public ushort wUID;         //부활하는 애 유저 index
        public static readonly uint dwCode = NPacketCode.NBalttle.NAction | 0x0031;
    }

    /// <summary>
    /// Two ushort UIDs, a slot byte and a spawn index byte after the header, 22 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SN_ChangePlayer
    {
        public uint crc;				//오류체크
        public ushort frame;
        public ushort size;				//패킷사이즈
        public uint key;
        public uint code;				//패킷번호
        public ushort wUID;			    //AttackerIndex
        public ushort wDeadUID;		    //TargetIndex
        public byte bySlot;
        public byte bySpawnindex;
        public static readonly uint dwCode = NPacketCode.NBalttle.NAction | 0x0032;
    }

    /// <summary>
    /// Header plus one ushort UID, 18 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SN_LastPlayerDead
    {
        public uint crc;				//오류체크
        public ushort frame;
        public ushort size;				//패킷사이즈
        public uint key;
        public uint code;				//패킷번호
        public ushort wUID;             //AttackerIndex
        public static readonly uint dwCode = NPacketCode.NBalttle.NAction | 0x0033;
    }
}
