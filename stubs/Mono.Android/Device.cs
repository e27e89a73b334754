// Stand-in for the Android host: the device itself. It starts the app's launcher activity,
// keeps the stack of activities, takes the host's typed commands and prints the screen.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Support.V4.View;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;

namespace Android
{
	public static class Device
	{
		static readonly List<Activity> stack = new List<Activity>();
		internal static readonly List<string> Output = new List<string>();
		internal static Dialog Dialog;

		/// <summary>The open dialog, while the activity that shows it is on top.</summary>
		static Dialog Shown { get { return Dialog != null && Dialog.Owner == Top ? Dialog : null; } }

		/// <summary>False once the last activity has finished.</summary>
		public static bool Running { get { return stack.Count > 0; } }

		public static Activity Top { get { return stack.LastOrDefault(); } }

		/// <summary>Starts the app afresh: its resources, its context and its MainLauncher activity.</summary>
		public static void Start(Assembly app)
		{
			Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
			stack.Clear();
			Output.Clear();
			Dialog = null;
			Resources.App = new Resources(app);
			Application.Context = new Context();
			Type launcher = app.GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
			Launch(launcher, new Intent(Application.Context, launcher), null);
		}

		internal static void Launch(Type type, Intent intent, Bundle savedInstanceState)
		{
			if (Top != null) Top.Stopped = true;
			var activity = (Activity)Activator.CreateInstance(type);
			activity.Intent = intent;
			stack.Add(activity);
			activity.Create(savedInstanceState);
			Settle();
		}

		/// <summary>Drops finished activities; the one uncovered is restarted.</summary>
		static void Settle()
		{
			while (stack.RemoveAll(a => a.Finished) > 0 || (Top != null && Top.Stopped))
			{
				if (Top == null || !Top.Stopped) continue;
				Top.Stopped = false;
				Top.Restart();
			}
		}

		/// <summary>One host command: tap, type, menu, key (back, menu or home), page, dialog or rotate.</summary>
		public static void Run(string command)
		{
			string[] words = command.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) return;
			Activity top = Top;
			if (top == null) throw new InvalidOperationException("the app has ended");
			string arg = words.Length > 1 ? words[1] : "";
			switch (words[0])
			{
				case "tap":
					View view = Find(top, arg);
					if (view is ListView)
						((ListView)view).PerformItemClick(int.Parse(words.Length > 2 ? words[2] : "x"));
					else
						view.PerformClick();
					break;
				case "type":
					((EditText)Find(top, arg)).Text = words.Length > 2 ? words[2] : "";
					break;
				case "menu":
					IMenuItem item = arg == "home" ? new MenuItem(Android.Resource.Id.Home)
						: top.OptionsMenu.Items.FirstOrDefault(i => i.Visible && i.ItemId == Resources.App.IdOf("Id", arg));
					if (item == null) throw new ArgumentException("no menu item " + arg);
					top.OnOptionsItemSelected(item);
					break;
				case "key":
					if (arg == "home")
						top.Stopped = true; // the user leaves the app and comes back: Settle restarts it
					else
						Key(top, arg == "back" ? Keycode.Back : arg == "menu" ? Keycode.Menu : throw new ArgumentException("no key " + arg));
					break;
				case "page":
					top.Tree().OfType<ViewPager>().First().CurrentItem = int.Parse(arg);
					break;
				case "dialog":
					if (Shown == null) throw new ArgumentException("no dialog is open");
					Shown.Press(int.Parse(arg));
					break;
				case "rotate":
					Rotate(top);
					break;
				default:
					throw new ArgumentException("unknown command " + words[0]);
			}
			Settle();
		}

		/// <summary>Back closes an open dialog; otherwise the key goes down and up to the activity.</summary>
		static void Key(Activity top, Keycode keyCode)
		{
			if (keyCode == Keycode.Back && Shown != null)
			{
				Shown.Dismiss();
				return;
			}
			var down = new KeyEvent(keyCode);
			top.OnKeyDown(keyCode, down);
			top.OnKeyUp(keyCode, new KeyEvent(keyCode) { Tracking = down.Tracking });
		}

		/// <summary>An activity that handles Orientation itself is told; any other is saved and made again.</summary>
		static void Rotate(Activity top)
		{
			ActivityAttribute attribute = top.GetType().GetCustomAttribute<ActivityAttribute>();
			if (attribute != null && attribute.ConfigurationChanges.HasFlag(ConfigChanges.Orientation))
			{
				top.OnConfigurationChanged(new Configuration());
				return;
			}
			var state = new Bundle();
			top.SaveState(state);
			stack.Remove(top);
			Launch(top.GetType(), top.Intent, state);
		}

		static View Find(Activity top, string name)
		{
			int id = Resources.App.IdOf("Id", name);
			View view = top.Tree().FirstOrDefault(v => v.Id == id);
			if (view == null) throw new ArgumentException("no view " + name + " on the screen");
			return view;
		}

		/// <summary>The screen as the host prints it.</summary>
		public static string Screen()
		{
			var screen = new StringBuilder();
			Activity top = Top;
			if (top == null)
			{
				screen.AppendLine("== the app has ended");
			}
			else
			{
				var actionBar = (top as ActionBarActivity)?.SupportActionBar;
				screen.AppendLine("== " + top.GetType().Name + " | " + actionBar?.Toolbar.Title);
				foreach (View view in top.Tree())
				{
					var list = view as ListView;
					if (list != null)
					{
						int position = 0;
						foreach (View row in list.Rows())
							screen.AppendLine(Resources.App.NameOf(list.Id) + "[" + position++ + "] " + string.Join(" | ", Texts(row)));
					}
					else if (Text(view) is string text)
					{
						screen.AppendLine(text);
					}
				}
				if (top.MenuShown)
					screen.AppendLine("options menu: " + string.Join(", ", top.OptionsMenu.Items.Where(i => i.Visible)
						.Select(i => Resources.App.NameOf(i.ItemId) + "=" + i.Title)));
				top.MenuShown = false;
			}
			if (Shown != null)
				screen.AppendLine("dialog: " + string.Join("\n", Shown.Lines()));
			foreach (string line in Output) screen.AppendLine(line);
			Output.Clear();
			return screen.ToString();
		}

		static string Text(View view)
		{
			var text = view as TextView;
			if (text != null) return string.IsNullOrEmpty(text.Text) ? null : text.Text;
			var image = view as ImageView;
			return image != null && image.Drawable != 0 ? "[" + Resources.App.NameOf(image.Drawable) + "]" : null;
		}

		/// <summary>The texts of a view and of the children shown in it, in layout order.</summary>
		internal static IEnumerable<string> Texts(View view)
		{
			return View.Tree(view).Select(Text).Where(t => t != null);
		}
	}
}
