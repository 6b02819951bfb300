/*
 * Possession state: None is 0, the default, and Equip is 1; __MAX__ is 2.
 */
using System;

namespace Share.Standard.NGame
{
    namespace NLogic
    {
        namespace NItem
        {
            public class E_Possess
            {
                public enum Enum
                {
                    None     = 0,

                    Equip,

                    __MAX__,
                }
            }
        }
    }
}
