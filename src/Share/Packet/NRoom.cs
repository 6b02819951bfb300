/*
 * Declares the fixed-layout packets exchanged in a battle room: reconnect data, user lists, order,
 * ready, loading progress, matching, map setting, master changes, crest slots, time sync and hero
 * selection. Every struct opens with the same 16-byte header and then its payload in declaration
 * order. Pack = 1 keeps fields back to back with no padding, so marshalled sizes and offsets are
 * exactly the sum of the field widths. Each client-to-server struct has a Build that copies the
 * static dwCode into code and writes the marshalled byte size into size. Build leaves crc, frame
 * and key untouched, and the server-to-client structs here have no Build.
 */
using System.Runtime.InteropServices;
using Share.Standard;
using Share.Standard.NGame.NLogic.NGroup;
using Share.Standard.NGame.NLogic.NUser;

namespace Share.Packet
{
    namespace NGame.NBattle
    {
        namespace NRoom
        {
            // 게임 초기 데이터 가져오기
            // <S -> C>
            // 강제 다시 접속
            [StructLayout(LayoutKind.Sequential, Pack = 1)]
            public struct SN_ReconnectInfo
            {
                /// <summary>
                /// Header shared by every packet in this file: crc (4), frame (2), size (2), key
                /// (4) and code (4), 16 bytes in all with Pack = 1. A packet with no payload, such
                /// as SN_UserListEnd, is just these 16 bytes.
                /// </summary>
                public uint crc;
                public ushort frame;
                public ushort size;
                public uint key;
                public uint code;

                /// <summary>
                /// Static members are not part of the marshalled layout, so dwCode adds no bytes
                /// and its position among the instance fields never matters. The value is the NRoom
                /// base OR'd with a small number, so codes stay distinct only while that base
                /// leaves these low bits free.
                /// </summary>
                public static readonly uint dwCode = NPacketCode.NBalttle.NRoom | 2u;

                //----

                public uint dwServerTick;
                /// <summary>
                /// RoomInfo is embedded by value right after the 4-byte tick, so its fields start
                /// at byte offset 20 and its own marshalled size adds to this packet's size.
                /// </summary>
                public RoomInfo stRoomInfo;
            }

            // 게임 초기 데이터 가져오기
            // <S -> C>
            // 강제 다시 접속
            [StructLayout(LayoutKind.Sequential, Pack = 1)]
            public struct SN_ReconnectInfoEnd
            {
                public uint crc;
                public ushort frame;
                public ushort size;
                public uint key;
                public uint code;

                /// <summary>
                /// Unlike SN_UserListEnd and SN_BattleUserListEnd, which are header only, this
                /// closing packet still carries a Data payload after the header.
                /// </summary>
                public static readonly uint dwCode = NPacketCode.NBalttle.NRoom | 3u;

                //----

                public Data stData;
            }

            // 유저 리스트
            // <S -> C>
            // 방 들어왔을때 유저에게 날리는 리스트
            [StructLayout(LayoutKind.Sequential, Pack = 1)]
            public struct SN_UserList
            {
                public uint crc;
                public ushort frame;
                public ushort size;
                public uint key;
                public uint code;

                /// <summary>
                /// SN_UserList, SN_BattleUserList and SN_ReconnectInfoEnd all share the layout
                /// header plus Data, so code is the only field that tells them apart and these code
                /// values have to stay unique.
                /// </summary>
                public static readonly uint dwCode = NPacketCode.NBalttle.NRoom | 4u;

                //----

                public Data stData;
            }

            // 유저 리스트
            // <S -> C>
            // 방 들어왔을때 유저에게 날리는 리스트
            [StructLayout(LayoutKind.Sequential, Pack = 1)]
            public struct SN_UserListEnd
            {
                public uint crc;
                public ushort frame;
                public ushort size;
                public uint key;
                public uint code;

                /// <summary>
                /// No payload: Marshal.SizeOf gives 16, and the code alone carries the meaning.
                /// </summary>
                public static readonly uint dwCode = NPacketCode.NBalttle.NRoom | 5u;
            }

            // 유저 리스트
            // <S -> C>
            // 방 들어왔을때 유저에게 날리는 리스트
            [StructLayout(LayoutKind.Sequential, Pack = 1)]
            public struct SN_BattleUserList
            {
                public uint crc;
                public ushort frame;
                public ushort size;
                public uint key;
                public uint code;

