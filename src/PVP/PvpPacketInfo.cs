/*
 * Field-only carrier classes for PVP events such as ranks, kills, experience and level changes,
 * well HP, occupation, loading, chat and map settings. Only KillScore has a method, and two
 * classes extend others to add fields. The list fields of RankInfo and OrderList start as empty
 * lists, never null.
 */
using System.Collections.Generic;
using Share.Standard.NGame.NLogic.NBattleInfo;
using Share.Standard.NGame.NLogic.NGroup;
using UnityEngine;

namespace PVP
{
    #region RankInfo

    public class RankInfo
    {        
        public uint beforeRank;
        public uint curRank;
        public uint topRank;
        /// <summary>
        /// Both lists are created with the object, so callers can add to them without a null check.
        /// </summary>
        public List<int> changedRankItems = new List<int>();
		public List<int> topRankItems = new List<int>();
    }

    #endregion

    #region KillScore

    public class KillScore
    {
        /// <summary>
        /// Init overwrites all four fields at once, so one KillScore instance can be refilled in
        /// place instead of building a new one.
        /// </summary>
        public void Init(ushort owner, ushort target, int count, int respawnTime)
        {
            this.owner = owner;
            this.target = target;
            this.count = count;
            this.respawnTime = respawnTime;
        }

        public ushort owner;
        public ushort target;
        public int count;
        public int respawnTime;
    }

    public class EmotionData
    {
        public ushort uID;
        public int emotion;
    }

    public class CommandData
    {
        public ushort uID;
        public int x;
        public int y;
    }

    public class ChangeExpData
    {
        public NetworkObject netObject;
        public int exp;
        public int maxExp;
    }

    public class ChangeLevelData
    {
        public NetworkObject netObject;
        public int level;
        public int exp;
        public int maxExp;
        public int point;
        public int atkLevel;
        public int defLevel;
    }

    public class WellHP
    {
        public uint id;
        public int before;
        public int current;
        public int max;
    }

    public class ConditionData
    {
        public Unit unit;
        public int addHP;
        public int addMP;
    }

    public class ThereSkillLevelUpData
    {
        public NetworkObject netObject;
        public int slot;
        public int level;
        public int atkLevel;
        public int defLevel;
    }

    /// <summary>
    /// A MineSkillLevelUpData can be passed wherever a ThereSkillLevelUpData is expected; it only
    /// adds the remaining point and error fields.
    /// </summary>
    public class MineSkillLevelUpData : ThereSkillLevelUpData
    {
        public int reaminPoint;
        public int Error;
    }

    public class KillEvent
    {
        public ushort killerID;
        public ushort victimID;
        public ushort count;
        public E_KillEvent.Enum eventType;
    }

    public class OccupyData
    {
        public uint id;
        public E_Team.Enum team;
    }

    /// <summary>
    /// Extends OccupyData with a current value and its max, so code that takes an OccupyData also
    /// accepts these progress updates.
    /// </summary>
    public class OccupyingData : OccupyData
    {
        public uint value;
        public uint max;
    }

    public class LoadingPercent
    {
        public ushort uID;
        public int value;
    }

    public class LeaveUserInfo
    {
        public ushort uID;
        public string nickName;
    }

    public class OrderList
    {
        /// <summary>
        /// Starts with two empty lists of UIDs, one for each side.
        /// </summary>
        public List<ushort> myUIDs = new List<ushort>();
        public List<ushort> enemyUIDs = new List<ushort>();
    }

    public class PVPChatData
    {
        public uint id;
        public string nickName;
        public string msg;
        public byte team;
    }

    public class MapSettingInfo
    {
        public ushort matchType;
        public uint mapIndex;
    }
	#endregion
}
