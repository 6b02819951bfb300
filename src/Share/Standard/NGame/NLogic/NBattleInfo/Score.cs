/*
 * Packed kill, death and score tally for battle results, stored in declared order without padding.
 */
using System.Runtime.InteropServices;

namespace Share.Standard.NGame.NLogic.NBattleInfo
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct Score
    {
        public ushort wKill;
        public ushort wDeath;
        public uint nScore;
    }
}
