namespace lite.iscoutfmm2017.dalleno
{
	using System;
	using System.Collections.Generic;
	using System.Text;

	using Android.App;
	using Android.Content;
	using Android.Content.PM;
	using Android.Net;
	using Android.OS;
	using Android.Runtime;
	using Android.Support.V4.Widget;
	using Android.Support.V7.Widget;
	using Android.Views;
	using Android.Webkit;
	using Android.Widget;
	using Android.Views.Animations;
	using Android.Support.V4.View;
	using Android.Support.V4.App;
	using Android.Support.V7.App;
	using Android.Support.V7.Content.Res;

	using lite.iscoutfmm2017.dalleno.Adaptors;
	using lite.iscoutfmm2017.dalleno.Helpers;
	using lite.iscoutfmm2017.dalleno.Fragments;

	using Uri = Android.Net.Uri;
	using AlertDialog = Android.App.AlertDialog;

	[Activity(Label = "File Picker", MainLauncher = true, Theme = "@style/ActionBarTheme")]
	public partial class MainFilePickerActivity : ActionBarActivity
	{

		
		internal string StoredVersionname = "";
		internal int StoredVersionnumber;
        internal string VersionName;

		Android.Support.V7.Widget.Toolbar mToolbar;

		private MyActionBarDrawerToggle mDrawerToggle;
		private DrawerLayout mDrawerLayout;
		private ListView mLeftDrawer;
		private ListView mRightDrawer;

		private ArrayAdapter mLeftAdapter;
		private ArrayAdapter mRightAdapter;

		private List<string> mLeftDataSet;
		private List<string> mRightDataSet;

		private ViewPager _viewPager;

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

			// Results are discarded. The four slots are read only for any side effect of
			// GetPreferences.
			Helpers.SharedHelpers.GetPreferences("slot1", null);
			Helpers.SharedHelpers.GetPreferences("slot2", null);
			Helpers.SharedHelpers.GetPreferences("slot3", null);
			Helpers.SharedHelpers.GetPreferences("slot4", null);
			
			//check true first run
			CheckFirstRun();

			// sets English to be the default language, overriding the device default
			Java.Util.Locale locale = new Java.Util.Locale("en", "GB");
			Java.Util.Locale.Default = locale;
			var config = new global::Android.Content.Res.Configuration();
			config.Locale = locale;

			BaseContext.Resources.UpdateConfiguration(config,
							   BaseContext.Resources.DisplayMetrics);


			SetContentView(Resource.Layout.file_picker);


			mToolbar = FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.toolbar);
			mDrawerLayout = FindViewById<DrawerLayout>(Resource.Id.drawer_layout);
			mLeftDrawer = FindViewById<ListView>(Resource.Id.left_drawer);
			mRightDrawer = FindViewById<ListView>(Resource.Id.right_drawer);

			// The tags tell the two drawers apart, with 0 for the left drawer and 1 for the right
			// one.
			mLeftDrawer.Tag = 0;
			mRightDrawer.Tag = 1;

			SetSupportActionBar(mToolbar);


			//Left drawer
			//Left Drawer Hamburger Menu ListView
			List<Tuple<string, string, bool>> drawerItems = LeftMenuItems();

			mLeftAdapter = new SimpleListItem2Adaptor(this, drawerItems);

			mLeftDrawer.Adapter = mLeftAdapter;
			mLeftDrawer.ItemClick += (sender, e) =>
			{
				// The item's ToString text is what LeftItemClick receives, so that method matches
				// on whatever SimpleListItem2Adaptor returns.
				LeftItemClick(mLeftDrawer.GetItemAtPosition(e.Position).ToString());
			};


			//Right Drawer Help ListView items list
			mRightDrawer.ItemClick += (sender, e) =>
			{
				HelpItemClick(mRightDrawer.GetItemAtPosition(e.Position).ToString());
			};

			//Right Drawer Help ListView
			mRightDataSet = new List<string>(Resources.GetStringArray(Resource.Array.RightDrawerHelp));

