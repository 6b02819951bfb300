/*
 * Packed, sequential record for one monster in battle data, laid out byte for byte with no padding
 * for marshalling.
 */
using Share.Standard.NGame.NLogic.NGroup;
using System.Runtime.InteropServices;

namespace Share.Standard.NGame.NLogic.NBattleInfo
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct Monster
    {
        public ushort wUID;
        public uint nTableIndex;

        public byte bySpawnindex;
        public byte byLevel;

        public E_Team.Enum eTeam;
    }
}
