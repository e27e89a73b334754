// Stand-in for the Android host: the Java.* types that the app calls.
namespace Java.Lang
{
	/// <summary>The base of every object handed to the host; a .NET value handed over is wrapped.</summary>
	public class Object
	{
		internal object Instance;

		internal static Object Wrap(object value)
		{
			return value as Object ?? (value == null ? null : new Object { Instance = value });
		}

		public static implicit operator Object(int value) { return Wrap(value); }

		public static explicit operator int(Object value) { return (int)value.Instance; }

		public override string ToString()
		{
			return Instance != null ? Instance.ToString() : base.ToString();
		}
	}
}

namespace Java.Util
{
	public class Locale : Java.Lang.Object
	{
		public Locale(string language) { }

		public Locale(string language, string country) { }

		public static Locale Default { get; set; }
	}
}

namespace Java.IO
{
	public class File : Java.Lang.Object
	{
		public File(string path) { AbsolutePath = System.IO.Path.GetFullPath(path); }

		public string AbsolutePath { get; }
	}
}

namespace Java.Interop { internal static class NamespaceAnchor { } }
