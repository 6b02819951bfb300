/*
 * Holds per-user count limits as enum members, such as 7 for MaxEquipCount and 20 for
 * byMaxSkillCount; cast them to a number before use.
 */
using System;

namespace Share.Standard.NGame
{
    namespace NLogic
    {
        namespace NUser
        {
            public class E_Type
            {
                public enum Enum
                {
                    MaxEquipCount               = 7,

                    byMaxSkillCount             = 20,

                    byMaxTagMatchHero           = 3,

                    byCrestCount                = 18,

                    byBookBuffCount             = 30,

                    byMaxJewelSlotCount         = 30,

                    byMaxSkinSlotCount          = 6,

                    byMaxGuildBuffCount         = 10,

                    /// <summary>
                    /// __Max__ is written out as 11 and is not derived from the members above,
                    /// several of which are larger.
                    /// </summary>
                    __Max__ = 11,
                }

            }
        }
    }
}
