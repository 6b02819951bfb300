/*
 * Global channel id and version; GetHost reads both, starting empty.
 */
using UnityEngine;

namespace WellaTra
{
	/// <summary>
	/// 当前游戏信息
	/// </summary>
	class ClientGameInfo
	{
		public static string channelId = string.Empty;
		public static string version = string.Empty;
	}
}
