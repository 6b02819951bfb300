/*
 * Per-group limits stored as enum members. MaxDeathMatchPlayer, TeamMatchPlayer and
 * ExperienceHeroList all equal 6, so Enum.ToString on a value of 6 can return any of the three
 * names.
 */
using System;

namespace Share.Standard.NGame
{
    namespace NLogic
    {
        namespace NGroup
        {
            public class E_MaxCount
            {
                public enum Enum
                {
                    MaxDeathMatchPlayer                          = 6,
                    MaxTagMatchPlayer                            = 2,

                    TeamMatchPlayer                              = 6,

                    MaxGainItemCount                             = 50,
                    ExperienceHeroList                           = 6,

                    HeroStamp                                    = 10,
                }
            }
        }
    }
}
