// Stand-in for the Android host: the v4 and v7 support libraries (fragments, pager, drawers,
// toolbar and action bar).
using System;
using System.Collections.Generic;
using System.Linq;

namespace Android.Support.V4.App
{
	using Android.Content;
	using Android.OS;
	using Android.Support.V4.View;
	using Android.Views;

	public class Fragment : Java.Lang.Object
	{
		internal int Id;
		internal string Tag;

		public FragmentActivity Activity { get; internal set; }

		internal View View;

		public virtual void OnCreate(Bundle savedInstanceState) { }

		public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) { return null; }

		public virtual void OnResume() { }

		public string GetString(int resId) { return Activity.GetString(resId); }

		public void StartActivity(Intent intent) { Activity.StartActivity(intent); }

		/// <summary>
		/// Does nothing, so a long press opens no context menu. Android registers the view so that
		/// one opens.
		/// </summary>
		public void RegisterForContextMenu(View view) { }
	}

	public class DialogFragment : Fragment
	{
		/// <summary>
		/// Returns null, whereas Android's DialogFragment makes a plain Dialog by default.
		/// </summary>
		public virtual Android.App.Dialog OnCreateDialog(Bundle savedInstanceState) { return null; }
	}

	public class FragmentManager : Java.Lang.Object
	{
		readonly FragmentActivity activity;
		internal readonly List<Fragment> Fragments = new List<Fragment>();

		internal FragmentManager(FragmentActivity activity) { this.activity = activity; }

		public Fragment FindFragmentById(int id) { return Fragments.FirstOrDefault(f => f.Id == id); }

		internal Fragment FindFragmentByTag(string tag) { return Fragments.FirstOrDefault(f => f.Tag == tag); }

		/// <summary>Attaches the fragment and runs its lifecycle up to its view (and OnResume once the activity runs).</summary>
		internal View Add(Fragment fragment, int id, string tag, ViewGroup container)
		{
			fragment.Id = id;
			fragment.Tag = tag;
			fragment.Activity = activity;
			Fragments.Add(fragment);
			fragment.OnCreate(null);
			fragment.View = fragment.OnCreateView(LayoutInflater.FromContext(activity), container, null);
			if (activity.Resumed) fragment.OnResume();
			return fragment.View;
		}

		/// <summary>A layout's fragment element: the fragment's view takes the element's id and place.</summary>
		internal View AddFromLayout(Type type, int id, ViewGroup parent)
		{
			View view = Add((Fragment)Activator.CreateInstance(type), id, null, parent);
			view.Id = id;
			return view;
		}
	}

	public class FragmentActivity : Android.App.Activity
	{
		internal bool Resumed;

		public FragmentActivity() { SupportFragmentManager = new FragmentManager(this); }

		public FragmentManager SupportFragmentManager { get; }

		internal override void Resume()
		{
			base.Resume();
			Resumed = true;
			foreach (Fragment fragment in SupportFragmentManager.Fragments.ToList()) fragment.OnResume();
		}
	}

	/// <summary>Each page is a fragment, kept in the fragment manager under the pager's tag for that position.</summary>
	public abstract class FragmentPagerAdapter : PagerAdapter
	{
		readonly FragmentManager fragmentManager;

		protected FragmentPagerAdapter(FragmentManager fm) { fragmentManager = fm; }

		public abstract Fragment GetItem(int position);

		public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
		{
			string tag = "android:switcher:" + container.Id + ":" + position;
			Fragment fragment = fragmentManager.FindFragmentByTag(tag);
			if (fragment == null)
			{
				fragment = GetItem(position);
				fragmentManager.Add(fragment, 0, tag, container);
			}
			container.Views.Add(fragment.View);
			return fragment;
		}

		public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object)
		{
			// Only takes the view off the pager and keeps it on the fragment, so a page that comes
			// back reuses that view without OnCreateView. Android detaches the fragment and builds
			// its view again.
			container.Views.Remove(((Fragment)@object).View);
		}

		public override bool IsViewFromObject(View view, Java.Lang.Object @object)
		{
			return ((Fragment)@object).View == view;
		}
	}
}

namespace Android.Support.V4.View
{
	using Android.Content;
	using Android.Views;

	public abstract class PagerAdapter : Java.Lang.Object
	{
		public abstract int Count { get; }

		public abstract Java.Lang.Object InstantiateItem(ViewGroup container, int position);

		public abstract void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object);

