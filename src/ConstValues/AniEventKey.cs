/*
 * Holds shared constants: the Spine animation event name for a weapon swap, and sorting-order
 * values for towers, monsters, bosses, NPCs and players.
 */
using UnityEngine;
 

namespace ConstValues
{
    public class AniEventKey
    {
        public const string _spineEventWeaponSwap = "front_weapon";
    }

    public class GraphicOrderInLayer
    {
        public static int _addOrderRange = 10;
        public static int _addOrderSame = 10;
        public static int _addOrder = 100;
        public static int _tower = 10;
        public static int _monster = 20;
        public static int _bossMonster = 40;
        public static int _npc = 90;
        public static int _minOrderPlayer = 100;
        public static int _maxOrderPlayer = 30000;
        /// <summary>
        /// Computed once at type initialisation as 30000 + 100 = 30100; later changes to
        /// _maxOrderPlayer or _addOrder do not update it.
        /// </summary>
        public static int _overOrderPlayer = _maxOrderPlayer + _addOrder;
    }
}
