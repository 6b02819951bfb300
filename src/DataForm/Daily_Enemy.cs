/*
 * Links a daily stage index to the list of monster group indices it uses; the list is null until
 * assigned.
 */
using System.Collections.Generic;

namespace DataForm
{
	public class Daily_Enemy
	{
		public List<MosterGroupIdx> MosterGroupIdxList;

		public int Daily_Idx { get; set; }
	}
}
