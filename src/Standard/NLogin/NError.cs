/*
 * Login results as literal int codes. Success is 0, and most errors put an E_HiCode group in the
 * upper bits, then subcode 0x100 and a low byte.
 */
using System;

namespace Standard.NLogin
{
    public class NError
    {
        public enum Enum
        {
            Success                                             = 0x00000000,

            /// <summary>
            /// Login_Login 0x00210000 plus 0x100 plus 0x01.
            /// </summary>
            NotReceiveCharListData                              = 0x00210101,

            NotReadyServer                                      = 0x00850101,
            /// <summary>
            /// Equals the computed NLocation.NError DuplicateAccountNo, 0x00850101, but this enum
            /// is int, so comparing it with that UInt32 needs a cast.
            /// </summary>
            DuplicateAccountNo                                  = 0x00850102,
            NotExistAccountNo                                   = 0x00850103,
            NotFindPlayer                                       = 0x00850104,
            NotAttentionServerIP                                = 0x00850131,
            ProcessingLogout                                    = 0x00850132,

            NotDisConnectUser                                   = 0x00850141,
            GototheFinalPosition                                = 0x00850151,

            Timeout                                             = 0x008501FE,

            Cancel                                              = 0x00850DB7,

            /// <summary>
            /// Falls under the Game_Location high code, 0x0031, unlike its neighbours.
            /// </summary>
            OnlineUser                                          = 0x00310113,
            ServerEnterFull                                     = 0x00210104,
            CantServerConnect                                   = 0x00210106,


        }
    }
}
