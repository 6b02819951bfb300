/*
 * Dungeon type with None at 0 and a single real type, Normal (1); __Max__ is 2, one past it.
 */
using System;

namespace Share.Standard.NGame
{
    namespace NLogic
    {
        namespace NGroup
        {
            public class E_DungeonType
            {
                public enum Enum
                {
                    None = 0,

                    Normal,

                    __Max__,
                }
            }
        }
    }
}
