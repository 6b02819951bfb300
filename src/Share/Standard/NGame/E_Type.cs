/*
 * Achievement types with explicit values from 0 to 26 and no gaps, so __MAX__ (27) both counts
 * them and bounds any array indexed by type. Because every value is written out, a new type needs
 * the next number, 27, and __MAX__ must be raised to 28 by hand. Otherwise the new member equals
 * __MAX__ and falls outside any array sized by it.
 */
using System;

namespace Share.Standard.NGame
{
    namespace NAchieve
    {
        namespace NData
        {
            public class E_Type
            {
                public enum Enum
                {
                    None                                   = 0,

                    //-----------------------------------------------------------

                    KillMonster                            = 1,
                    BossKillMonster                        = 2,
                    PvPPlay                                = 3,

                    /// <summary>
                    /// Clear types 4 to 6 and their S-rank versions 7 to 9 keep the same act order,
                    /// so an act's S-rank type is its clear type plus 3; for example, ActTwoClear 5
                    /// gives ActTwoSRankClear 8.
                    /// </summary>
                    ActOneClear                            = 4,
                    ActTwoClear                            = 5,
                    ActThreeClear                          = 6,

                    ActOneSRankClear                       = 7,
                    ActTwoSRankClear                       = 8,
                    ActThreeSRankClear                     = 9,

                    AdventDungeonTry                       =10,
                    SpecialDungeonTry                      =11,
                    InfiniteDungeonTry                     =12,
                    NormalDungeonTry                       =13,
                    
                    GainCard                               =14,
                    ThirtyLevel                            =15,
                    CardInchant                            =16,
                    CardCompose                            =17,
                    CardEvolution                          =18,
                    CardTrancend                           =19,

                    GainItem                               =20,
                    WeaponEquip                            =21,
                    ShieldEquip                            =22,

                    
                    GainGold                               =23,

                    PlayWithFriend                         =24,
                    GiveFriendPoint                        =25,
                    AddFriend                              =26,
                    __MAX__                                =27,
                }
            }
        }
    }
}