                /// <summary>
                /// Same header-plus-Data layout as SN_UserList, under its own code.
                /// </summary>
                public static readonly uint dwCode = NPacketCode.NBalttle.NRoom | 6u;
                //----

                public Data stData;
            }

            // 유저 리스트
            // <S -> C>
            // 방 들어왔을때 유저에게 날리는 리스트
            [StructLayout(LayoutKind.Sequential, Pack = 1)]
            public struct SN_BattleUserListEnd
            {
                public uint crc;
                public ushort frame;
                public ushort size;
                public uint key;
                public uint code;

                /// <summary>
                /// Header only, 16 bytes, like SN_UserListEnd.
                /// </summary>
                public static readonly uint dwCode = NPacketCode.NBalttle.NRoom | 7u;
            }

            // 누군가 나갔을때
            // <S -> C>
            // 누군가가 나갔을때 그오는 유저에게 이사실을 알린다.
            [StructLayout(LayoutKind.Sequential, Pack = 1)]
            public struct SN_LeaveUser
            {
                public uint crc;
                public ushort frame;
                public ushort size;
                public uint key;
                public uint code;

                public static readonly uint dwCode = NPacketCode.NBalttle.NRoom | 8u;

                //----

                public ushort wUID;
                /// <summary>
                /// ByValTStr stores the string inline in a fixed 25-unit buffer rather than as a
                /// pointer. With the default Ansi char set of StructLayout that is 25 bytes, and
                /// the terminating null shares the buffer, so a longer nickname is cut short. The
                /// payload is 2 + 25 bytes, for a 43-byte packet.
                /// </summary>
                [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 25)] public string strNickNameUTF8;
            }

            // 오더
            // <S -> C>
            // 게임 시작전 충원
            [StructLayout(LayoutKind.Sequential, Pack = 1)]
            public struct SN_Order
            {
                public uint crc;
                public ushort frame;
                public ushort size;
                public uint key;
                public uint code;

                public static readonly uint dwCode = NPacketCode.NBalttle.NRoom | 9u;

                //----

                public ushort wMyUID;
                /// <summary>
                /// Two 2-byte user ids after the header give a 20-byte packet; SN_OrderList below
                /// carries the same pair of sides as arrays of three.
                /// </summary>
                public ushort wEnemyUID;
            }

            // 오더 리스트 (로딩광고동안 오더 받아야 하기 때문에 분리 시킬려다가 합침 -_-);
            // <S -> C>
            // 게임 시작전 충원
            [StructLayout(LayoutKind.Sequential, Pack = 1)]
            public struct SN_OrderList
            {
                public uint crc;
                public ushort frame;
                public ushort size;
                public uint key;
                public uint code;

                public static readonly uint dwCode = NPacketCode.NBalttle.NRoom | 16u;

                //----

                [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
                public ushort[] arrMyUID;
                /// <summary>
                /// ByValArray with SizeConst = 3 lays each array inline as exactly three 2-byte
                /// slots, so the packet is 16 + 6 + 6 = 28 bytes. Reading always yields three
                /// elements, and no element count travels with the arrays.
                /// </summary>
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
                public ushort[] arrEnemyUID;
            }

            // 레디
            // <C -> S>
            // 레디 요청
            [StructLayout(LayoutKind.Sequential, Pack = 1)]
            public struct CQ_Ready
            {
                public uint crc;
                public ushort frame;
                public ushort size;
                public uint key;
                public uint code;

                /// <summary>
                /// <para>Packet Code</para>
                /// </summary>
                public static readonly uint dwCode = NPacketCode.NBalttle.NRoom | 17u;

                //----

                public uint nWarPoint_1;                            // 출전 디펜스
                public uint nWarPoint_2;                            // 출전 서포트
                public uint nWarPoint_3;                            // 출전 어택
                public ulong nHeroNo_1;                             // 히어로 고유번호
                public ulong nHeroNo_2;                             // 히어로 고유번호
                public ulong nHeroNo_3;                             // 히어로 고유번호

                /// <summary>
                /// A single byte flag with the off/on meaning given in its comment; it ends the
                /// payload at byte offset 52.
                /// </summary>
                public byte byReady;  // m: Off , on