		public abstract bool IsViewFromObject(View view, Java.Lang.Object @object);
	}

	/// <summary>Keeps the pages within OffscreenPageLimit of the current one; shows the current one.</summary>
	public class ViewPager : ViewGroup
	{
		readonly Dictionary<int, Java.Lang.Object> pages = new Dictionary<int, Java.Lang.Object>();
		PagerAdapter adapter;
		int currentItem, offscreenPageLimit = 1;

		public ViewPager(Context context) : base(context) { }

		public event EventHandler<PageSelectedEventArgs> PageSelected;

		public int OffscreenPageLimit
		{
			get { return offscreenPageLimit; }
			// Values below 1 are kept as given here, so 0 keeps only the current page. Android
			// raises such values to 1.
			set { offscreenPageLimit = value; Populate(); }
		}

		public PagerAdapter Adapter
		{
			get { return adapter; }
			set { adapter = value; Populate(); }
		}

		public int CurrentItem
		{
			get { return currentItem; }
			set
			{
				// Out-of-range positions are ignored here, while Android clamps them to the first
				// or last page.
				if (value == currentItem || value < 0 || value >= adapter.Count) return;
				currentItem = value;
				Populate();
				PageSelected?.Invoke(this, new PageSelectedEventArgs(value));
			}
		}

		void Populate()
		{
			if (adapter == null) return;
			for (int position = 0; position < adapter.Count; position++)
			{
				bool live = Math.Abs(position - currentItem) <= offscreenPageLimit;
				if (live && !pages.ContainsKey(position))
				{
					pages[position] = adapter.InstantiateItem(this, position);
				}
				else if (!live && pages.ContainsKey(position))
				{
					adapter.DestroyItem(this, position, pages[position]);
					pages.Remove(position);
				}
			}
		}

		internal override IEnumerable<View> Shown
		{
			get { return Views.Where(v => pages.ContainsKey(currentItem) && adapter.IsViewFromObject(v, pages[currentItem])); }
		}

		public class PageSelectedEventArgs : EventArgs
		{
			public PageSelectedEventArgs(int position) { Position = position; }

			public int Position { get; }
		}
	}
}

namespace Android.Support.V4.Widget
{
	using Android.Content;
	using Android.Views;

	/// <summary>Its children with a layout_gravity are drawers, shown only while open.</summary>
	public class DrawerLayout : ViewGroup
	{
		readonly HashSet<View> open = new HashSet<View>();
		IDrawerListener listener;

		public DrawerLayout(Context context) : base(context) { }

		public interface IDrawerListener
		{
			void OnDrawerOpened(View drawerView);

			void OnDrawerClosed(View drawerView);
		}

		public void SetDrawerListener(IDrawerListener listener) { this.listener = listener; }

		public void OpenDrawer(View drawerView)
		{
			// The listener hears of the open at once, while Android reports it after the slide
			// animation ends.
			if (open.Add(drawerView)) listener?.OnDrawerOpened(drawerView);
		}

		public void CloseDrawer(View drawerView)
		{
			if (open.Remove(drawerView)) listener?.OnDrawerClosed(drawerView);
		}

		public bool IsDrawerOpen(View drawer) { return open.Contains(drawer); }

		public bool IsDrawerOpen(int drawerGravity) { return open.Any(d => d.LayoutGravity == drawerGravity); }

		internal View Drawer(int gravity) { return Views.First(v => v.LayoutGravity == gravity); }

		internal override IEnumerable<View> Shown { get { return Views.Where(v => v.LayoutGravity == 0 || open.Contains(v)); } }
	}
}

namespace Android.Support.V7.Widget
{
	using Android.Content;
	using Android.Views;

	public class Toolbar : ViewGroup
	{
		internal string Title;

		public Toolbar(Context context) : base(context) { }
	}
}

namespace Android.Support.V7.App
{
	using Android.App;
	using Android.Content.Res;
	using Android.Support.V4.App;
	using Android.Support.V4.Widget;
	using Android.Support.V7.Widget;
	using Android.Views;

	public class ActionBarActivity : FragmentActivity
	{
		public ActionBar SupportActionBar { get; private set; }

		public void SetSupportActionBar(Toolbar toolbar) { SupportActionBar = new ActionBar(this, toolbar); }
	}

	/// <summary>The action bar that the toolbar becomes; its title is the toolbar's.</summary>
	public class ActionBar : Java.Lang.Object
	{
		readonly Activity activity;
		internal readonly Toolbar Toolbar;

		internal ActionBar(Activity activity, Toolbar toolbar)
		{
			this.activity = activity;
			Toolbar = toolbar;
		}

		/// <summary>
		/// This and the next two setters do nothing here: the home-as-up arrow and the title's
		/// visibility never change, as they would on Android.
		/// </summary>
		public void SetHomeButtonEnabled(bool enabled) { }

		public void SetDisplayShowTitleEnabled(bool showTitle) { }

		public void SetDisplayHomeAsUpEnabled(bool showHomeAsUp) { }

		public void SetTitle(int resId) { Toolbar.Title = activity.GetString(resId); }
	}

	/// <summary>The toolbar's home button toggles the left drawer.</summary>
	public class ActionBarDrawerToggle : Java.Lang.Object, DrawerLayout.IDrawerListener
	{
		readonly DrawerLayout drawerLayout;

		public ActionBarDrawerToggle(Activity activity, DrawerLayout drawerLayout, int openDrawerContentDescRes, int closeDrawerContentDescRes)
		{
			this.drawerLayout = drawerLayout;
		}

		public virtual void OnDrawerOpened(View drawerView) { }

		public virtual void OnDrawerClosed(View drawerView) { }

		/// <summary>
		/// Empty here, while Android updates the drawer indicator to match the drawer's open state.
		/// </summary>
		public void SyncState() { }

		public void OnConfigurationChanged(Configuration newConfig) { }

		public bool OnOptionsItemSelected(IMenuItem item)
		{
			if (item.ItemId != Android.Resource.Id.Home) return false;
			View drawer = drawerLayout.Drawer((int)GravityFlags.Left);
			if (drawerLayout.IsDrawerOpen(drawer))
				drawerLayout.CloseDrawer(drawer);
			else
				drawerLayout.OpenDrawer(drawer);
			return true;
		}
	}
}

namespace Android.Support.V7.Content.Res { internal static class NamespaceAnchor { } }
