/*
 * Dropbox tiers with explicit values from None (0) to Platinum (4); __MAX__ follows implicitly as
 * 5, so it moves on its own when a tier is added after Platinum.
 */
using System;

namespace Share.Standard.NGame
{
    namespace NLogic
    {
        namespace NDropBox
        {
            public class E_Type
            {
                public enum Enum : int
                {
                    None                            = 0,
                    Wood                            = 1,
                    Silver                          = 2,
                    Gold                            = 3,
                    Platinum                        = 4,

                    __MAX__,
                }
            }
        }
    }
}
