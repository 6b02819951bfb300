/*
 * Plain data holders for PVP matching and lobby state: a master ID, a matching error with a flag,
 * crest lists, a tick pair for time sync, the experience hero list and a hero selection. None has
 * methods or constructors, so every field starts at its default and every array starts as null.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Share.Standard.NGame.NLogic.NBattleInfo;
using Share.Standard.NGame.NLogic.NGroup;


namespace PVP
{
	public class MasterInfo
	{
		public ushort masterID;
	}

	public class MatchingError
	{
		public int nError;
		public bool bMyServer;
	}


    public class CrestInfo
    {
        public ushort wUID;
        public byte byCrestCount;
        public int[] arrCrestIndex;
    }

    public class TimeSync
    {
        public uint dwRemainTick;
        public uint dwServerTick;
    }

	public class ExperienceHeroList
	{
		public uint byCount;
		public uint byFreeHeroUsingCount;
		public uint byFreeHeroUsingMaxCount;
		public uint[]						arrOrder;

		public uint[]						arrIndex;			//나를 제외한 팀의 다른 유저들의 영웅 seq 번호
		public ushort[]						arrStar;
		public ulong[]						arrHeroNo;
		public byte[]						arrHeroStamp;
	}

    public class SN_HeroSelecting
	{
        public ushort wUID;
		public ulong					HeroSeq;
        public ushort					wStarGradeIndex;
    }

}
