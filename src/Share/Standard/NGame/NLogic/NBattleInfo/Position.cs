/*
 * Packed battle position: two signed coordinates and a signed one-byte direction, stored in
 * declared order with no padding.
 */
using System.Runtime.InteropServices;

namespace Share.Standard.NGame.NLogic.NBattleInfo
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct Position
    {
        public int dwX;
        public int dwY;
        public sbyte byDirection;
    }
}
