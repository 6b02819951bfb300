using System;
using System.Collections.Generic;

namespace Swift.Infra.Network.Packet
{
	/// <summary>
	/// Packet code to struct type, so a channel can turn received bytes into the registered struct.
	/// </summary>
	public static class TypeTree
	{
		static Dictionary<uint, Type> _types = new Dictionary<uint, Type>();

		public static void Add(uint code, Type type)
		{
			lock (_types)
				_types[code] = type;
		}

		public static Type Find(uint code)
		{
			Type type;
			lock (_types)
				return _types.TryGetValue(code, out type) ? type : null;
		}

		public static void Clear()
		{
			lock (_types)
				_types.Clear();
		}
	}
}
