/*
 * NIdentity is Location_LocationNo ORed with 0x100, giving 0x00850100, the base for the location
 * error codes.
 */
using System;

namespace Share.Standard.NPacketCode
{
    public class NLocation_LocationNo
    {
        public static readonly UInt32 NIdentity         = (UInt32)E_HiCode.Enum.Location_LocationNo | 0x100;
    }
}
