/*
 * Packed room description with game mode, map set, play time, master UID and room index in a fixed
 * byte order.
 */
using System.Runtime.InteropServices;

namespace Share.Standard.NGame.NLogic.NGroup
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct RoomInfo
    {
        public E_GameMode.Enum eGameMode;

        public uint dwMapSetIndex;

        public ushort wPlayTime;
        public ushort wMasterUID;
        public uint dwRoomIndex;
    }
}
