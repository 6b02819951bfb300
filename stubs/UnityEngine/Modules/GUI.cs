// Stand-in for Unity's immediate-mode GUI and Gizmos (Unity is not on this machine): nothing is drawn, no button is pressed.
namespace UnityEngine
{
	public static class GUI
	{
		public static Color color = Color.white;
		public static bool Button(Rect position, string text) => false;
	}

	public sealed class GUILayoutOption { }

	public static class GUILayout
	{
		public static GUILayoutOption ExpandWidth(bool expand) => new GUILayoutOption();
		public static GUILayoutOption ExpandHeight(bool expand) => new GUILayoutOption();
		public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options) => scrollPosition;
		public static void EndScrollView() { }
		public static void Label(string text, params GUILayoutOption[] options) { }
	}

	public static class GUIUtility
	{
		// The clipboard of this process.
		public static string systemCopyBuffer = "";
	}

	public static class Gizmos
	{
		public static Color color = Color.white;
		public static void DrawLine(Vector3 from, Vector3 to) { }
		public static void DrawWireSphere(Vector3 center, float radius) { }
	}
}
