// Stand-in for Unity's Input, Screen, SystemInfo and device types (Unity is not on this machine): no device input, all at rest.
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace UnityEngine
{
	public enum KeyCode { None = 0, Escape = 27 }
	public enum DeviceOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, FaceUp, FaceDown }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public float pressure;
	}

	public static class Input
	{
		public static int touchCount => 0;
		public static Touch[] touches => new Touch[0];
		public static Touch GetTouch(int index) => throw new ArgumentException("Index out of bounds.");
		public static Vector3 mousePosition => Vector3.zero;
		public static DeviceOrientation deviceOrientation => DeviceOrientation.Unknown;
		public static float GetAxis(string axisName) => 0f;
		public static bool GetButton(string buttonName) => false;
		public static bool GetButtonDown(string buttonName) => false;
		public static bool GetButtonUp(string buttonName) => false;
		public static bool GetKeyUp(KeyCode key) => false;
		public static bool GetMouseButton(int button) => false;
		public static bool GetMouseButtonDown(int button) => false;
		public static bool GetMouseButtonUp(int button) => false;
		public static string[] GetJoystickNames() => new string[0];
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class Screen
	{
		/// <summary>
		/// The size stays 1280 by 720 until SetResolution, which changes it at once, where Unity
		/// reports the real window and applies a new resolution after the frame.
		/// </summary>
		public static int width { get; private set; } = 1280;
		public static int height { get; private set; } = 720;
		public static int sleepTimeout = SleepTimeout.SystemSetting;
		public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; }
	}

	// Answers with this machine's own values.
	public static class SystemInfo
	{
		public static int systemMemorySize => (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024));
		public static string deviceName => Environment.MachineName;
		public static string deviceModel
		{
			get { try { return File.ReadAllText("/sys/class/dmi/id/product_name").Trim(); } catch (Exception) { return RuntimeInformation.OSArchitecture.ToString(); } }
		}
		public static string operatingSystem => RuntimeInformation.OSDescription;
		public static string deviceUniqueIdentifier
		{
			get
			{
				string id = Environment.MachineName;
				try { id = File.ReadAllText("/etc/machine-id").Trim(); } catch (Exception) { }
				return Convert.ToHexString(System.Security.Cryptography.SHA1.HashData(System.Text.Encoding.UTF8.GetBytes(id))).ToLowerInvariant();
			}
		}
	}

	// ICMP is not sent: no run calls an address the code names, so a ping never completes.
	public sealed class Ping
	{
		public Ping(string address) { }
		public bool isDone => false;
	}
}
