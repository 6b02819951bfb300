/*
 * Battle action states numbered without gaps from none (0) up to revive_ready (40), so __MAX__ is
 * 41.
 */
using System;

namespace Share.Standard.NGame
{
    namespace NLogic
    {
        namespace NBattleInfo
        {
            public class E_Type
            {
                public enum Enum
                {
                    none = 0,
                    start,
                    standing,
                    move,
                    fastmove,
                    followmove,
                    positionmove,
                    jump,
                    jump_start,
                    jump_attack,

                    /// <summary>
                    /// attack_normal is 10, and its chain steps run from 11 to 13. attack_skill01
                    /// to attack_skill09 run from 14 to 22, so skill N is 13 plus N.
                    /// </summary>
                    attack_normal,
                    attack_normal_chain1,
                    attack_normal_chain2,
                    attack_normal_chain3,
                    attack_skill01,
                    attack_skill02,
                    attack_skill03,
                    attack_skill04,
                    attack_skill05,
                    attack_skill06,
                    attack_skill07,
                    attack_skill08,
                    attack_skill09,
                    /// <summary>
                    /// These members get their values only from their position, so inserting or
                    /// removing anything above shifts all of them and __MAX__.
                    /// </summary>
                    dead,
                    win,
                    stun,
                    damaged,
                    damaged_back,
                    knock_back,
                    knock_down,
                    knock_down_roll,
                    knock_down_screen,
                    knock_back_shake,
                    downing,
                    armor_break,
                    dash,
                    dash_attack,
                    scorpion_summoned,
                    shake,
                    freeze,
                    revive_ready,

                    __MAX__,
                }
            }
        }
    }
}
