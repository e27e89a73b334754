// Stand-in for the Android host: contexts, intents, bundles, resources, preferences and the
// small framework types that the app calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Views;

namespace Android.Content
{
	public class Context : Java.Lang.Object
	{
		public Resources Resources { get { return Resources.App; } }

		/// <summary>
		/// Returns the context itself. On Android an activity's base context is the separate
		/// context it wraps.
		/// </summary>
		public Context BaseContext { get { return this; } }

		public Context ApplicationContext { get { return Android.App.Application.Context; } }

		public string PackageName { get { return Resources.Manifest.Attribute("package").Value; } }

		public PackageManager PackageManager { get { return new PackageManager(); } }

		public LayoutInflater LayoutInflater { get { return LayoutInflater.FromContext(this); } }

		public string GetString(int resId) { return Resources.GetString(resId); }

		/// <summary>An intent naming an activity class starts it; any other goes to the host.</summary>
		public virtual void StartActivity(Intent intent)
		{
			// An intent with no component is only recorded in Device.Output. Android resolves it
			// to a matching activity and throws ActivityNotFoundException when none matches.
			if (intent.Component != null)
				Device.Launch(intent.Component, intent, null);
			else
				Device.Output.Add("intent: " + intent);
		}
	}

	public class Intent : Java.Lang.Object
	{
		public const string ActionView = "android.intent.action.VIEW";
		public const string ActionSend = "android.intent.action.SEND";
		public const string ExtraEmail = "android.intent.extra.EMAIL";
		public const string ExtraSubject = "android.intent.extra.SUBJECT";
		const string ActionChooser = "android.intent.action.CHOOSER";
		const string ExtraTitle = "android.intent.extra.TITLE";
		const string ExtraIntent = "android.intent.extra.INTENT";

		readonly Dictionary<string, object> extras = new Dictionary<string, object>();
		internal readonly Type Component;
		string action, type;
		Android.Net.Uri data;

		public Intent(Context context, Type activityType) { Component = activityType; }

		public Intent(string action) { this.action = action; }

		public Intent(string action, Android.Net.Uri uri) { this.action = action; data = uri; }

		public static Intent CreateChooser(Intent target, string title)
		{
			Intent chooser = new Intent(ActionChooser);
			chooser.extras[ExtraIntent] = target;
			chooser.extras[ExtraTitle] = title;
			return chooser;
		}

		public Intent SetType(string mimeType) { type = mimeType; return this; }

		public Intent PutExtra(string name, string value) { extras[name] = value; return this; }

		public Intent PutExtra(string name, string[] value) { extras[name] = value; return this; }

		public string GetStringExtra(string name)
		{
			object value;
			return extras.TryGetValue(name, out value) ? value as string : null;
		}

		public override string ToString()
		{
			var parts = new List<string> { action };
			if (data != null) parts.Add(data.ToString());
			if (type != null) parts.Add("type=" + type);
			foreach (var extra in extras)
			{
				string value = extra.Value is string[] list ? string.Join(",", list)
					: extra.Value is Intent inner ? "{" + inner + "}" : extra.Value.ToString();
				parts.Add(extra.Key.Substring(extra.Key.LastIndexOf('.') + 1).ToLowerInvariant() + "=" + value);
			}
			return string.Join(" ", parts);
		}
	}

	public class DialogClickEventArgs : EventArgs { }

	/// <summary>Preferences are strings kept in one XML file under ANDROID_DATA.</summary>
	public interface ISharedPreferences
	{
		string GetString(string key, string defValue);

		ISharedPreferencesEditor Edit();
	}

	public interface ISharedPreferencesEditor
	{
		ISharedPreferencesEditor PutString(string key, string value);

		void Apply();
	}

	class SharedPreferences : ISharedPreferences, ISharedPreferencesEditor
	{
		readonly string file;
		readonly XElement map;

		internal SharedPreferences(string file)
		{
			this.file = file;
			map = File.Exists(file) ? XElement.Load(file) : new XElement("map");
		}

		public string GetString(string key, string defValue)
		{
			XElement entry = map.Elements("string").FirstOrDefault(e => (string)e.Attribute("name") == key);
			return entry != null ? entry.Value : defValue;
		}

		/// <summary>
		/// Edit hands back the same object, so PutString changes what GetString returns even before
		/// Apply. On Android, edits become visible only after apply or commit.
		/// </summary>
		public ISharedPreferencesEditor Edit() { return this; }

