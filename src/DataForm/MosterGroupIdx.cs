/*
 * Turns enemy table rows for four battle contents into lists of monster groups, each pairing a
 * group index with a WaveData decoded from that slot's expose string. Each public parse method
 * walks its row's numbered slots in ascending order and skips any slot whose index is zero or
 * negative. It hands each accepted expose string to the private Parse, which splits the string on
 * underscores into attack type, location and a spawn condition. The guild boss and underground
 * dungeon rows have five slots, and the daily and stage rows have twelve. The methods share no
 * state, so they can be called in any order, and each call returns a fresh list.
 */
using System;
using System.Collections.Generic;
using StaticFunction;
using UnityEngine;

namespace DataForm
{ 
	
	/// <summary>
	/// One monster group of an enemy row: its group index plus the wave settings read from the
	/// matching expose string. Every instance the parse methods return carries both.
	/// </summary>
	public class MosterGroupIdx  
	{
		public MosterGroupIdx()
		{
		}
		/// <summary>
		/// Copied straight from a Monster_Group_Idx_N column; the parse methods only keep values
		/// above zero.
		/// </summary>
		public int Monster_Group_Idx { get; set; }
		

        /// <summary>
        /// Decoded wave settings for this group. Only the static parse methods set it; an instance
        /// made with the constructor leaves it at its default.
        /// </summary>
        public WaveData _data;
        /// <summary>
        /// Builds the group list for a guild boss row from slots 1 to 5. A slot is kept only when
        /// its index is above zero and GameUtils.IsValidResName accepts its expose string. A slot
        /// with a positive index but a rejected string is dropped, not added without data. The
        /// result keeps slot order and is empty, never null, when no slot qualifies. For example,
        /// indices 0, 7, 9, 0, 4 with a rejected string on slot 3 give two entries: 7, then 4.
        /// </summary>
        public static List<MosterGroupIdx> GuildBossParse(Model.Guild_Boss_Enemy model)
        {
            List<MosterGroupIdx> tempList = new List<MosterGroupIdx>();

            // A zero or negative index marks the slot as unused, so its expose string is never
            // read.
            if (model.Monster_Group_Idx_1 > 0)
            {
                // Each slot builds its own object, so entries never share state; two slots holding
                // the same group index produce two separate entries.
                MosterGroupIdx temp = new MosterGroupIdx();
                temp.Monster_Group_Idx = model.Monster_Group_Idx_1;
                // If the string is rejected, temp is simply discarded, so the list never holds an
                // entry whose _data was not parsed.
                if (GameUtils.IsValidResName(model.Monster_Group_Expose_1))
                {
                    // Parse throws if the string has fewer than three underscore-separated parts,
                    // and the exception ends the whole call without a list.
                    temp._data = Parse(model.Monster_Group_Expose_1);
                    tempList.Add(temp);
                }
            }

            // Every slot block repeats the same three steps, so a change to the rules has to be
            // made in each block of all four methods.
            if (model.Monster_Group_Idx_2 > 0)
            {
                MosterGroupIdx temp = new MosterGroupIdx();
                temp.Monster_Group_Idx = model.Monster_Group_Idx_2;
                if (GameUtils.IsValidResName(model.Monster_Group_Expose_2))
                {
                    temp._data = Parse(model.Monster_Group_Expose_2);
                    tempList.Add(temp);
                }
            }

            if (model.Monster_Group_Idx_3 > 0)
            {
                MosterGroupIdx temp = new MosterGroupIdx();
                temp.Monster_Group_Idx = model.Monster_Group_Idx_3;
                if (GameUtils.IsValidResName(model.Monster_Group_Expose_3))
                {
                    temp._data = Parse(model.Monster_Group_Expose_3);
                    tempList.Add(temp);
                }
            }

            if (model.Monster_Group_Idx_4 > 0)
            {
                MosterGroupIdx temp = new MosterGroupIdx();
                temp.Monster_Group_Idx = model.Monster_Group_Idx_4;
                if (GameUtils.IsValidResName(model.Monster_Group_Expose_4))
                {
                    temp._data = Parse(model.Monster_Group_Expose_4);
                    tempList.Add(temp);
                }
            }

            if (model.Monster_Group_Idx_5 > 0)
            {
                MosterGroupIdx temp = new MosterGroupIdx();
                temp.Monster_Group_Idx = model.Monster_Group_Idx_5;
                if (GameUtils.IsValidResName(model.Monster_Group_Expose_5))
                {
                    temp._data = Parse(model.Monster_Group_Expose_5);
                    tempList.Add(temp);
                }
            }

            // The first entry is the lowest qualifying slot, which is not necessarily slot 1.
            return tempList;
        }

