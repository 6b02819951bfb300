/*
 * Numeric code bases, grouped by area into classes, with one static readonly uint per subarea.
 * Within a class, neighboring values mostly rise in steps of 256, with wider gaps in a few places.
 */
namespace Share.Standard.NPacketCode
{
	public class NBalttle
	{
		/// <summary>
		/// These are static readonly rather than const, so they cannot serve as switch case labels
		/// or attribute arguments.
		/// </summary>
		public static readonly uint NArea = 3277056;
		public static readonly uint NChannel = 3277312;
		public static readonly uint NLobby = 3277568;
		public static readonly uint NRoom = 3277824;
		public static readonly uint NTeam = 3278080;

		public static readonly uint NIdentity = 3278336;
		public static readonly uint NDebug = 3278592;

		public static readonly uint NWar = 3278848;
		public static readonly uint NMap = 3279104;
		public static readonly uint NState = 3279360;
		public static readonly uint NRanking = 3279616;
		public static readonly uint NUser = 3279872;

		/// <summary>
		/// NDungeon sits 1024 above NUser rather than 256, so three steps are skipped.
		/// </summary>
		public static readonly uint NDungeon = 3280896;

		public static readonly uint NChat = 3281152;
		public static readonly uint NTutorial = 3281408;
		/// <summary>
		/// NRelay sits 7680 above NTutorial, a wider jump than the 256 steps before it.
		/// </summary>
		public static readonly uint NRelay = 3289088;

		public static readonly uint NAction = 3293184;
		public static readonly uint NAI = 3293440;
		public static readonly uint NSkill = 3293696;
	}

	public class NShop
	{
		public static readonly uint NItem = 3342592;
		public static readonly uint NCard = 3342848;
		public static readonly uint NCardUpgrade = 3343104;
		public static readonly uint NSell = 3343360;
		public static readonly uint NMiniShop = 3343616;
		public static readonly uint NPicto = 3343872;
		public static readonly uint NReview = 3344128;
		public static readonly uint NResource = 3344384;


		/// <summary>
		/// NDebug lies 2048 above NResource rather than one 256 step.
		/// </summary>
		public static readonly uint NDebug = 3346432;
	}

	public class NFriend
	{
		public static readonly uint NData = 3408128;
		public static readonly uint NFactory = 3408384;
	}

	public class NMail
	{
		public static readonly uint NData = 3473664;
		public static readonly uint NFactory = 3473920;
	}

	public class NAchieve
	{
		public static readonly uint NData = 3539200;
		public static readonly uint NFactory = 3539456;
	}

	public class NGame_Clan
	{
		/// <summary>
		/// NGame_Clan values start far above the other classes and also step by 256.
		/// </summary>
		public static readonly uint NInit = 9699584;
		public static readonly uint NFactory = 9699840;
		public static readonly uint NData = 9700096;
		public static readonly uint NClanner = 9700352;
		public static readonly uint NUpdate = 9700608;
		public static readonly uint NRelay = 9700864;
		public static readonly uint NInvite = 9701120;
		public static readonly uint NBattle = 9701376;
	}

}
