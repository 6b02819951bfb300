/*
 * Bag item type with None at 0, Champ 1 and Item 2; __MAX__ is written out as 3, so adding a
 * member means raising it by hand.
 */
using System;

namespace Share.Standard.NGame
{
    namespace NLogic
    {
        namespace NBag
        {
            public class E_ItemType
            {
                public enum Enum
                {
                    None                           = 0,
                    Champ                          = 1,
                    Item                           = 2,

                    __MAX__ = 3,
                }
            }
        }
    }
}
