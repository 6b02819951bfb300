/*
 * Named size counts kept as enum members and read by casting to int. Several members share a
 * value, such as PartnerCount and DungoenCount at 256.
 */
namespace Share.Standard
{
	public class E_Size
	{
		public enum Enum
		{
			PartyCount = 64,
			PartnerCount = 256,
			PlayerCount = 512,
			DungoenCount = 256,
			MonsterCount = 2048,
			NpcCount = 512,
			BattleNpc = 512,
			AreaPlayerCount = 5012,
			ChannelPlayerCount = 1024,

			RoomPlayerCount = 2,
			TeamPlayerCount = 1,
			PvePlayerCount = 1,
            BattleCountSize = 16,

            MaxEnterMonsterCount = 10,
            MaxRewardCount = 10,
			RetryJewelCount = 1,
			ReChoiceAwardJewel = 1,
		}
	}
}
