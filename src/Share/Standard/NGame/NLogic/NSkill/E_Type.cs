/*
 * Skill activation type; None is 0, Active 1, Passive 2, and __MAX__ is 3.
 */
using System;

namespace Share.Standard.NGame
{
    namespace NLogic
    {
        namespace NSkill
        {
            public class E_Type
            {
                public enum Enum
                {
                    None = 0,

                    Active,
                    Passive,

                    __MAX__,
                }
            }
        }
    }
}
