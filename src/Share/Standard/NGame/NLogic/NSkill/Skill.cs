/*
 * Packed pair of a skill identifier and its one-byte level.
 */
using System.Runtime.InteropServices;

namespace Share.Standard.NGame.NLogic.NSkill
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct Skill
    {
        public int dwSkill;
        public byte byLevel;
    }
}
