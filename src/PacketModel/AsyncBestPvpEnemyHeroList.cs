/*
 * Carries a long hero_no and four ints; all are value types, so ShallowCopy produces a fully
 * detached copy.
 */
using ZeroFormatter;

namespace PacketModel{
	[System.Serializable]
	public class AsyncBestPvpEnemyHeroList {
		public long hero_no;
		public int hero_seq;
		public int hero_star;
		public int hero_level;
		public int hero_grade;
		
		public object ShallowCopy() {
			object oSource = MemberwiseClone();
			return oSource;
		}
	}
}