			mRightAdapter = new ArrayAdapter<string>(this,
													 Android.Resource.Layout.SimpleListItem1,
													 mRightDataSet);
			mRightDrawer.Adapter = mRightAdapter;

			mDrawerToggle = new MyActionBarDrawerToggle(
				this,								//Host activity
				mDrawerLayout,                      //DrawerLayout object
				Resource.String.openDrawer,         //Used for the implicit accessibility action "open"
				Resource.String.closeDrawer         //Used for the implicit accessibility action "close"
			);

			mDrawerLayout.SetDrawerListener(mDrawerToggle);

			//Changes anything needed with the title text
			this.SupportActionBar.SetHomeButtonEnabled(true);
			this.SupportActionBar.SetDisplayShowTitleEnabled(true);
			this.SupportActionBar.SetDisplayHomeAsUpEnabled(true);
			// Synced once here and again in OnPostCreate, after the saved state is restored.
			mDrawerToggle.SyncState();

			// The title follows the left drawer's saved state, which OnSaveInstanceState writes as
			// "Opened" or "Closed".
			if (bundle != null)
			{
				if (bundle.GetString("DrawerState") == "Opened")
				{
					SupportActionBar.SetTitle(Resource.String.openDrawer);
				}
				else
				{
					SupportActionBar.SetTitle(Resource.String.closeDrawer);
				}
			}
			else
			{
				//This is the first time so ensure the drawer is showing
				SupportActionBar.SetTitle(Resource.String.closeDrawer);
			}
		}

		private void OpenRedirectPage(object sender, EventArgs e)
        {
			var uri = Uri.Parse("http://apphelp.example/Apps/redirect2017.html");
			var intent = new Intent(Intent.ActionView, uri);
			this.StartActivity(intent);
        }

		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			switch (item.ItemId)
			{
				// The right drawer is closed on Home regardless of which drawer is open, then the
				// toggle handles the left one.
				case Android.Resource.Id.Home:
					//It closed the Right drawer no matter what, lets assume it was the one open!
					mDrawerLayout.CloseDrawer(mRightDrawer);
					this.SupportActionBar.SetTitle(Resource.String.closeDrawer);
					mDrawerToggle.OnOptionsItemSelected(item);
					return true;
				case Resource.Id.menu_gear:
					if (mDrawerLayout.IsDrawerOpen(mRightDrawer))
					{
						mDrawerLayout.CloseDrawer(mRightDrawer);
						this.SupportActionBar.SetTitle(Resource.String.closeDrawer);
					}
					else
					{
						// The left drawer is closed as the right one opens, so only one drawer
						// shows at a time.
						mDrawerLayout.OpenDrawer(mRightDrawer);
						mDrawerLayout.CloseDrawer(mLeftDrawer);
						mDrawerToggle.OnOptionsItemSelected(item);
					}
					return true;
				// This item is hidden in OnCreateOptionsMenu and is swallowed here if it is ever
				// selected.
				case Resource.Id.menu_app_info:
					return true;
				default:
					return base.OnOptionsItemSelected(item);
			}
		}

		public override bool OnCreateOptionsMenu(IMenu menu)
		{
			MenuInflater.Inflate(Resource.Menu.menu_settings, menu);
			menu.FindItem(Resource.Id.menu_app_info).SetVisible(false); //Hide the App Info button on the top Action Bar
			this.InvalidateOptionsMenu();
			return base.OnCreateOptionsMenu(menu);
		}

		protected override void OnSaveInstanceState(Bundle outState)
		{
			// Only the left drawer's state is saved.
			if (mDrawerLayout.IsDrawerOpen((int)GravityFlags.Left))
			{
				outState.PutString("DrawerState", "Opened");
			}
			else
			{
				outState.PutString("DrawerState", "Closed");
			}
			base.OnSaveInstanceState(outState);
		}

		protected override void OnPostCreate(Bundle savedInstanceState)
		{
			base.OnPostCreate(savedInstanceState);

			//Sync the toggle state after onRestoreInstanceState has occurred.
			mDrawerToggle.SyncState();
		}

		public override void OnConfigurationChanged(Android.Content.Res.Configuration newConfig)
		{
			base.OnConfigurationChanged(newConfig);

			//Pass any configuration change to the drawer toggles
			mDrawerToggle.OnConfigurationChanged(newConfig);
		}

		//Back button detect
		public override void OnBackPressed()
		{
		}

		//Back key moves up one folder
		public override bool OnKeyDown([GeneratedEnum] Keycode keyCode, KeyEvent e)
		{
			if (e.KeyCode == Keycode.Back)
			{
				var fragment = (FileListFragment)this.SupportFragmentManager
					.FindFragmentById(Resource.Id.file_list_fragment_place);

				//Need to make sure back button doesnt go outside file directory structure
				if (fragment.currentLocation == "/" || fragment.currentLocation == null)
				{
					return true;
				}
				else
				{
					String prevFolder = String.Empty;
					// Stepping up means cutting the path at its last '/'. For example,
					// "/sdcard/Saves" has its last slash at index 7, which gives "/sdcard". A
					// top-level folder such as "/sdcard" has its last slash at index 0 and yields
					// "", so the next lines turn that into "/".
					int lastSlash = fragment.currentLocation.LastIndexOf('/');
					prevFolder = fragment.currentLocation.Substring(0, lastSlash);
					if (prevFolder == "")
					{
						prevFolder = "/";
					}
					fragment.currentLocation = prevFolder;
					fragment.RefreshFilesList(prevFolder);
					// Having moved up one folder, the key is still passed to the base OnKeyDown.
					return base.OnKeyDown(keyCode, e);
				}
			}
			// Every key other than Back goes on to the base activity.
			return base.OnKeyDown(keyCode, e);
		}

		//Used for the menu key abnd top menu function
		public override bool OnKeyUp([GeneratedEnum] Keycode keyCode, KeyEvent e)
		{
			// The Menu key opens the options menu. Every other key-up goes on to the base activity.
			if (e.KeyCode == Keycode.Menu)
			{
				this.OpenOptionsMenu();
				return true;
			}
			return base.OnKeyUp(keyCode, e);
		}

		protected override void OnResume()
		{
			base.OnResume();
		}

		/// <summary>
		/// Lefts the menu items.
		/// </summary>
		/// <returns>The menu items.</returns>
		#region private void LeftMenuItems()
		public List<Tuple<string, string, bool>> LeftMenuItems()
		{
			List<Tuple<string, string, bool>> items = new List<Tuple<string, string, bool>>();

			// Each tuple holds the title, the subtitle and a flag, in that order, for
			// SimpleListItem2Adaptor.
			items.Add(new Tuple<string, string, bool>(Resources.GetString(Resource.String.mLeftFileLoad), "Full Edition Only!", false));
			items.Add(new Tuple<string, string, bool>(Resources.GetString(Resource.String.mLeftWebsite), "Puchase Full Edition!", false));
			items.Add(new Tuple<string, string, bool>(Resources.GetString(Resource.String.mLeftExitIscout), "Exit FMM 17 Scout", false));


			return items;
		}

		#endregion private void LeftMenuItems()


		/// <summary>
		/// Starts the scout activity.
		/// </summary>
		/// <param name="path">Path.</param>
		#region StartScoutActivity
		public void StartScoutActivity(string path)
		{
			Intent intent = new Intent(this, typeof(MainScoutActivity));
			// MainScoutActivity reads the selected path from the "savePath" extra.
			intent.PutExtra("savePath", path);
			StartActivity(intent);
		}
		#endregion StartScoutActivity

		/// <summary>
		/// The drawer passes the row's text, so its index in LeftMenuItems picks the action.
		/// </summary>
		public void LeftItemClick(string str)
		{
			switch (LeftMenuItems().FindIndex(i => i.ToString() == str))
			{
				case 0:
				case 1:
					OpenRedirectPage(this, EventArgs.Empty);
					break;
				case 2:
					Finish();
					break;
			}
		}

		/// <summary>
		/// Rights the item_ click.
		/// </summary>
		/// <param name="str">String.</param>
		#region HelpItemClick
		public void HelpItemClick(string str)
		{
			List<string> drawerHelp = new List<string>(Resources.GetStringArray(Resource.Array.RightDrawerHelp));
			// The click handler passes the item's text, so its index in this freshly loaded array
			// picks the action. Case numbers must follow the order of RightDrawerHelp. An unknown
			// string gives -1 and falls to default.
			int item = drawerHelp.IndexOf(str);
			switch (item)
			{
				case 0://Tutorials
					var uri = Uri.Parse("http://apphelp.example/Tutorials/mobile-tutorial2017.aspx");
					var intent = new Intent(Intent.ActionView, uri);
					StartActivity(intent);
					break;
				case 1:
					var alert = new AlertDialog.Builder(this);
					alert.SetView(LayoutInflater.Inflate(Resource.Layout.friends_list_alert, null));
					alert.Show();
					break;
				case 2:
					Intent email = new Intent(Intent.ActionSend);
					email.SetType("message/rfc822");
					email.PutExtra(Intent.ExtraEmail, new string[] {
					"info@apphelp.example"});
					email.PutExtra(Intent.ExtraSubject, "FMM 2017 Scout Help");
					// If no app can take the chooser intent, the exception is caught and the user
					// gets a toast instead.
					try
					{
						// the user can choose the email client
						StartActivity(Intent.CreateChooser(email, "Send mail..."));

					}
					catch (Exception)
					{
						Toast.MakeText(this, "There are no email clients installed.", ToastLength.Long).Show();
					}
					break;
				default:
					break;
			}
		}
		#endregion HelpItemClick

		public void OnFragmentInteraction(int title)
		{
			SupportActionBar.SetTitle(title);
		}

		//Provide tutorial on first run
		public void CheckFirstRun()
		{
			// getVersionName returns the package name, so "versionName" stores the package name
			// rather than PackageInfo.VersionName.
			VersionName = getVersionName(this);
			Context context = this.ApplicationContext;
			int versionNumber = context.PackageManager.GetPackageInfo(context.PackageName, 0).VersionCode;
			string versionName = context.PackageManager.GetPackageInfo(context.PackageName, 0).VersionName;
			StoredVersionname = SharedHelpers.GetPreferences("versionName", null);
			// Convert.ToInt32 returns 0 for a null string, so a missing "versionNumber" reads as
			// 0. A stored value that is not numeric throws instead.
			StoredVersionnumber = Convert.ToInt32(SharedHelpers.GetPreferences("versionNumber", null));
			
			// Only an empty or missing stored name counts as the first run. Once these preferences
			// are written, the welcome dialog is not shown again even for a new version code.
			if ((StoredVersionname == null || StoredVersionname.Length == 0))
			{
				AlertDialog alert = new AlertDialog.Builder(this).Create();
				alert.SetTitle(GetString(Resource.String.new_iscout_title));
				alert.SetIcon(Android.Resource.Drawable.IcDialogAlert);
				alert.SetMessage(GetString(Resource.String.new_iscout_content));
				alert.SetButton(GetString(Resource.String.OK), (s, ev) =>
				{
					//No more to do but stil need to have
				});
				alert.SetButton2(GetString(Resource.String.update), (s, ev) =>
				{
					var uri = Uri.Parse("http://apphelp.example/Tutorials/handheld-tutorial2017.aspx");
					var intent = new Intent(Intent.ActionView, uri);
					this.StartActivity(intent);
				});
				alert.Show();
				// The preferences are written straight after Show returns, so the dialog counts as
				// seen whichever button, if any, the user presses.
				Helpers.SharedHelpers.SetPreferences("versionName", VersionName);
				Helpers.SharedHelpers.SetPreferences("versionNumber", Convert.ToString(versionNumber));
			}
		}

		public string getVersionName(Context context)
		{
			return this.PackageName;
		}
	}
}
