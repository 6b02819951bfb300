/*
 * A horizontal direction with none at 0, so a default-initialised value has no direction; __MAX__
 * is 3.
 */
using System;

namespace Share.Standard.NGame
{
    namespace NLogic
    {
        namespace NBattleInfo
        {
            public class E_Dir
            {
                public enum Enum : int
                {
                    none = 0,
                    left,
                    right,

                    __MAX__,
                }
            }
        }
    }
}
