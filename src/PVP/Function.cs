using UnityEngine;

namespace PVP
{
    public static class Function
    {
        /// <summary>
        /// Takes any value and does nothing.
        /// </summary>
        public static void Empty(object o)
        {
        }

        /// <summary>
        /// True for the channel's own notices (code area SUPPORT), which are not game packets.
        /// </summary>
        public static bool IsProtocol(uint code)
        {
            return (code & 0xFFFF0000) == (uint)Share.Standard.NPacketCode.E_HiCode.Enum.SUPPORT;
        }
    }
}
