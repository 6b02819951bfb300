/*
 * Describes one monster active skill per row as a wide, flat serialized record, with a list
 * wrapper that carries the full table as one object. A row names the monster, its attack type and
 * skill slot, and how targets are chosen: type, condition, count, range type and range. It also
 * holds the cooldown and any spawn the skill triggers. Up to three effect entries and three buff
 * entries follow, then interaction values for rate, force, angle and time. Strings and indices for
 * effects, animations and sounds close the row, along with two next-skill indices.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using ZeroFormatter;

namespace Model
{
	/// <summary>
	/// Repeated groups are flattened into numbered columns. Effect n uses indexes 11+4n to 14+4n
	/// (type, value, level-up base, value type), so effect 2 lands on 19–22. Buff n uses 32+2n and
	/// 33+2n, so buff 3 is 38–39. Five columns are bytes, capped at 0–255; changing one to int
	/// would change the binary layout and stop old data from reading. Attack_Event_Resource at 52
	/// is the last slot.
	/// </summary>
	[ZeroFormattable]
	public class Monster_A_Skill_Base
	{
		// Monster_A_Skill_Idx(int), Key
		[Index(0)]
		public virtual int Monster_A_Skill_Idx { get; set; }

		// Monster_A_Skill_Next_Idx(int)
		[Index(1)]
		public virtual int Monster_A_Skill_Next_Idx { get; set; }

		// Monster_Idx(int)
		[Index(2)]
		public virtual int Monster_Idx { get; set; }

		// Atk_Type_Idx(int)
		[Index(3)]
		public virtual int Atk_Type_Idx { get; set; }

		// Skill_Slot_Num(int)
		[Index(4)]
		public virtual int Skill_Slot_Num { get; set; }

		// Target_Type_Idx(int)
		[Index(5)]
		public virtual int Target_Type_Idx { get; set; }

		// Target_Condition_Type_IDX(int)
		[Index(6)]
		public virtual int Target_Condition_Type_IDX { get; set; }

		// Target_Monster_Cnt(byte), Range: 0 ~ 255
		[Index(7)]
		public virtual byte Target_Monster_Cnt { get; set; }

		// Target_Range_Type_Idx(int)
		[Index(8)]
		public virtual int Target_Range_Type_Idx { get; set; }

		// Target_Range(float)
		[Index(9)]
		public virtual float Target_Range { get; set; }

		// Active_CoolTime(int)
		[Index(10)]
		public virtual int Active_CoolTime { get; set; }

		// Spawn_Type_Idx(int)
		[Index(11)]
		public virtual int Spawn_Type_Idx { get; set; }

		// Spawn_Idx1(int)
		[Index(12)]
		public virtual int Spawn_Idx1 { get; set; }

		// Spawn_Idx2(int)
		[Index(13)]
		public virtual int Spawn_Idx2 { get; set; }

		// Spawn_Val(int)
		[Index(14)]
		public virtual int Spawn_Val { get; set; }

		// A_Skill_Type_Idx_1(int)
		[Index(15)]
		public virtual int A_Skill_Type_Idx_1 { get; set; }

		// A_Skill_Val_1(int)
		[Index(16)]
		public virtual int A_Skill_Val_1 { get; set; }

		// A_Skill_LevelUp_Base_1(int)
		[Index(17)]
		public virtual int A_Skill_LevelUp_Base_1 { get; set; }

		// A_Skill_Val_Type_Idx_1(int)
		[Index(18)]
		public virtual int A_Skill_Val_Type_Idx_1 { get; set; }

		// A_Skill_Type_Idx_2(int)
		[Index(19)]
		public virtual int A_Skill_Type_Idx_2 { get; set; }

		// A_Skill_Val_2(int)
		[Index(20)]
		public virtual int A_Skill_Val_2 { get; set; }

		// A_Skill_LevelUp_Base_2(int)
		[Index(21)]
		public virtual int A_Skill_LevelUp_Base_2 { get; set; }

		// A_Skill_Val_Type_Idx_2(int)
		[Index(22)]
		public virtual int A_Skill_Val_Type_Idx_2 { get; set; }

		// A_Skill_Type_Idx_3(int)
		[Index(23)]
		public virtual int A_Skill_Type_Idx_3 { get; set; }

		// A_Skill_Val_3(int)
		[Index(24)]
		public virtual int A_Skill_Val_3 { get; set; }

		// A_Skill_LevelUp_Base_3(int)
		[Index(25)]
		public virtual int A_Skill_LevelUp_Base_3 { get; set; }

		// A_Skill_Val_Type_Idx_3(int)
		[Index(26)]
		public virtual int A_Skill_Val_Type_Idx_3 { get; set; }

		// Interaction_Type_Idx(int)
		[Index(27)]
		public virtual int Interaction_Type_Idx { get; set; }

		// Interaction_Rate(int)
		[Index(28)]
		public virtual int Interaction_Rate { get; set; }

		// Interaction_Force(int)
		[Index(29)]
		public virtual int Interaction_Force { get; set; }

		// Interaction_Angle(int)
		[Index(30)]
		public virtual int Interaction_Angle { get; set; }

		// Interaction_Time(float)
		[Index(31)]
		public virtual float Interaction_Time { get; set; }

		// Sub_Buff_Level_Base(int)
		[Index(32)]
		public virtual int Sub_Buff_Level_Base { get; set; }

		// Sub_Buff_Idx(int)
		[Index(33)]
		public virtual int Sub_Buff_Idx { get; set; }

		// A_Skill_Buff_Level_Base_1(byte), Range: 0 ~ 255
		[Index(34)]
		public virtual byte A_Skill_Buff_Level_Base_1 { get; set; }

		// A_Skill_Buff_Type_Idx_1(int)
		[Index(35)]
		public virtual int A_Skill_Buff_Type_Idx_1 { get; set; }

		// A_Skill_Buff_Level_Base_2(byte), Range: 0 ~ 255
		[Index(36)]
		public virtual byte A_Skill_Buff_Level_Base_2 { get; set; }

		// A_Skill_Buff_Type_Idx_2(int)
		[Index(37)]
		public virtual int A_Skill_Buff_Type_Idx_2 { get; set; }

		// A_Skill_Buff_Level_Base_3(byte), Range: 0 ~ 255
		[Index(38)]
		public virtual byte A_Skill_Buff_Level_Base_3 { get; set; }

		// A_Skill_Buff_Type_Idx_3(int)
		[Index(39)]
		public virtual int A_Skill_Buff_Type_Idx_3 { get; set; }

		// Shot_Eff(string)
		[Index(40)]
		public virtual string Shot_Eff { get; set; }

		// Attack_Eff_Resource(string)
		[Index(41)]
		public virtual string Attack_Eff_Resource { get; set; }

		// Sound_Idx(int)
		[Index(42)]
		public virtual int Sound_Idx { get; set; }

		// Monster_Skill_Atk_Level(int)
		[Index(43)]
		public virtual int Monster_Skill_Atk_Level { get; set; }

		// Monster_Skill_Def_Level(int)
		[Index(44)]
		public virtual int Monster_Skill_Def_Level { get; set; }

		// Monster_Skill_Animation(string)
		[Index(45)]
		public virtual string Monster_Skill_Animation { get; set; }

		// Invincible_In_Use(int)
		[Index(46)]
		public virtual int Invincible_In_Use { get; set; }

		// Collision_State(byte), Range: 0 ~ 255
		[Index(47)]
		public virtual byte Collision_State { get; set; }

		// Monster_Skill_Sound_Idx(int)
		[Index(48)]
		public virtual int Monster_Skill_Sound_Idx { get; set; }

		// Mass_Rate(float)
		[Index(49)]
		public virtual float Mass_Rate { get; set; }

		// Hit_Ani(string)
		[Index(50)]
		public virtual string Hit_Ani { get; set; }

		// Monster_ASkill_Next_Type_Idx(int)
		[Index(51)]
		public virtual int Monster_ASkill_Next_Type_Idx { get; set; }

		// Attack_Event_Resource(string)
		[Index(52)]
		public virtual string Attack_Event_Resource { get; set; }
	}

	/// <summary>
	/// All monster active-skill rows travel in one list at index 0. New columns on the row class
	/// should be appended after index 52.
	/// </summary>
	[ZeroFormattable]
	public class Monster_A_Skill_BaseList
	{
		// DataList
		[Index(0)]
		public virtual List<Monster_A_Skill_Base> DataList { get; set; }
	}
}