                /// <summary>
                /// Build copies dwCode into code and sets size from Marshal.SizeOf, here 16 + 12 +
                /// 24 + 1 = 53. Without Build, code and size keep the 0 of a default struct. crc,
                /// frame and key keep whatever the caller set.
                /// </summary>
                public void Build()
                {
                    code = dwCode;
                    // Marshal.SizeOf returns an int; the ushort cast would wrap above 65535, which
                    // none of these fixed layouts come near.
                    size = (ushort)Marshal.SizeOf(typeof(CQ_Ready));
                }
            }

            // 레디 응답
            // <S -> C>
            // 레디 응답
            [StructLayout(LayoutKind.Sequential, Pack = 1)]
            public struct SA_Ready
            {
                public uint crc;
                public ushort frame;
                public ushort size;
                public uint key;
                public uint code;

                public static readonly uint dwCode = NPacketCode.NBalttle.NRoom | 18u;

                //----

                public ushort wOrigin;
                /// <summary>
                /// nError is a signed 4-byte value packed right after the 2-byte wOrigin, so with
                /// Pack = 1 it starts at offset 18 instead of an aligned 20.
                /// </summary>
                public int nError;  // m:Webservice.Error.Name...
                /// <summary>
                /// A third payload field found only in the ready reply; the packet totals 16 + 2 +
                /// 4 + 4 = 26 bytes.
                /// </summary>
                public int dwJewel;
            }

            // 레디
            // <S -> C>
            // 유저 레디 on , off
            [StructLayout(LayoutKind.Sequential, Pack = 1)]
            public struct SN_Ready
            {
                public uint crc;
                public ushort frame;
                public ushort size;
                public uint key;
                public uint code;

                /// <summary>
                /// <para>Packet Code</para>
                /// </summary>
                public static readonly uint dwCode = NPacketCode.NBalttle.NRoom | 19u;

                //----

                public ushort wUID;
                /// <summary>
                /// Same one-byte flag as CQ_Ready.byReady, preceded by the 2-byte wUID; 19 bytes in
                /// all.
                /// </summary>
                public byte byReady;    // m: Off , on
            }

            // 게임 스타트
            // <S -> C>
            // 게임 시작
            [StructLayout(LayoutKind.Sequential, Pack = 1)]
            public struct SN_GameStart
            {
                public uint crc;
                public ushort frame;
                public ushort size;
                public uint key;
                public uint code;

                public static readonly uint dwCode = NPacketCode.NBalttle.NRoom | 33u;

                //----

                public uint dwServerTick;
                /// <summary>
                /// An enum field marshals as its underlying integer type, so this field's width,
                /// and with it the packet size, follows the declaration of E_GameMode.Enum rather
                /// than anything here.
                /// </summary>
                public E_GameMode.Enum eGameMode;
            }

            // 게임 엔한
            // <S -> C>
            // 게임 끝
            [StructLayout(LayoutKind.Sequential, Pack = 1)]
            public struct SN_GameEnd
            {
                public uint crc;
                public ushort frame;
                public ushort size;
                public uint key;
                public uint code;

                /// <summary>
                /// The only payload is a bool. With no MarshalAs the marshaller writes bool as a
                /// 4-byte value, so the packet is 20 bytes rather than 17.
                /// </summary>
                public static readonly uint dwCode = NPacketCode.NBalttle.NRoom | 34u;

                //----

                public bool bIsTimeOut; // g: 시간이 다 되었을때. 이외에는 기지가 파괴되고 끝
            }

            // 나가기
            // <C -> S>
            // 방으로 이동
            [StructLayout(LayoutKind.Sequential, Pack = 1)]
            public struct CQ_Leave
            {
                public uint crc;
                public ushort frame;
                public ushort size;
                public uint key;
                public uint code;

                public static readonly uint dwCode = NPacketCode.NBalttle.NRoom | 49u;

                public void Build()
                {
                    code = dwCode;
                    // No payload, so size is set to 16.
                    size = (ushort)Marshal.SizeOf(typeof(CQ_Leave));
                }
            }

            // 나가기
            // <S -> C>
            // 방으로 이동
            [StructLayout(LayoutKind.Sequential, Pack = 1)]
            public struct SA_Leave
            {
                public uint crc;
                public ushort frame;
                public ushort size;
                public uint key;
                public uint code;

                public static readonly uint dwCode = NPacketCode.NBalttle.NRoom | 50u;
                //----

