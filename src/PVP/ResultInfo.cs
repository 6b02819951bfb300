/*
 * Holds PVP result data: ResultData gathers one ScoreData per player, along with the winning team
 * and the mode. ScoreData extends the raw Score counters with a player's identity, statistics,
 * tier and match rate. Its constructor copies the identity fields from a PlayerInfo, and setters
 * fill in the rest later.
 */
using System.Collections.Generic;
using UnityEngine;
using Share.Standard.NGame.NLogic.NGroup;

namespace PVP
{
	public class ResultData
	{
		/// <summary>
		/// scoreData starts empty, while _heroStampList stays null until it is assigned.
		/// </summary>
		public List<ScoreData> scoreData = new List<ScoreData> ();

		public E_Team.Enum eWinTeam;

		public eBattleModeType pvpMode;

		public uint myUID;

		public List<int> _heroStampList;

		/// <summary>
        /// 1일 1회 무료입장권 소비 횟수
		/// 1회 공짜, 2회 유료 -> 플레이 버튼 활성화로 재입장 불가능
        /// </summary>
		public int freeHeroUseCount;
	}

	public class Score
	{
		public ushort killCount;
		public ushort deathCount;
		public uint continuousKill;
		public uint continuousKillBlock;
		public uint revenge;
		public uint beforePoint;
		public uint afterPoint;
		public uint exp;
		public int _coinPoint;
		public uint _rankPoint;
	}

	public class ScoreData : Score
	{
		public ushort id;
		public float matchPoint;
		public string disPlayMatchPoint;
		public string name;
		public E_Team.Enum team;
		public DataTypes.UnitStatusBase statusInfo;
		public bool isMine;

		public int _ranking = 0;
        public int _level;
		public int _serverIndex;
        public long _authIndex;
		public bool _isAiPlayer;
		public bool _IsLeaveUser { set; get; }

		public bool _IsMVP { set; get; }
        public uint _hit;
        public uint _demage;
        public uint _heal;
        public uint _warPoint;
        public string _guildName;

        /// <summary>
        /// Copies the name, team, AI flag, guild name and status from info, so info must not be
        /// null; fields such as _level, _authIndex, _ranking and the points keep their defaults
        /// until they are set.
        /// </summary>
        public ScoreData(PlayerInfo info, ushort userIndex, ushort kill, ushort death, int coinPoint, uint rankPoint) 
		{
            id = userIndex;
            killCount = kill;
            deathCount = death;
            name = info.name;
            team = info.team;
            _isAiPlayer = info.isAiPlayer;

            _rankPoint = rankPoint;
            _coinPoint = coinPoint;
			_guildName = info.guildName;

			SetStatus(info.unitStatus);
		}

        public void SetStaticsData(uint hit, uint demage, uint heal, uint warPoint)
        {
            _hit = hit;
            _demage = demage;
            _heal = heal;
            _warPoint = warPoint;
        }

		public int _afterTier;
		public int _beforeTier;
		/// <summary>
		/// Takes the old tier first and the new tier second, the reverse of the field order above.
		/// </summary>
		public void SetTierInfo(int before, int after)
		{
            _afterTier = after;
            _beforeTier = before;
		}

		private void SetStatus(DataTypes.UnitStatusBase status)
		{
			statusInfo = status;
		}

        public void SetPoints(uint beforePoint, uint afterPoint)
        {
            this.beforePoint = beforePoint;
            this.afterPoint = afterPoint;
        }

        public void AddDeathMatchKillInfos(uint continuousKill, uint continuousKillBlock, uint revenge)
        {
            this.continuousKill = continuousKill;
            this.continuousKillBlock = continuousKillBlock;
            this.revenge = revenge;
        }

        /// <summary>
        /// Divides by 100, so 4567 gives 45.67 and is shown as "45.7"; 10000 gives 100, which is
        /// replaced by 99.9. Values below zero pass through unchanged, and the format uses the
        /// current culture's decimal separator.
        /// </summary>
        public void SetMatchPoint(int point)
        {
            const float percentValue = 99.9f;
            float matchRatePercent = point / 100f;
            //퍼센트는 100.0%까지만 나타낼 수 있다.
            if (matchRatePercent >= 100f)
                matchRatePercent = percentValue;

            this.matchPoint = matchRatePercent;
			this.disPlayMatchPoint = string.Format ("{0:0.0}", matchRatePercent);
        }
	}

	public class GameInfo
	{
		public ushort uID;
		public uint remainTime;
		/// <summary>
		/// score is created with the object, so its counters read as zero instead of throwing.
		/// </summary>
		public Score score = new Score();
	}
}
