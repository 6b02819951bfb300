/*
 * Item categories numbered without gaps from None (0) to Auto_Skill (8), so __MAX__ is 9, and
 * inserting a member renumbers all later ones.
 */
using System;

namespace Share.Standard.NGame
{
    namespace NLogic
    {
        namespace NItem
        {
            public class E_Type
            {
                public enum Enum
                {
                    None = 0,

                    Equipment,
                    Costume,
                    Evlouton,
                    Strengthen,
                    Use,

                    SpecialDungeon_Ticket,

                    Auto_Battle,
                    Auto_Skill,

                    __MAX__,
                }
            }
        }
    }
}