                public ushort wOrigin;
                /// <summary>
                /// Same wOrigin + nError reply pair as SA_Ready but without dwJewel, giving 22
                /// bytes. SA_LoadingComplete, SA_MatchingStart, SA_MatchingCancel and SA_ChageCrest
                /// share this exact layout.
                /// </summary>
                public int nError;  // m:Webservice.Error.Name...
            }

            // 누군가가 나갔다.
            // <S -> C>
            [StructLayout(LayoutKind.Sequential, Pack = 1)]
            public struct SN_Leave
            {
                public uint crc;
                public ushort frame;
                public ushort size;
                public uint key;
                public uint code;

                /// <summary>
                /// Header only; unlike SN_LeaveUser it names no user in the payload.
                /// </summary>
                public static readonly uint dwCode = NPacketCode.NBalttle.NRoom | 51u;
            }

            // 로딩완료
            // <C -> S>
            // 방으로 이동
            [StructLayout(LayoutKind.Sequential, Pack = 1)]
            public struct CQ_LoadingComplete
            {
                public uint crc;
                public ushort frame;
                public ushort size;
                public uint key;
                public uint code;

                //----
                public byte byReConnect;  // g: 강제 접속일 경우에는 ture

                /// <summary>
                /// dwCode is declared after byReConnect, but being static it has no place in the
                /// layout, so byReConnect still sits at offset 16 right after code.
                /// </summary>
                public static readonly uint dwCode = NPacketCode.NBalttle.NRoom | 97u;

                public void Build()
                {
                    code = dwCode;
                    // Header plus the one-byte byReConnect gives size 17.
                    size = (ushort)Marshal.SizeOf(typeof(CQ_LoadingComplete));
                }
            }

            // 로딩완료
            // <S -> C>
            // 방으로 이동
            [StructLayout(LayoutKind.Sequential, Pack = 1)]
            public struct SA_LoadingComplete
            {
                public uint crc;
                public ushort frame;
                public ushort size;
                public uint key;
                public uint code;

                public static readonly uint dwCode = NPacketCode.NBalttle.NRoom | 98u;

                //----

                public ushort wOrigin;
                public int nError;  // m:Webservice.Error.Name...
            }
            // 로딩완료
            // <S -> C>
            // 방으로 이동
            [StructLayout(LayoutKind.Sequential, Pack = 1)]
            public struct SN_LoadingComplete
            {
                /// <summary>
                /// Header only, 16 bytes; SA_LoadingComplete above carries the wOrigin + nError
                /// pair instead.
                /// </summary>
                public uint crc;
                public ushort frame;
                public ushort size;
                public uint key;
                public uint code;

                /// <summary>
                /// <para>Packet Code</para>
                /// </summary>
                public static readonly uint dwCode = NPacketCode.NBalttle.NRoom | 99u;
            }

            // 로딩퍼센트
            // <C -> S>
            [StructLayout(LayoutKind.Sequential, Pack = 1)]
            public struct CN_LoadingPercent
            {
                public uint crc;
                public ushort frame;
                public ushort size;
                public uint key;
                public uint code;

                //----

                public ushort wUID;
                /// <summary>
                /// nValue follows the 2-byte wUID at the unaligned offset 18. SN_LoadingPercent
                /// repeats the same two fields in the same order, so both packets are 22 bytes and
                /// a payload copied between them keeps its offsets.
                /// </summary>
                public int nValue;

                public static readonly uint dwCode = NPacketCode.NBalttle.NRoom | 100u;

                /// <summary>
                /// The order in which methods and statics are declared has no effect on layout;
                /// size comes out 16 + 2 + 4 = 22.
                /// </summary>
                public void Build()
                {
                    code = dwCode;
                    size = (ushort)Marshal.SizeOf(typeof(CN_LoadingPercent));
                }
            }

            // 로딩퍼센트
            // <S -> C>
            [StructLayout(LayoutKind.Sequential, Pack = 1)]
            public struct SN_LoadingPercent
            {
                public uint crc;
                public ushort frame;
                public ushort size;
                public uint key;
                public uint code;

                //-----
                public ushort wUID;
                public int nValue;

                /// <summary>
                /// <para>Packet Code</para>
                /// </summary>
                public static readonly uint dwCode = NPacketCode.NBalttle.NRoom | 101u;
            }

