// Stand-in for the Android host: the app's resources, read from the XML that the app's build
// copies beside its assembly, and the framework's own ids.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Runtime;
using Android.Util;

namespace Android
{
	/// <summary>Framework resources (android.R); their layouts are built in.</summary>
	public sealed class Resource
	{
		public sealed class Id
		{
			public const int Home = 16908332;
			public const int Text1 = 16908308;
			public const int Text2 = 16908309;
		}

		public sealed class Layout
		{
			public const int SimpleListItem1 = 17367043;
			public const int SimpleListItem2 = 17367044;
		}

		public sealed class Drawable
		{
			public const int IcDialogAlert = 17301543;
		}
	}
}

namespace Android.Content.Res
{
	public class Resources : Java.Lang.Object
	{
		internal static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";
		internal static Resources App;

		readonly Type designer;
		readonly string folder;
		readonly XElement values;
		internal readonly XElement Manifest;

		internal Resources(Assembly app)
		{
			designer = app.GetType(app.GetCustomAttribute<ResourceDesignerAttribute>().FullName);
			string root = Path.GetDirectoryName(app.Location);
			folder = Path.Combine(root, "Resources");
			// Only the default values folder is read, while Android also picks qualified folders
			// such as values-fr by the device locale.
			values = XElement.Load(Path.Combine(folder, "values", "strings.xml"));
			Manifest = XElement.Load(Path.Combine(root, "Properties", "AndroidManifest.xml"));
		}

		public DisplayMetrics DisplayMetrics { get { return new DisplayMetrics(); } }

		/// <summary>
		/// Does nothing, so a changed locale never changes which strings are read. Android applies
		/// the new configuration to later lookups.
		/// </summary>
		public void UpdateConfiguration(Configuration config, DisplayMetrics metrics) { }

		public string GetString(int id)
		{
			// A name missing from strings.xml throws InvalidOperationException from First here,
			// not the NotFoundException that Android throws.
			return Value(values.Elements("string").First(e => (string)e.Attribute("name") == NameOf(id)).Value);
		}

		public string[] GetStringArray(int id)
		{
			return values.Elements("string-array").First(e => (string)e.Attribute("name") == NameOf(id))
				.Elements("item").Select(e => Value(e.Value)).ToArray();
		}

		/// <summary>A literal, or the text of an @string/ reference.</summary>
		internal string Value(string text)
		{
			return text != null && text.StartsWith("@string/") ? GetString(IdOf("String", text.Substring(8))) : text;
		}

		internal XElement Xml(int id)
		{
			Tuple<string, string> found = Find(id);
			return XElement.Load(Path.Combine(folder, found.Item1.ToLowerInvariant(), found.Item2 + ".xml"));
		}

		/// <summary>The id's name: the app's field name, or a framework name in lower case ("home", "text1").</summary>
		internal string NameOf(int id) { return Find(id).Item2; }

		Tuple<string, string> Find(int id)
		{
			foreach (Type owner in new[] { designer, typeof(Android.Resource) })
				foreach (Type kind in owner.GetNestedTypes())
					foreach (FieldInfo field in kind.GetFields(BindingFlags.Public | BindingFlags.Static))
						if ((int)field.GetValue(null) == id)
							return Tuple.Create(kind.Name, owner == designer ? field.Name : field.Name.ToLowerInvariant());
			throw new NotFoundException("Resource ID #0x" + id.ToString("x"));
		}

		internal int IdOf(string kind, string name)
		{
			foreach (Type owner in new[] { designer, typeof(Android.Resource) })
			{
				Type nested = owner.GetNestedType(kind);
				FieldInfo field = nested?.GetFields().FirstOrDefault(f => f.Name == name || (owner != designer && f.Name.ToLowerInvariant() == name));
				if (field != null) return (int)field.GetValue(null);
			}
			throw new NotFoundException(kind + " " + name);
		}

		/// <summary>An "@+id/name" or "@id/name" attribute's id; 0 when there is none.</summary>
		internal int IdAttribute(XElement element)
		{
			string id = (string)element.Attribute(AndroidNs + "id");
			return id == null ? 0 : IdOf("Id", id.Substring(id.IndexOf('/') + 1));
		}

		internal class NotFoundException : Exception
		{
			internal NotFoundException(string message) : base(message) { }
		}
	}
}
