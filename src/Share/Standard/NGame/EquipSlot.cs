/*
 * Equipment slots numbered 0 to 3 with no None member, so a slot value can index an array of
 * __MAX__ (4) entries directly.
 */
using System;

namespace Share.Standard.NGame
{
    namespace NLogic
    {
        namespace NBag
        {
            public class EquipSlot
            {
                public enum Enum
                {
                    Accessory1      = 0,
                    Accessory2      = 1,
                    Accessory3      = 2,
                    UnderWear       = 3,

                    __MAX__,
                }
            }
        }
    }
}