            // 시작연출 끝
            // <C -> S>
            [StructLayout(LayoutKind.Sequential, Pack = 1)]
            public struct CN_StartAniEnd
            {
                public uint crc;
                public ushort frame;
                public ushort size;
                public uint key;
                public uint code;

                //-----

                public static readonly uint dwCode = NPacketCode.NBalttle.NRoom | 102u;

                public void Build()
                {
                    code = dwCode;
                    // Header-only request, size 16.
                    size = (ushort)Marshal.SizeOf(typeof(CN_StartAniEnd));
                }
            }

            // 영웅 타임
            // <S -> C>
            [StructLayout(LayoutKind.Sequential, Pack = 1)]
            public struct SN_SelectHeroTime
            {
                public uint crc;
                public ushort frame;
                public ushort size;
                public uint key;
                public uint code;


                /// <summary>
                /// The only payload field, at offset 16 right after code; the packet is 20 bytes.
                /// </summary>
                public uint dwRemainSec;

                /// <summary>
                /// <para>Packet Code</para>
                /// </summary>
                public static readonly uint dwCode = NPacketCode.NBalttle.NRoom | 112u;
            }

            // 영웅 타임
            // <S -> C>
            [StructLayout(LayoutKind.Sequential, Pack = 1)]
            public struct SN_SelectHeroTimeCancel
            {
                public uint crc;
                public ushort frame;
                public ushort size;
                public uint key;
                /// <summary>
                /// Header only, 16 bytes; unlike SN_SelectHeroTime it carries no remaining time.
                /// </summary>
                public uint code;


                /// <summary>
                /// <para>Packet Code</para>
                /// </summary>
                public static readonly uint dwCode = NPacketCode.NBalttle.NRoom | 113u;
            }

            // 매칭 시작
            // <C -> S>
            [StructLayout(LayoutKind.Sequential, Pack = 1)]
            public struct CQ_MatchingStart
            {
                public uint crc;
                public ushort frame;
                public ushort size;
                public uint key;
                public uint code;

                public static readonly uint dwCode = NPacketCode.NBalttle.NRoom | 114u;

                public void Build()
                {
                    code = dwCode;
                    // Header only, size 16.
                    size = (ushort)Marshal.SizeOf(typeof(CQ_MatchingStart));
                }
            }

            // 매칭 시작
            // <S -> C>
            [StructLayout(LayoutKind.Sequential, Pack = 1)]
            public struct SA_MatchingStart
            {
                public uint crc;
                public ushort frame;
                public ushort size;
                public uint key;
                public uint code;

                public static readonly uint dwCode = NPacketCode.NBalttle.NRoom | 115u;
                //----

                public ushort wOrigin;
                public int nError;  // m:Webservice.Error.Name...
            }

            // 매칭 시작
            // <S -> C>
            [StructLayout(LayoutKind.Sequential, Pack = 1)]
            public struct SN_MatchingStart
            {
                public uint crc;
                public ushort frame;
                public ushort size;
                public uint key;
                public uint code;

                public static readonly uint dwCode = NPacketCode.NBalttle.NRoom | 116u;
                //----

                public ushort wOrigin;
                public int nError;  // m:Webservice.Error.Name...

                /// <summary>
                /// Extends the reply pair with a 4-byte field at offset 22, for 26 bytes.
                /// SN_MatchingReStart carries a field of the same name and width without the error
                /// pair.
                /// </summary>
                public uint dwMatchingRemainSec;
            }

            // 매칭 시작
            // <S -> C>
            [StructLayout(LayoutKind.Sequential, Pack = 1)]
            public struct SN_Matching
            {
                public uint crc;
                public ushort frame;
                public ushort size;
                public uint key;
                public uint code;

                public static readonly uint dwCode = NPacketCode.NBalttle.NRoom | 117u;
                //----

                public ushort wOrigin;
                public int nError;  // m:Webservice.Error.Name...

                /// <summary>
                /// Each bool is marshalled as 4 bytes by default, so these two flags take 8 bytes
                /// from offset 22 and the packet comes to 30.
                /// </summary>
                public bool bMyServer;
                public bool bCreate;
            }

            // 매칭 설정 값 변경
            // <C -> S>
            [StructLayout(LayoutKind.Sequential, Pack = 1)]
            public struct CN_MapInfoSetting
            {
                public uint crc;
                public ushort frame;
                public ushort size;
                public uint key;
                public uint code;