        /// <summary>
        /// Applies the same slot rules as GuildBossParse to the five slots of an underground
        /// dungeon enemy row; only the row type differs.
        /// </summary>
        public static List<MosterGroupIdx> UnderDungeonParse(Model.Underdungeon_Enemy model)
        {
            List<MosterGroupIdx> tempList = new List<MosterGroupIdx>();

            if (model.Monster_Group_Idx_1 > 0)
            {
                MosterGroupIdx temp = new MosterGroupIdx();
                temp.Monster_Group_Idx = model.Monster_Group_Idx_1;
                if (GameUtils.IsValidResName(model.Monster_Group_Expose_1))
                {
                    temp._data = Parse(model.Monster_Group_Expose_1);
                    tempList.Add(temp);
                }
            }

            if (model.Monster_Group_Idx_2 > 0)
            {
                MosterGroupIdx temp = new MosterGroupIdx();
                temp.Monster_Group_Idx = model.Monster_Group_Idx_2;
                if (GameUtils.IsValidResName(model.Monster_Group_Expose_2))
                {
                    temp._data = Parse(model.Monster_Group_Expose_2);
                    tempList.Add(temp);
                }
            }

            if (model.Monster_Group_Idx_3 > 0)
            {
                MosterGroupIdx temp = new MosterGroupIdx();
                temp.Monster_Group_Idx = model.Monster_Group_Idx_3;
                if (GameUtils.IsValidResName(model.Monster_Group_Expose_3))
                {
                    temp._data = Parse(model.Monster_Group_Expose_3);
                    tempList.Add(temp);
                }
            }

            if (model.Monster_Group_Idx_4 > 0)
            {
                MosterGroupIdx temp = new MosterGroupIdx();
                temp.Monster_Group_Idx = model.Monster_Group_Idx_4;
                if (GameUtils.IsValidResName(model.Monster_Group_Expose_4))
                {
                    temp._data = Parse(model.Monster_Group_Expose_4);
                    tempList.Add(temp);
                }
            }

            if (model.Monster_Group_Idx_5 > 0)
            {
                MosterGroupIdx temp = new MosterGroupIdx();
                temp.Monster_Group_Idx = model.Monster_Group_Idx_5;
                if (GameUtils.IsValidResName(model.Monster_Group_Expose_5))
                {
                    temp._data = Parse(model.Monster_Group_Expose_5);
                    tempList.Add(temp);
                }
            }

            return tempList;
        }
        /// <summary>
        /// Daily enemy rows carry twelve slots. Each is checked with the same index-above-zero and
        /// valid-name rules, and the kept groups come back in slot order from 1 to 12.
        /// </summary>
        public static List<MosterGroupIdx> Daily_EnemyParse(Model.Daily_Enemy model)
        {
            List<MosterGroupIdx> tempList = new List<MosterGroupIdx>();

            if (model.Monster_Group_Idx_1 > 0)
            {
                MosterGroupIdx temp = new MosterGroupIdx();
                temp.Monster_Group_Idx = model.Monster_Group_Idx_1;
                if (GameUtils.IsValidResName(model.Monster_Group_Expose_1))
                {
                    temp._data = Parse(model.Monster_Group_Expose_1);
                    tempList.Add(temp);
                }
            }

            if (model.Monster_Group_Idx_2 > 0)
            {
                MosterGroupIdx temp = new MosterGroupIdx();
                temp.Monster_Group_Idx = model.Monster_Group_Idx_2;
                if (GameUtils.IsValidResName(model.Monster_Group_Expose_2))
                {
                    temp._data = Parse(model.Monster_Group_Expose_2);
                    tempList.Add(temp);
                }
            }

            if (model.Monster_Group_Idx_3 > 0)
            {
                MosterGroupIdx temp = new MosterGroupIdx();
                temp.Monster_Group_Idx = model.Monster_Group_Idx_3;
                if (GameUtils.IsValidResName(model.Monster_Group_Expose_3))
                {
                    temp._data = Parse(model.Monster_Group_Expose_3);
                    tempList.Add(temp);
                }
            }

            if (model.Monster_Group_Idx_4 > 0)
            {
                MosterGroupIdx temp = new MosterGroupIdx();
                temp.Monster_Group_Idx = model.Monster_Group_Idx_4;
                if (GameUtils.IsValidResName(model.Monster_Group_Expose_4))
                {
                    temp._data = Parse(model.Monster_Group_Expose_4);
                    tempList.Add(temp);
                }
            }

            if (model.Monster_Group_Idx_5 > 0)
            {
                MosterGroupIdx temp = new MosterGroupIdx();
                temp.Monster_Group_Idx = model.Monster_Group_Idx_5;
                if (GameUtils.IsValidResName(model.Monster_Group_Expose_5))
                {
                    temp._data = Parse(model.Monster_Group_Expose_5);
                    tempList.Add(temp);
                }
            }

            // Slots 6 to 12 exist only on the daily and stage rows; the five-slot methods stop at
            // slot 5.
            if (model.Monster_Group_Idx_6 > 0)
            {
                MosterGroupIdx temp = new MosterGroupIdx();
                temp.Monster_Group_Idx = model.Monster_Group_Idx_6;
                if (GameUtils.IsValidResName(model.Monster_Group_Expose_6))
                {
                    temp._data = Parse(model.Monster_Group_Expose_6);
                    tempList.Add(temp);
                }
            }

            if (model.Monster_Group_Idx_7 > 0)
            {
                MosterGroupIdx temp = new MosterGroupIdx();
                temp.Monster_Group_Idx = model.Monster_Group_Idx_7;
                if (GameUtils.IsValidResName(model.Monster_Group_Expose_7))
                {
                    temp._data = Parse(model.Monster_Group_Expose_7);
                    tempList.Add(temp);
                }
            }

            if (model.Monster_Group_Idx_8 > 0)
            {
                MosterGroupIdx temp = new MosterGroupIdx();
                temp.Monster_Group_Idx = model.Monster_Group_Idx_8;
                if (GameUtils.IsValidResName(model.Monster_Group_Expose_8))
                {
                    temp._data = Parse(model.Monster_Group_Expose_8);
                    tempList.Add(temp);
                }
            }

            if (model.Monster_Group_Idx_9 > 0)
            {
                MosterGroupIdx temp = new MosterGroupIdx();
                temp.Monster_Group_Idx = model.Monster_Group_Idx_9;
                if (GameUtils.IsValidResName(model.Monster_Group_Expose_9))
                {
                    temp._data = Parse(model.Monster_Group_Expose_9);
                    tempList.Add(temp);
                }
            }

            if (model.Monster_Group_Idx_10 > 0)
            {
                MosterGroupIdx temp = new MosterGroupIdx();
                temp.Monster_Group_Idx = model.Monster_Group_Idx_10;
                if (GameUtils.IsValidResName(model.Monster_Group_Expose_10))
                {
                    temp._data = Parse(model.Monster_Group_Expose_10);
                    tempList.Add(temp);
                }
            }

            if (model.Monster_Group_Idx_11 > 0)
            {
                MosterGroupIdx temp = new MosterGroupIdx();
                temp.Monster_Group_Idx = model.Monster_Group_Idx_11;
                if (GameUtils.IsValidResName(model.Monster_Group_Expose_11))
                {
                    temp._data = Parse(model.Monster_Group_Expose_11);
                    tempList.Add(temp);
                }
            }

            if (model.Monster_Group_Idx_12 > 0)
            {
                MosterGroupIdx temp = new MosterGroupIdx();
                temp.Monster_Group_Idx = model.Monster_Group_Idx_12;
                if (GameUtils.IsValidResName(model.Monster_Group_Expose_12))
                {
                    temp._data = Parse(model.Monster_Group_Expose_12);
                    tempList.Add(temp);
                }
            }


            return tempList;
        }
        /// <summary>
        /// Stage enemy rows also carry twelve slots and follow the same rules as Daily_EnemyParse.
        /// A stage whose twelve indices are all zero yields an empty list.
        /// </summary>
        public static List<MosterGroupIdx> Stage_EnemyParse(Model.Stage_Enemy model)
        {
            List<MosterGroupIdx> tempList = new List<MosterGroupIdx>();

            if (model.Monster_Group_Idx_1 > 0)
            {
                MosterGroupIdx temp = new MosterGroupIdx();
                temp.Monster_Group_Idx = model.Monster_Group_Idx_1;
                if (GameUtils.IsValidResName(model.Monster_Group_Expose_1))
                {
                    temp._data = Parse(model.Monster_Group_Expose_1);
                    tempList.Add(temp);
                }
            }

            if (model.Monster_Group_Idx_2 > 0)
            {
                MosterGroupIdx temp = new MosterGroupIdx();
                temp.Monster_Group_Idx = model.Monster_Group_Idx_2;
                if (GameUtils.IsValidResName(model.Monster_Group_Expose_2))
                {
                    temp._data = Parse(model.Monster_Group_Expose_2);
                    tempList.Add(temp);
                }
            }

            if (model.Monster_Group_Idx_3 > 0)
            {
                MosterGroupIdx temp = new MosterGroupIdx();
                temp.Monster_Group_Idx = model.Monster_Group_Idx_3;
                if (GameUtils.IsValidResName(model.Monster_Group_Expose_3))
                {
                    temp._data = Parse(model.Monster_Group_Expose_3);
                    tempList.Add(temp);
                }
            }

            if (model.Monster_Group_Idx_4 > 0)
            {
                MosterGroupIdx temp = new MosterGroupIdx();
                temp.Monster_Group_Idx = model.Monster_Group_Idx_4;
                if (GameUtils.IsValidResName(model.Monster_Group_Expose_4))
                {
                    temp._data = Parse(model.Monster_Group_Expose_4);
                    tempList.Add(temp);
                }
            }

            if (model.Monster_Group_Idx_5 > 0)
            {
                MosterGroupIdx temp = new MosterGroupIdx();
                temp.Monster_Group_Idx = model.Monster_Group_Idx_5;
                if (GameUtils.IsValidResName(model.Monster_Group_Expose_5))
                {
                    temp._data = Parse(model.Monster_Group_Expose_5);
                    tempList.Add(temp);
                }
            }

            if (model.Monster_Group_Idx_6 > 0)
            {
                MosterGroupIdx temp = new MosterGroupIdx();
                temp.Monster_Group_Idx = model.Monster_Group_Idx_6;
                if (GameUtils.IsValidResName(model.Monster_Group_Expose_6))
                {
                    temp._data = Parse(model.Monster_Group_Expose_6);
                    tempList.Add(temp);
                }
            }

            if (model.Monster_Group_Idx_7 > 0)
            {
                MosterGroupIdx temp = new MosterGroupIdx();
                temp.Monster_Group_Idx = model.Monster_Group_Idx_7;
                if (GameUtils.IsValidResName(model.Monster_Group_Expose_7))
                {
                    temp._data = Parse(model.Monster_Group_Expose_7);
                    tempList.Add(temp);
                }
            }

            if (model.Monster_Group_Idx_8 > 0)
            {
                MosterGroupIdx temp = new MosterGroupIdx();
                temp.Monster_Group_Idx = model.Monster_Group_Idx_8;
                if (GameUtils.IsValidResName(model.Monster_Group_Expose_8))
                {
                    temp._data = Parse(model.Monster_Group_Expose_8);
                    tempList.Add(temp);
                }
            }

            if (model.Monster_Group_Idx_9 > 0)
            {
                MosterGroupIdx temp = new MosterGroupIdx();
                temp.Monster_Group_Idx = model.Monster_Group_Idx_9;
                if (GameUtils.IsValidResName(model.Monster_Group_Expose_9))
                {
                    temp._data = Parse(model.Monster_Group_Expose_9);
                    tempList.Add(temp);
                }
            }

            if (model.Monster_Group_Idx_10 > 0)
            {
                MosterGroupIdx temp = new MosterGroupIdx();
                temp.Monster_Group_Idx = model.Monster_Group_Idx_10;
                if (GameUtils.IsValidResName(model.Monster_Group_Expose_10))
                {
                    temp._data = Parse(model.Monster_Group_Expose_10);
                    tempList.Add(temp);
                }
            }

            if (model.Monster_Group_Idx_11 > 0)
            {
                MosterGroupIdx temp = new MosterGroupIdx();
                temp.Monster_Group_Idx = model.Monster_Group_Idx_11;
                if (GameUtils.IsValidResName(model.Monster_Group_Expose_11))
                {
                    temp._data = Parse(model.Monster_Group_Expose_11);
                    tempList.Add(temp);
                }
            }

            if (model.Monster_Group_Idx_12 > 0)
            {
                MosterGroupIdx temp = new MosterGroupIdx();
                temp.Monster_Group_Idx = model.Monster_Group_Idx_12;
                if (GameUtils.IsValidResName(model.Monster_Group_Expose_12))
                {
                    temp._data = Parse(model.Monster_Group_Expose_12);
                    tempList.Add(temp);
                }
            }


            return tempList;
        }