		public ISharedPreferencesEditor PutString(string key, string value)
		{
			map.Elements("string").Where(e => (string)e.Attribute("name") == key).Remove();
			if (value != null) map.Add(new XElement("string", new XAttribute("name", key), value));
			return this;
		}

		public void Apply()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			// Writes the file at once on the calling thread, while Android's apply writes to disk
			// in the background.
			map.Save(file);
		}
	}
}

namespace Android.Content.PM
{
	[Flags]
	public enum ConfigChanges { Orientation = 0x80, ScreenSize = 0x400 }

	public class PackageInfo : Java.Lang.Object
	{
		public int VersionCode { get; internal set; }

		public string VersionName { get; internal set; }
	}

	/// <summary>Answers for this app alone, from its AndroidManifest.xml.</summary>
	public class PackageManager : Java.Lang.Object
	{
		/// <summary>
		/// Both arguments are ignored, so any package name gets this app's manifest values. Android
		/// throws NameNotFoundException for a package that is not installed.
		/// </summary>
		public PackageInfo GetPackageInfo(string packageName, int flags)
		{
			XNamespace android = "http://schemas.android.com/apk/res/android";
			XElement manifest = Resources.App.Manifest;
			return new PackageInfo
			{
				VersionCode = (int)manifest.Attribute(android + "versionCode"),
				VersionName = (string)manifest.Attribute(android + "versionName"),
			};
		}
	}
}

namespace Android.Content.Res
{
	public class Configuration : Java.Lang.Object
	{
		public Java.Util.Locale Locale { get; set; }
	}
}

namespace Android.OS
{
	public class Bundle : Java.Lang.Object
	{
		readonly Dictionary<string, string> values = new Dictionary<string, string>();

		public void PutString(string key, string value) { values[key] = value; }

		public string GetString(string key)
		{
			string value;
			return values.TryGetValue(key, out value) ? value : null;
		}
	}

	public static class Environment
	{
		/// <summary>The folder named by EXTERNAL_STORAGE, as Android's shell sets it; else the home folder.</summary>
		public static Java.IO.File ExternalStorageDirectory
		{
			get
			{
				return new Java.IO.File(System.Environment.GetEnvironmentVariable("EXTERNAL_STORAGE")
					?? System.Environment.GetFolderPath(System.Environment.SpecialFolder.UserProfile));
			}
		}
	}
}

namespace Android.Net
{
	public class Uri : Java.Lang.Object
	{
		readonly string text;

		Uri(string text) { this.text = text; }

		public static Uri Parse(string uriString) { return new Uri(uriString); }

		public override string ToString() { return text; }
	}
}

namespace Android.Runtime
{
	[AttributeUsage(AttributeTargets.Parameter)]
	public class GeneratedEnumAttribute : Attribute { }

	/// <summary>Names the app's Resource class, through which the host maps ids to names.</summary>
	[AttributeUsage(AttributeTargets.Assembly)]
	public class ResourceDesignerAttribute : Attribute
	{
		public ResourceDesignerAttribute(string fullName) { FullName = fullName; }

		public string FullName { get; }

		public bool IsApplication { get; set; }
	}
}

namespace Android.Preferences
{
	using Android.Content;

	public static class PreferenceManager
	{
		public static ISharedPreferences GetDefaultSharedPreferences(Context context)
		{
			string folder = System.Environment.GetEnvironmentVariable("ANDROID_DATA")
				?? Path.Combine(Path.GetTempPath(), "android-data");
			return new SharedPreferences(Path.Combine(folder, context.PackageName + "_preferences.xml"));
		}
	}
}

namespace Android.Util
{
	public class DisplayMetrics : Java.Lang.Object { }

	public class SparseArray<E> : Java.Lang.Object where E : class
	{
		readonly Dictionary<int, E> items = new Dictionary<int, E>();

		public void Put(int key, E value) { items[key] = value; }

		public E Get(int key)
		{
			E value;
			return items.TryGetValue(key, out value) ? value : null;
		}

		public void Remove(int key) { items.Remove(key); }
	}
}

namespace Android.Graphics
{
	public enum TypefaceStyle { Normal, Bold, Italic, BoldItalic }

	public class Typeface : Java.Lang.Object { }
}

namespace Android.Graphics.Drawables { internal static class NamespaceAnchor { } }

namespace Android.Webkit { internal static class NamespaceAnchor { } }