                public static readonly uint dwCode = NPacketCode.NBalttle.NRoom | 118u;
                //----
                public ushort wMatchingType;
                /// <summary>
                /// Same two fields in the same order as SN_MapInfoSetting, wMatchingType at offset
                /// 16 and dwMapIndex at 18, so both packets are 22 bytes.
                /// </summary>
                public uint dwMapIndex;

                public void Build()
                {
                    code = dwCode;
                    size = (ushort)Marshal.SizeOf(typeof(CN_MapInfoSetting));
                }
            }

            // 매칭 설정 값 변경
            // <S -> C>
            [StructLayout(LayoutKind.Sequential, Pack = 1)]
            public struct SN_MapInfoSetting
            {
                public uint crc;
                public ushort frame;
                public ushort size;
                public uint key;
                public uint code;

                public static readonly uint dwCode = NPacketCode.NBalttle.NRoom | 119u;
                //----

                public ushort wMatchingType;
                public uint dwMapIndex;
            }

            // 마스터 변경
            // <S -> C>
            [StructLayout(LayoutKind.Sequential, Pack = 1)]
            public struct SN_ChangeMaster
            {
                public uint crc;
                public ushort frame;
                public ushort size;
                public uint key;
                public uint code;

                public static readonly uint dwCode = NPacketCode.NBalttle.NRoom | 120u;
                //----

                public ushort wUID;
            }

            // 마스터
            // <S -> C>
            [StructLayout(LayoutKind.Sequential, Pack = 1)]
            public struct SN_MasterInfo
            {
                public uint crc;
                public ushort frame;
                public ushort size;
                public uint key;
                public uint code;
                /// <summary>
                /// dwCode sits directly under the header here, which changes nothing: it is static,
                /// so wUID still starts at offset 16 and the packet is 18 bytes like
                /// SN_ChangeMaster.
                /// </summary>
                public static readonly uint dwCode = NPacketCode.NBalttle.NRoom | 121u;
                //----
                public ushort wUID;

            }

            // 방정보
            // <C -> S>
            [StructLayout(LayoutKind.Sequential, Pack = 1)]
            public struct CN_RoomInfo
            {
                public uint crc;
                public ushort frame;
                public ushort size;
                public uint key;
                public uint code;

                public static readonly uint dwCode = NPacketCode.NBalttle.NRoom | 128u;
                //----
                public void Build()
                {
                    code = dwCode;
                    // No payload, size 16.
                    size = (ushort)Marshal.SizeOf(typeof(CN_RoomInfo));
                }
            }

            // 크레스트 슬롯 선택
            //C->S
            [StructLayout(LayoutKind.Sequential, Pack = 1)]
            public struct CQ_ChageCrest
            {
                public uint crc;
                public ushort frame;
                public ushort size;
                public uint key;
                public uint code;

                public static readonly uint dwCode = NPacketCode.NBalttle.NRoom | 129u;
                //----

                public byte bySlotIndex;
                /// <summary>
                /// size becomes 16 + 1 = 17 for the single slot byte.
                /// </summary>
                public void Build()
                {
                    code = dwCode;
                    size = (ushort)Marshal.SizeOf(typeof(CQ_ChageCrest));
                }
            }

            //m크레스트 슬롯 선택 결과
            //S->C
            [StructLayout(LayoutKind.Sequential, Pack = 1)]
            public struct SA_ChageCrest
            {
                public uint crc;
                public ushort frame;
                public ushort size;
                public uint key;
                public uint code;

                public static readonly uint dwCode = NPacketCode.NBalttle.NRoom | 130u;

                /// <summary>
                /// Same 22-byte wOrigin + nError layout as the other reply packets.
                /// </summary>
                public ushort wOrigin;
                public int nError;  // m:Webservice.Error.Name...
            }

            // 시간 동기화
            // S->C
            [StructLayout(LayoutKind.Sequential, Pack = 1)]
            public struct SN_TimeSync
            {
                public uint crc;
                public ushort frame;
                public ushort size;
                public uint key;
                public uint code;

                public static readonly uint dwCode = NPacketCode.NBalttle.NRoom | 131u;

