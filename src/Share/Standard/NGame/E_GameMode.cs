/*
 * Game modes use explicit, non-contiguous codes and have no count member, so the values can't
 * index an array or be looped over as a range.
 */
using System;

namespace Share.Standard.NGame
{
    namespace NLogic
    {
        namespace NGroup
        {
            public class E_GameMode
            {
                public enum Enum
                {
                    None                                    = 0,

                    /// <summary>
                    /// The plain and Free TeamMatch pairs differ only in the tens digit: 641/642
                    /// against 651/652.
                    /// </summary>
                    TeamMatch_AttDef                        = 641,
                    TeamMatch_Domin                         = 642,

                    TeamMatch_Free_AttDef                   = 651,
                    TeamMatch_Free_Domin                    = 652,

                    DeathMatch_FFA                          = 530,

                    TagMatch                                = 540,

                }
            }
        }
    }
}
