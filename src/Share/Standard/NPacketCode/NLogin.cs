/*
 * Login packet codes built from Login_Login: NIdentity is 0x00210100 and NFactory is 0x00210200.
 * They are static readonly, not const, so they can't serve as case labels.
 */
using System;

namespace Share.Standard.NPacketCode
{
    public class NLogin
    {
        public static readonly UInt32 NIdentity         = (UInt32)E_HiCode.Enum.Login_Login         | 0x100;

        public static readonly UInt32 NFactory          = (UInt32)E_HiCode.Enum.Login_Login         | 0x200;
    }
}
