// Stand-in for the Android host: views, layout inflation, menus and keys. Views keep their state;
// nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Support.V4.App;
using Android.Support.V4.Widget;
using Android.Widget;

namespace Android.Views
{
	public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }

	[Flags]
	public enum GravityFlags { Left = 3, Right = 5 }

	public enum Keycode { Back = 4, Menu = 82 }

	public class KeyEvent : Java.Lang.Object
	{
		internal bool Tracking;

		internal KeyEvent(Keycode keyCode) { KeyCode = keyCode; }

		public Keycode KeyCode { get; }
	}

	public class View : Java.Lang.Object
	{
		/// <summary>The android:layout_gravity of a DrawerLayout's child: 0, or Left or Right for a drawer.</summary>
		internal int LayoutGravity;

		internal int Id;

		public View(Context context) { }

		public Java.Lang.Object Tag { get; set; }

		public ViewStates Visibility { get; set; }

		public event EventHandler Click;

		internal void PerformClick() { Click?.Invoke(this, EventArgs.Empty); }

		/// <summary>The children that a person sees, in layout order.</summary>
		internal virtual IEnumerable<View> Shown { get { return Enumerable.Empty<View>(); } }

		internal virtual IEnumerable<View> Children { get { return Enumerable.Empty<View>(); } }

		/// <summary>The root and every view shown in it, in layout order; hidden ones and theirs left out.</summary>
		internal static IEnumerable<View> Tree(View root)
		{
			if (root == null || root.Visibility != ViewStates.Visible) return Enumerable.Empty<View>();
			return new[] { root }.Concat(root.Shown.SelectMany(Tree));
		}

		public View FindViewById(int id)
		{
			return Id == id ? this : Children.Select(c => c.FindViewById(id)).FirstOrDefault(v => v != null);
		}

		public T FindViewById<T>(int id) where T : View { return (T)FindViewById(id); }

		public static View Inflate(Context context, int resource, ViewGroup root)
		{
			return LayoutInflater.FromContext(context).Inflate(resource, root);
		}
	}

	public class ViewGroup : View
	{
		internal readonly List<View> Views = new List<View>();

		public ViewGroup(Context context) : base(context) { }

		internal override IEnumerable<View> Children { get { return Views; } }

		internal override IEnumerable<View> Shown { get { return Views; } }
	}

	public class LayoutInflater : Java.Lang.Object
	{
		readonly Context context;

		LayoutInflater(Context context) { this.context = context; }

		public static LayoutInflater FromContext(Context context) { return new LayoutInflater(context); }

		public View Inflate(int resource, ViewGroup root) { return Inflate(resource, root, root != null); }

		public View Inflate(int resource, ViewGroup root, bool attachToRoot)
		{
			View view;
			if (resource == Android.Resource.Layout.SimpleListItem1)
			{
				view = new TextView(context) { Id = Android.Resource.Id.Text1 };
			}
			else if (resource == Android.Resource.Layout.SimpleListItem2)
			{
				var twoLine = new ViewGroup(context);
				twoLine.Views.Add(new TextView(context) { Id = Android.Resource.Id.Text1 });
				twoLine.Views.Add(new TextView(context) { Id = Android.Resource.Id.Text2 });
				view = twoLine;
			}
			else
			{
				view = Create(Resources.App.Xml(resource), root);
			}
			if (!attachToRoot) return view;
			root.Views.Add(view);
			return root;
		}

		/// <summary>Each element becomes the view of that name; a fragment element creates its fragment.</summary>
		View Create(XElement element, ViewGroup parent)
		{
			XNamespace android = Resources.AndroidNs;
			Resources res = Resources.App;
			if (element.Name.LocalName == "fragment")
				return ((FragmentActivity)context).SupportFragmentManager.AddFromLayout(
					context.GetType().Assembly.GetType((string)element.Attribute(android + "name"), true),
					res.IdAttribute(element), parent);
			View view;
			switch (element.Name.LocalName)
			{
				case "LinearLayout": view = new LinearLayout(context); break;
				case "TextView": view = new TextView(context); break;
				case "EditText": view = new EditText(context); break;
				case "Button": view = new Button(context); break;
				case "ImageView": view = new ImageView(context); break;
				case "ListView": view = new ListView(context); break;
				case "android.support.v4.widget.DrawerLayout": view = new DrawerLayout(context); break;
				case "android.support.v7.widget.Toolbar": view = new Android.Support.V7.Widget.Toolbar(context); break;
				case "android.support.v4.view.ViewPager": view = new Android.Support.V4.View.ViewPager(context); break;
				// Any other tag becomes a plain ViewGroup here, so an unknown view name still
				// inflates; Android instead fails the inflation with an InflateException.
				default: view = new ViewGroup(context); break;
			}
			view.Id = res.IdAttribute(element);
			string text = (string)element.Attribute(android + "text");
			// A text attribute on a view that is not a TextView throws an InvalidCastException
			// here, whereas Android ignores attributes a view does not use.
			if (text != null) ((TextView)view).Text = res.Value(text);
			string visibility = (string)element.Attribute(android + "visibility");
			if (visibility != null) view.Visibility = (ViewStates)Enum.Parse(typeof(ViewStates), visibility, true);
			string gravity = (string)element.Attribute(android + "layout_gravity");
			if (parent is DrawerLayout && gravity != null)
				view.LayoutGravity = (int)(gravity == "start" || gravity == "left" ? GravityFlags.Left : GravityFlags.Right);
			var group = view as ViewGroup;
			if (group != null)
				foreach (XElement child in element.Elements())
					group.Views.Add(Create(child, group));
			return view;
		}
	}

	public interface IMenu
	{
		IMenuItem FindItem(int id);
	}

	public interface IMenuItem
	{
		int ItemId { get; }

		IMenuItem SetVisible(bool visible);
	}

	class Menu : Java.Lang.Object, IMenu
	{
		internal readonly List<MenuItem> Items = new List<MenuItem>();

		public IMenuItem FindItem(int id) { return Items.FirstOrDefault(i => i.ItemId == id); }
	}

	class MenuItem : Java.Lang.Object, IMenuItem
	{
		internal string Title;
		internal bool Visible = true;

		internal MenuItem(int id) { ItemId = id; }

		public int ItemId { get; }

		public IMenuItem SetVisible(bool visible) { Visible = visible; return this; }
	}

	public class MenuInflater : Java.Lang.Object
	{
		internal MenuInflater() { }

		public void Inflate(int menuRes, IMenu menu)
		{
			Resources res = Resources.App;
			// Only top-level item elements are read, and only their id and title, so every item
			// starts visible. Android's menu inflater also reads groups, sub-menus and attributes
			// such as android:visible and android:icon.
			foreach (XElement item in res.Xml(menuRes).Elements("item"))
				((Menu)menu).Items.Add(new MenuItem(res.IdAttribute(item)) { Title = res.Value((string)item.Attribute(Resources.AndroidNs + "title")) });
		}
	}
}

namespace Android.Views.Animations { internal static class NamespaceAnchor { } }