                public uint dwRemainTick;       // 게임 끝까지 남은 틱
                /// <summary>
                /// Both ticks are 4-byte unsigned values. dwServerTick also appears in
                /// SN_ReconnectInfo and SN_GameStart, where it sits at offset 16, but here it is at
                /// offset 20 behind dwRemainTick.
                /// </summary>
                public uint dwServerTick;
            }

            // 매칭 취소
            // <C -> S>
            [StructLayout(LayoutKind.Sequential, Pack = 1)]
            public struct CQ_MatchingCancel
            {
                public uint crc;
                public ushort frame;
                public ushort size;
                public uint key;
                public uint code;

                public static readonly uint dwCode = NPacketCode.NBalttle.NRoom | 132u;
                public void Build()
                {
                    code = dwCode;
                    // Header-only request, size 16.
                    size = (ushort)Marshal.SizeOf(typeof(CQ_MatchingCancel));
                }
            }

            // 매칭 취소 응답
            // <S -> C>
            [StructLayout(LayoutKind.Sequential, Pack = 1)]
            public struct SA_MatchingCancel
            {
                public uint crc;
                public ushort frame;
                public ushort size;
                public uint key;
                public uint code;

                public static readonly uint dwCode = NPacketCode.NBalttle.NRoom | 133u;
                //----

                public ushort wOrigin;
                public int nError;  // m:Webservice.Error.Name...
            }

            // 매칭 취소
            // <S -> C>
            [StructLayout(LayoutKind.Sequential, Pack = 1)]
            public struct SN_MatchingCancel
            {
                public uint crc;
                public ushort frame;
                public ushort size;
                public uint key;
                public uint code;

                /// <summary>
                /// Header only; nothing follows the separator, so size is 16.
                /// </summary>
                public static readonly uint dwCode = NPacketCode.NBalttle.NRoom | 134u;
                //----

            }

            // 매칭 레디 시작
            // <S -> C>
            [StructLayout(LayoutKind.Sequential, Pack = 1)]
            public struct SN_MatchingReadyStart
            {
                public uint crc;
                public ushort frame;
                public ushort size;
                public uint key;
                public uint code;

                /// <summary>
                /// dwReadyRemainSec is the sole payload, at offset 16, making a 20-byte packet.
                /// </summary>
                public static readonly uint dwCode = NPacketCode.NBalttle.NRoom | 135u;
                //----

                public uint dwReadyRemainSec;
            }

            // 매칭 레디
            // <C -> S>
            [StructLayout(LayoutKind.Sequential, Pack = 1)]
            public struct CN_MatchingReady
            {
                public uint crc;
                public ushort frame;
                public ushort size;
                public uint key;
                public uint code;

                public static readonly uint dwCode = NPacketCode.NBalttle.NRoom | 136u;
                //----

                public void Build()
                {
                    // Header only, so size is 16.
                    code = dwCode;
                    size = (ushort)Marshal.SizeOf(typeof(CN_MatchingReady));
                }

                // 레디 요청은 따로 없음. 단순 통신
                // 레디 입력시 모든 유저에게 보내줌
            }


            // 매칭 레디
            // <S -> C>
            [StructLayout(LayoutKind.Sequential, Pack = 1)]
            public struct SN_MatchingReady
            {
                public uint crc;
                public ushort frame;
                public ushort size;
                public uint key;
                public uint code;

                /// <summary>
                /// The payload is only wUID, 18 bytes in all.
                /// </summary>
                public static readonly uint dwCode = NPacketCode.NBalttle.NRoom | 137u;
                //----
                public ushort wUID;
            }

            // 매칭 리스타트
            // <S -> C>
            [StructLayout(LayoutKind.Sequential, Pack = 1)]
            public struct SN_MatchingReStart
            {
                public uint crc;
                public ushort frame;
                public ushort size;
                public uint key;
                public uint code;

                public static readonly uint dwCode = NPacketCode.NBalttle.NRoom | 144u;

                /// <summary>
                /// Same name and 4-byte width as SN_MatchingStart.dwMatchingRemainSec, but here at
                /// offset 16 because there is no wOrigin/nError pair; 20 bytes.
                /// </summary>
                public uint dwMatchingRemainSec;
            }

            // 경험치 영웅 리스트
            // <S -> C>
            [StructLayout(LayoutKind.Sequential, Pack = 1)]
            public struct SN_ExperienceHeroList
            {
                public uint crc;
                public ushort frame;
                public ushort size;
                public uint key;
                public uint code;

