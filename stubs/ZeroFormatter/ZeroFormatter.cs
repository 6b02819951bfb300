// Stand-in for the ZeroFormatter library (not on NuGet): attributes, DirtyTracker and the serializer entry point.
using System;
using ZeroFormatter.Formatters;

namespace ZeroFormatter
{
	[AttributeUsage(AttributeTargets.Class)]
	public class ZeroFormattableAttribute : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Property)]
	public class IndexAttribute : Attribute
	{
		public IndexAttribute(int index)
		{
		}
	}

	// Marks an object read from bytes as changed, and every object that holds it.
	public class DirtyTracker
	{
		readonly DirtyTracker _parent;

		public bool IsDirty { get; private set; }

		public DirtyTracker()
		{
		}

		DirtyTracker(DirtyTracker parent)
		{
			_parent = parent;
		}

		public DirtyTracker CreateChild()
		{
			return new DirtyTracker(this);
		}

		public void Dirty()
		{
			for (var t = this; t != null; t = t._parent)
				t.IsDirty = true;
		}
	}

	public static class ZeroFormatterSerializer
	{
		public static byte[] Serialize<T>(T obj)
		{
			byte[] bytes = null;
			int size = Formatter<DefaultResolver, T>.Default.Serialize(ref bytes, 0, obj);
			Array.Resize(ref bytes, size);
			return bytes;
		}

		public static T Deserialize<T>(byte[] bytes)
		{
			int size;
			return Formatter<DefaultResolver, T>.Default.Deserialize(ref bytes, 0, new DirtyTracker(), out size);
		}
	}
}

// Namespaces the game's generated code imports; the library keeps nothing there that the game uses.
namespace ZeroFormatter.Comparers { class NamespaceMarker { } }
namespace ZeroFormatter.Emit { class NamespaceMarker { } }
namespace ZeroFormatter.Interfaces { class NamespaceMarker { } }
namespace ZeroFormatter.Shims { class NamespaceMarker { } }
