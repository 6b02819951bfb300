/*
 * Adds a low byte to NLocation_LocationNo.NIdentity, so DuplicateAccountNo is 0x00850101; fields
 * are used because enum members can't be computed from readonly values.
 */
using System;
using Share.Standard.NPacketCode;

namespace Standard.NLocation
{
    public class NError
    {
        public struct Enum
        {
            public static readonly UInt32 DuplicateAccountNo            = NLocation_LocationNo.NIdentity | 0x01;
            public static readonly UInt32 GototheFinalPosition          = NLocation_LocationNo.NIdentity | 0x02;
        }
    }
}