                /// <summary>
                /// Fixed size of 138 bytes: the 16-byte header, four single-byte fields, then
                /// six-slot arrays of 4, 4, 2 and 8 bytes (24 + 24 + 12 + 48) and a ten-byte stamp
                /// array. Every ByValArray always fills its full SizeConst slots, so the receiver
                /// gets six entries per array whatever byCount says.
                /// </summary>
                public static readonly uint dwCode = NPacketCode.NBalttle.NRoom | 145u;
                //----

                //-방에서 먼저 영웅을 선택하는 유저
                public byte byCount;

                public byte byFreeHeroBuyCount;
                public byte byFreeHeroUsingCount;
                public byte byFreeHeroUsingMaxCount;

                /// <summary>
                /// Slot i of the four six-slot arrays lies at offsets 20 + 4i, 44 + 4i, 68 + 2i and
                /// 80 + 8i; arrHeroStamp follows at offset 128.
                /// </summary>
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
                public uint[] arrOrder;
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
                public uint[] arrIndex;
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
                public ushort[] arrStar;
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
                public ulong[] arrHeroNo;
                /// <summary>
                /// Ten bytes, the same width as SN_HeroStampInfo.arrHeroStamp, so the two arrays
                /// have one shape.
                /// </summary>
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
                public byte[] arrHeroStamp;//sHeroStamp
            }

            // 영웅 선택중
            // <C -> S>
            [StructLayout(LayoutKind.Sequential, Pack = 1)]
            public struct CN_HeroSelecting
            {
                public uint crc;
                public ushort frame;
                public ushort size;
                public uint key;
                public uint code;

                /// <summary>
                /// <para>Packet Code</para>
                /// </summary>
                public static readonly uint dwCode = NPacketCode.NBalttle.NRoom | 146u;
                //----

                public ulong nHeroSeq;
                /// <summary>
                /// wStarGradeIndex follows the 8-byte nHeroSeq at offset 24.
                /// </summary>
                public ushort wStarGradeIndex;

                /// <summary>
                /// size is 16 + 8 + 2 = 26.
                /// </summary>
                public void Build()
                {
                    code = dwCode;
                    size = (ushort)Marshal.SizeOf(typeof(CN_HeroSelecting));
                }
            }

            // 영웅 선택중
            // <S -> C>
            [StructLayout(LayoutKind.Sequential, Pack = 1)]
            public struct SN_HeroSelecting
            {
                public uint crc;
                public ushort frame;
                public ushort size;
                public uint key;
                public uint code;

                /// <summary>
                /// <para>Packet Code</para>
                /// </summary>
                public static readonly uint dwCode = NPacketCode.NBalttle.NRoom | 147u;
                //----

                public ushort wUID;
                /// <summary>
                /// A 2-byte wUID comes ahead of the same two fields as in CQ_HeroSelecting's
                /// sibling CN_HeroSelecting, so nHeroSeq moves to offset 18 and the packet grows to
                /// 28 bytes.
                /// </summary>
                public ulong nHeroSeq;
                public ushort wStarGradeIndex;
            }

            // 로비로 돌아가기
            // <S -> C>
            [StructLayout(LayoutKind.Sequential, Pack = 1)]
            public struct SN_MoveLoby
            {
                /// <summary>
                /// Header only; nothing follows the separator, so size is 16.
                /// </summary>
                public uint crc;
                public ushort frame;
                public ushort size;
                public uint key;
                public uint code;

                /// <summary>
                /// <para>Packet Code</para>
                /// </summary>
                public static readonly uint dwCode = NPacketCode.NBalttle.NRoom | 148u;
                //----
            }

            // 히어로 스탬프
            // <S -> C>
            [StructLayout(LayoutKind.Sequential, Pack = 1)]
            public struct SN_HeroStampInfo
            {
                /// <summary>
                /// The payload is only the ten-byte stamp array, for 26 bytes; ByValArray means all
                /// ten bytes are always present.
                /// </summary>
                public uint crc;
                public ushort frame;
                public ushort size;
                public uint key;
                public uint code;

                /// <summary>
                /// <para>Packet Code</para>
                /// </summary>
                public static readonly uint dwCode = NPacketCode.NBalttle.NRoom | 149u;
                //----
                [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
                public byte[] arrHeroStamp;//sHeroStamp
            }
        }
    }
}
