// Stand-in for Unity's QualitySettings (Unity is not on this machine).
namespace UnityEngine
{
	public static class QualitySettings
	{
		public static int vSyncCount { get; set; }
	}
}
