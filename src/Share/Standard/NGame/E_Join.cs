/*
 * Clan join rule with no None member: Auto is 0, so a default-initialised value is Auto; __Max__
 * is 2.
 */
using System;

namespace Share.Standard.NGame
{
    namespace NClan
    {
        namespace NData
        {
            public class E_Join
            {
                public enum Enum : int
                {
                    Auto,
                    Approve,

                    __Max__,

                }
            }
        }
    }
}
