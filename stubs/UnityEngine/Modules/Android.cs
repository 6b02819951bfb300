// Stand-in for Unity's Android bridge (Unity is not on this machine): there is no Android device or JVM here, so calls do nothing
// and typed calls answer default(T) (null for strings and objects).
using System;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		public AndroidJavaObject(string className, params object[] args) { }
		public void Call(string methodName, params object[] args) { }
		public T Call<T>(string methodName, params object[] args) => default(T);
		public void CallStatic(string methodName, params object[] args) { }
		public T CallStatic<T>(string methodName, params object[] args) => default(T);
		public T Get<T>(string fieldName) => default(T);
		public T GetStatic<T>(string fieldName) => default(T);
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}

	public static class AndroidJNI
	{
		public static IntPtr FindClass(string name) => IntPtr.Zero;
		public static IntPtr GetStaticFieldID(IntPtr clazz, string name, string sig) => IntPtr.Zero;
		public static int GetStaticIntField(IntPtr clazz, IntPtr fieldID) => 0;
	}
}
