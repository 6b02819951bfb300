/*
 * Mail data types numbered without gaps from None (0) to Gotcha (5), so __MAX__ is 6.
 */
using System;

namespace Share.Standard.NGame
{
    namespace NMail
    {
        namespace NData
        {
            public class E_Type
            {
                public enum Enum
                {
                    None                        = 0,

                    FriendPoint,
                    Gold,
                    Jewel,
                    Stamina,
                    Gotcha,

                    __MAX__,
                }
            }
        }
    }
}
