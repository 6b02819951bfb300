/*
 * Internal dungeon progress marker with three states.
 */
using Share.Standard.NGame.NLogic.NGroup;

namespace UIDataModel
{
    internal enum eDungeonState
    {
        unable,
        current,
        clear
    }
}
