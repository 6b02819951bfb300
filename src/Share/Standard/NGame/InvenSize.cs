/*
 * Inventory limits kept as enum constants: default size 20, maximum size 200 and a per-packet
 * count of 30; cast them to a number before use.
 */
using System;

namespace Share.Standard.NGame
{
    namespace NLogic
    {
        namespace NBag
        {
            public class InvenSize
            {
                public enum Enum
                {
                    s_nDefaultSize      = 20,
                    s_nMaxSize      = 200,
                    s_nMaxPacketCount   = 30,
                }
            }
        }
    }
}
