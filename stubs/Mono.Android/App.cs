// Stand-in for the Android host: activities and their lifecycle, dialogs, the application context.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Support.V4.Widget;
using Android.Views;
using Android.Widget;

namespace Android.App
{
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ActivityAttribute : Attribute
	{
		public string Label { get; set; }

		public bool MainLauncher { get; set; }

		public string Theme { get; set; }

		public ConfigChanges ConfigurationChanges { get; set; }
	}

	public class Application
	{
		public static Context Context { get; internal set; }
	}

	public class Activity : Context
	{
		const string OpenDrawerKey = "android:openDrawer";
		internal View Content;
		internal readonly Menu OptionsMenu = new Menu();
		internal bool Finished, Stopped, MenuShown;

		public virtual Intent Intent { get; set; }

		public MenuInflater MenuInflater { get { return new MenuInflater(); } }

		/// <summary>Runs the start of the lifecycle, as the host does for a new activity.</summary>
		internal void Create(Bundle savedInstanceState)
		{
			OnCreate(savedInstanceState);
			string openDrawer = savedInstanceState?.GetString(OpenDrawerKey);
			if (openDrawer != null)
			{
				DrawerLayout drawers = Tree().OfType<DrawerLayout>().First();
				drawers.OpenDrawer(drawers.Drawer(int.Parse(openDrawer)));
			}
			OnPostCreate(savedInstanceState);
			OnCreateOptionsMenu(OptionsMenu);
			Resume();
		}

		internal virtual void Resume() { OnResume(); }

		internal void Restart()
		{
			OnRestart();
			Resume();
		}

		internal void SaveState(Bundle outState) { OnSaveInstanceState(outState); }

		/// <summary>Every view that a person sees, in layout order.</summary>
		internal IEnumerable<View> Tree() { return View.Tree(Content); }

		protected virtual void OnCreate(Bundle savedInstanceState) { }

		protected virtual void OnPostCreate(Bundle savedInstanceState) { }

		protected virtual void OnResume() { }

		protected virtual void OnRestart() { }

		/// <summary>Saves the view state that Android keeps itself: which drawer is open.</summary>
		protected virtual void OnSaveInstanceState(Bundle outState)
		{
			foreach (DrawerLayout drawers in Tree().OfType<DrawerLayout>())
				foreach (var gravity in new[] { GravityFlags.Left, GravityFlags.Right })
					if (drawers.IsDrawerOpen((int)gravity))
						outState.PutString(OpenDrawerKey, ((int)gravity).ToString());
		}

		public virtual void OnConfigurationChanged(Configuration newConfig) { }

		public virtual bool OnCreateOptionsMenu(IMenu menu) { return true; }

		public virtual bool OnOptionsItemSelected(IMenuItem item) { return false; }

		public virtual void OnBackPressed() { Finish(); }

		public virtual bool OnKeyDown(Keycode keyCode, KeyEvent e)
		{
			if (keyCode != Keycode.Back) return false;
			e.Tracking = true;
			return true;
		}

		/// <summary>Back calls OnBackPressed only when OnKeyDown tracked it; Menu opens the options menu.</summary>
		public virtual bool OnKeyUp(Keycode keyCode, KeyEvent e)
		{
			if (keyCode == Keycode.Back && e.Tracking)
				OnBackPressed();
			else if (keyCode == Keycode.Menu)
				OpenOptionsMenu();
			else
				return false;
			return true;
		}

		public void SetContentView(int layoutResID) { Content = LayoutInflater.Inflate(layoutResID, null); }

		public T FindViewById<T>(int id) where T : View { return Content.FindViewById<T>(id); }

		/// <summary>
		/// Does nothing here, so OnCreateOptionsMenu is not run again. On Android this call makes
		/// the options menu be rebuilt.
		/// </summary>
		public void InvalidateOptionsMenu() { }

		/// <summary>
		/// Only sets MenuShown, whereas Android shows the options menu on screen.
		/// </summary>
		public void OpenOptionsMenu() { MenuShown = true; }

		/// <summary>
		/// Only sets Finished, and no pause, stop or destroy callbacks follow. Android tears the
		/// activity down.
		/// </summary>
		public void Finish() { Finished = true; }
	}

	public class Dialog : Java.Lang.Object
	{
		/// <summary>The activity whose window shows the dialog.</summary>
		internal readonly Context Owner;

		internal Dialog(Context context) { Owner = context; }

		public void Show() { Device.Dialog = this; }

		internal void Dismiss()
		{
			if (Device.Dialog == this) Device.Dialog = null;
		}

		internal virtual IEnumerable<string> Lines() { return Enumerable.Empty<string>(); }

		internal virtual void Press(int button) { throw new ArgumentException("no button " + button); }
	}

	public class AlertDialog : Dialog
	{
		readonly SortedDictionary<int, Tuple<string, EventHandler<DialogClickEventArgs>>> buttons =
			new SortedDictionary<int, Tuple<string, EventHandler<DialogClickEventArgs>>>();
		string title, message;
		View view;

		internal AlertDialog(Context context) : base(context) { }

		public void SetTitle(string title) { this.title = title; }

		public void SetMessage(string message) { this.message = message; }

		/// <summary>
		/// The icon id is ignored and Lines never reports an icon, while Android shows it in the
		/// dialog's title.
		/// </summary>
		public void SetIcon(int iconId) { }

		public void SetView(View view) { this.view = view; }

		public void SetButton(string text, EventHandler<DialogClickEventArgs> handler) { buttons[1] = Tuple.Create(text, handler); }

		public void SetButton2(string text, EventHandler<DialogClickEventArgs> handler) { buttons[2] = Tuple.Create(text, handler); }

		internal override IEnumerable<string> Lines()
		{
			var lines = new List<string> { title, message };
			if (view != null) lines.AddRange(Device.Texts(view));
			if (buttons.Count > 0) lines.Add(string.Join(" ", buttons.Select(b => b.Key + "=" + b.Value.Item1)));
			return lines.Where(l => !string.IsNullOrEmpty(l));
		}

		/// <summary>Button 1 is the one SetButton sets, button 2 the one SetButton2 sets.</summary>
		internal override void Press(int button)
		{
			if (!buttons.ContainsKey(button)) base.Press(button);
			Dismiss();
			buttons[button].Item2?.Invoke(this, new DialogClickEventArgs());
		}

		public class Builder : Java.Lang.Object
		{
			readonly AlertDialog dialog;

			public Builder(Context context) { dialog = new AlertDialog(context); }

			public Builder SetTitle(string title) { dialog.SetTitle(title); return this; }

			public Builder SetMessage(string message) { dialog.SetMessage(message); return this; }

			public Builder SetView(View view) { dialog.SetView(view); return this; }

			/// <summary>
			/// Returns the same dialog on every call, whereas Android's Builder.create makes a new
			/// dialog each time.
			/// </summary>
			public AlertDialog Create() { return dialog; }

			public AlertDialog Show()
			{
				dialog.Show();
				return dialog;
			}
		}
	}

	public class DatePickerDialog : AlertDialog
	{
		/// <summary>
		/// The listener is dropped, so OnDateSet is never called. Android calls it when the chosen
		/// date is confirmed.
		/// </summary>
		public DatePickerDialog(Context context, IOnDateSetListener listener, int year, int month, int dayOfMonth)
			: base(context)
		{
			DatePicker = new DatePicker(context);
			DatePicker.UpdateDate(year, month, dayOfMonth);
		}

		public DatePicker DatePicker { get; }

		public interface IOnDateSetListener
		{
			void OnDateSet(DatePicker view, int year, int month, int dayOfMonth);
		}
	}
}
