/*
 * Defines the high part of packet codes: each member is a distinct value that sets only bits 16 to
 * 23, leaving the low 16 bits zero. Packet-code classes such as NLogin and NGame_Location cast a
 * member to UInt32 and OR in a subcode like 0x100 or 0x200. Error codes then OR a further low
 * value on top, so a full code keeps its group in the upper bits.
 */
using System;

namespace Share.Standard
{
    namespace NPacketCode
    {
        public class E_HiCode
        {
            /// <summary>
            /// Backed by int; every value here is below 0x01000000, so the cast to UInt32 leaves it
            /// unchanged.
            /// </summary>
            public enum Enum : int
            {
                /// <summary>
                /// Values are not listed in numeric order, so a new member must be checked against
                /// every existing value, not just its neighbours; a clash would merge two groups'
                /// codes.
                /// </summary>
                COMMAND                             = 0x00010000,
                SUPPORT                             = 0x00020000,
                
                Launcher                            = 0x00110000,
                Battle                              = 0x00320000,
                Shop                                = 0x00330000,
                Friend                              = 0x00340000,
                Mail                                = 0x00350000,
                Achieve                             = 0x00360000,


                Console                             = 0x00130000,
                Game_Location                       = 0x00310000,
                Game_Launcher                       = 0x00150000,
                Game_Away                           = 0x00160000,
                Game_Party                          = 0x00170000,
                Game_Dungeon                        = 0x00180000,
                Game_DBFlush                        = 0x00190000,

                /// <summary>
                /// Login_Login ORed with 0x100 gives NLogin.NIdentity, 0x00210100.
                /// </summary>
                Login_Login                         = 0x00210000,
                Common_Pipe                         = 0x00410000,
                Inspector                           = 0x00510000,
                Inspector_Work                      = 0x00520000,
                FileDB                              = 0x00610000,

                Dispatch                            = 0x00800000,

                SessionDB                           = 0x00810000,
                AIControl                           = 0x00820000,
                Game_Clan                           = 0x00940000,

                Location_AccountNo                  = 0x00830000,
                Location_CharacterNo                = 0x00840000,
                /// <summary>
                /// Location_LocationNo is the base for NLocation_LocationNo.NIdentity (0x00850100)
                /// and for the 0x0085xxxx login error codes.
                /// </summary>
                Location_LocationNo                 = 0x00850000,

                Location_Communication              = 0x00870000,

                ICManagerServer                     = 0x00880000,
                PartyManager                        = 0x00890000,
                AwayServer_Flush                    = 0x008A0000,
                DManagerServer                      = 0x008B0000,

                Translate                           = 0x00910000,

                DBRelay                             = 0x00930000,

                Invoker                             = 0x00E20000,

            }
        }
    }
}