        /// <summary>
        /// Decodes one expose string of the form attack_locate_condition into a new WaveData. Only
        /// the first three underscore-separated parts are read, and any further parts are ignored.
        /// BLUtils.ParseEnum reads the attack type and location by enum name, while the condition
        /// is picked by a name search instead of being parsed as an enum.
        /// </summary>
        private static WaveData Parse(string str)
        {
            // Split returns the whole string as one part when it has no underscore, and then
            // reading dataArr[1] throws IndexOutOfRangeException.
            string[] dataArr = str.Split('_');

            WaveData data = new WaveData();

            data._attackType = BLUtils.ParseEnum<WaveAttackType>(dataArr[0]);
            data._locate = BLUtils.ParseEnum<WaveLocate>(dataArr[1]);
            // The third part may hold a condition name together with extra characters, which is
            // why it is searched instead of converted directly.
            string condition = dataArr[2];

            // Tries each WaveCondition value from Trigger up to 3 in numeric order. The first
            // whose name occurs anywhere in the third part wins, so if two names both occur, the
            // lower value is chosen.
            for (int i = (int)WaveCondition.Trigger; i < 4; ++i)
            {
                WaveCondition weCondition = (WaveCondition)i;

                // Contains is case-sensitive, so a name written with different letter case does
                // not match.
                if (condition.Contains(weCondition.ToString()) == false)
                {
                    continue;
                }
                else
                {
                    data._condition = weCondition;
                    // Only Time and Monleft take a number. BLUtils.ConvertToInt receives the whole
                    // condition text, name included, not a cut-out substring. Other conditions
                    // leave _conditionParam at its default.
                    if (weCondition == WaveCondition.Time || weCondition == WaveCondition.Monleft)
                    {
                        data._conditionParam = BLUtils.ConvertToInt(condition);
                    }
                    
                    // Stopping at the first match keeps a later value whose name also occurs from
                    // overwriting the chosen condition.
                    break;
                }
            }

            // If no name matched, _condition and _conditionParam keep the defaults of a fresh
            // WaveData.
            return data;
        }
    }
}
