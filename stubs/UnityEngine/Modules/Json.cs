// Stand-in for Unity's JsonUtility (Unity is not on this machine): System.Text.Json over fields, as Unity serializes fields, not properties.
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;

namespace UnityEngine
{
	public static class JsonUtility
	{
		static JsonSerializerOptions Options(bool indented)
		{
			var resolver = new DefaultJsonTypeInfoResolver();
			resolver.Modifiers.Add(ti =>
			{
				if (ti.Kind != JsonTypeInfoKind.Object) return;
				for (int i = ti.Properties.Count - 1; i >= 0; i--)
					if (ti.Properties[i].AttributeProvider is PropertyInfo) ti.Properties.RemoveAt(i);
			});
			// IncludeFields takes public fields only, so private [SerializeField] fields, which
			// Unity writes, are left out.
			return new JsonSerializerOptions { IncludeFields = true, WriteIndented = indented, TypeInfoResolver = resolver, NumberHandling = JsonNumberHandling.AllowReadingFromString };
		}
		static readonly JsonSerializerOptions _compact = Options(false), _pretty = Options(true);

		public static string ToJson(object obj) => ToJson(obj, false);
		public static string ToJson(object obj, bool prettyPrint) => obj == null ? "" : JsonSerializer.Serialize(obj, obj.GetType(), prettyPrint ? _pretty : _compact);
		public static T FromJson<T>(string json) => string.IsNullOrEmpty(json) ? default(T) : JsonSerializer.Deserialize<T>(json, _compact);
	}
}
