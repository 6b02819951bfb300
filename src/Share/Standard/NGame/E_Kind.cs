/*
 * Skill kind; None is 0, Normal 1, Leader 2, and __MAX__ is 3, one past the last real member.
 */
using System;

namespace Share.Standard.NGame
{
    namespace NLogic
    {
        namespace NSkill
        {
            public class E_Kind
            {
                public enum Enum
                {
                    None = 0,
                    Normal,
                    Leader,

                    __MAX__,
                }
            }
        }
    }
}
