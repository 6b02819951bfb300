/*
 * Builds the Game_Location packet codes by ORing subcodes into its high code: NIdentity is
 * 0x00310100 and NData is 0x00310200.
 */
using System;

namespace Share.Standard.NPacketCode
{
    public class NGame_Location
    {
        public static readonly UInt32 NIdentity         = (UInt32)E_HiCode.Enum.Game_Location    | 0x100;

        public static readonly UInt32 NData             = (UInt32)E_HiCode.Enum.Game_Location    | 0x200;
    }
}
