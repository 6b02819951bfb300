/*
 * Item type for notifications: None is 0, Card 1, Item 2, and __MAX__ 3 is one past the last.
 */
using System;

namespace Share.Standard.NGame
{
    namespace NLogic
    {
        namespace NNotify
        {
            public class E_ItemType
            {
                public enum Enum : int
                {
                    None = 0,

                    Card,
                    Item,

                    __MAX__,
                }
            }
        }
    }
}
