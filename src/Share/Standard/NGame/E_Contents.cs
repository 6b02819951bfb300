/*
 * Lists kinds of dropbox contents; members run from 0 with no gaps, so __MAX__ is 3, the member
 * count.
 */
using System;

namespace Share.Standard.NGame
{
    namespace NLogic
    {
        namespace NDropBox
        {
            public class E_Contents
            {
                public enum Enum : int
                {
                    Item                = 0,
                    Champion            = 1,
                    Jewel               = 2,

                    __MAX__,
                }
            }
        }
    }
}
