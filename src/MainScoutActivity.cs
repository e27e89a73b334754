/*
 * Opens a game save file whose path arrives in the intent, parses it into people, clubs and
 * nations, and shows the people in a swipeable pager with a left menu drawer and a right help
 * drawer. OnCreate has to run SetPaths and then MainListLoader before it builds the pager adaptor,
 * because the adaptor receives the path and the player and non-player lists that the loader fills.
 * MainListLoader reads the file twice. The first pass goes front to back through the header and
 * the counted sections; the second finds the name tables by searching for the manager's first
 * name. Names, clubs and staff records are then joined onto each Person to give the display fields
 * the pages use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;
using lite.iscoutfmm2017.dalleno.FMMObjects;
using lite.iscoutfmm2017.dalleno.FMMUtils;
using Android.OS;
using Android.Content;
using Android.Support.V7.Widget;
using Android.Support.V4.Widget;
using Android.Widget;
using Android.Util;
using Android.Graphics.Drawables;
using Android.Graphics;
using Android.Runtime;
using Android.Support.V4.View;
using Java.Util;
using Android.Content.Res;
using Android.Views;
using Android.App;
using Android.Support.V7.App;
using Android.Net;
using Java.Interop;
using Android.Preferences;
using lite.iscoutfmm2017.dalleno.Adaptors;
using lite.iscoutfmm2017.dalleno.Fragments;
using lite.iscoutfmm2017.dalleno.Helpers;
using lite.iscoutfmm2017.dalleno.ViewModels;
namespace lite.iscoutfmm2017.dalleno
{
    [global::Android.App.ActivityAttribute (Label = "MainScout", MainLauncher = false, Theme = "@style/ActionBarTheme", ConfigurationChanges = global::Android.Content.PM.ConfigChanges.Orientation | global::Android.Content.PM.ConfigChanges.ScreenSize)]
    public partial class MainScoutActivity : ActionBarActivity
    {
        /// <summary>
        /// Each zero-terminated string from the manager save-game block, paired with the byte
        /// offset of its first character inside that block; the name ID records point into it by
        /// that offset.
        /// </summary>
        public List<Names> names;
        /// <summary>
        /// ID-to-offset records for first, second and common names, read in the second pass over
        /// the file; each DataOffset is matched against an offset in names.
        /// </summary>
        public List<fNames> fnames;
        public List<sNames> snames;
        public List<cNames> cnames;

        /// <summary>
        /// Master Lists
        /// </summary>
        public List<FirstNames> FirstNames;
        /// <summary>
        /// Like FirstNames, these hold one entry per person whose name ID resolved, so the same ID
        /// can appear many times; lookups take the first match.
        /// </summary>
        public List<SecondNames> SecondNames;
        public List<CommonNames> CommonNames;
        /// <summary>
        /// Filled by MainListLoader and handed to the pager adaptor; after a load error both are
        /// empty. A person is added to nonPlayerPeople once for each scout, physio or non-playing
        /// record they have.
        /// </summary>
        public List<Person> playerPeople;
        public List<Person> nonPlayerPeople;
        public List<Player> Players;
        public List<NonPlayer> NonPlayers;
        /// <summary>
        /// Teams split by TeamType: 0 goes to clubList, any other value to nationList. Clubs and
        /// Nations end up referring to these same two lists.
        /// </summary>
        public List<Club> clubList;
        public List<Club> nationList;
        public List<Club> Clubs;
        public List<Club> Nations;

        private List<string> mLeftDataSet;
        private List<string> mRightDataSet;
        private List<string> MasterShortlist;

        public Person itemList;
        public Person listItem;

        /// <summary>
        /// Full path of the save file taken from the intent; savepath is its folder without the
        /// trailing slash.
        /// </summary>
        public string path;
        public string savepath;
        /// <summary>
        /// Summary of the manager and team from the save header, shown as a toast by the system row
        /// of the left menu.
        /// </summary>
        public string GS;
        /// <summary>
        /// String resource ID of the current page title, used to put the title back when a drawer
        /// closes.
        /// </summary>
        public int tabName;
        /// <summary>
        /// Game date as day of year and year, used to work out each person's age.
        /// </summary>
        public FMMDate gameDate;
        public bool setList;

        private Android.Support.V7.Widget.Toolbar mToolbar;
        private MyActionBarDrawerToggle mDrawerToggle;
        private DrawerLayout mDrawerLayout;
        private ListView mLeftDrawer, mRightDrawer;
        private ArrayAdapter mLeftAdapter, mRightAdapter;

        /// <summary>
        /// Built from the loaded lists; the filter menu item reaches the players page fragment
        /// through it.
        /// </summary>
        public ViewPagerFragmentAdaptor _Adaptor;
        private ViewPager _viewPager;

        protected override void OnCreate(Bundle bundle)
        {
            // The Java default locale and the resource configuration are switched to English (UK)
            // before anything loads, so resource strings resolve in that locale.
            Java.Util.Locale newLocale = new Java.Util.Locale("en", "GB");
            Java.Util.Locale.Default = newLocale;

            Android.Content.Res.Configuration config = new Android.Content.Res.Configuration { Locale = newLocale};

            BaseContext.Resources.UpdateConfiguration (config, BaseContext.Resources.DisplayMetrics);

            // SetPaths must come first because MainListLoader opens the file at path. Both run
            // before base.OnCreate and the layout, so the lists already exist when the pager
            // adaptor is built.
            SetPaths();

            MainListLoader();

            MasterShortlist = new List<string> ();

            base.OnCreate (bundle);

            // Set our view from the "main" layout resource
            SetContentView (Resource.Layout.activity_main);

            // Set toolbar
            mToolbar = FindViewById<Android.Support.V7.Widget.Toolbar> (Resource.Id.toolbar_actionbar);

            // Left and right menu 
            mDrawerLayout = FindViewById<DrawerLayout> (Resource.Id.drawer_layout);
            mLeftDrawer = FindViewById<ListView> (Resource.Id.drawer_left);
            mRightDrawer = FindViewById<ListView> (Resource.Id.drawer_right);

            mLeftDrawer.Tag = 0;
            mRightDrawer.Tag = 1;
            SetSupportActionBar (mToolbar);

            // The drawers must be looked up before these calls, which attach adaptors and click
            // handlers to them.
            SetLeftDraw ();
            SetRightDraw ();

            mDrawerToggle = new MyActionBarDrawerToggle (
                this,
                mDrawerLayout,
                Resource.String.openDrawer,
                Resource.String.closeDrawer);

            // The toggle listens for drawer slides and drives the navigation icon; SyncState makes
            // the icon match the current drawer state.
            mDrawerLayout.SetDrawerListener (mDrawerToggle);

            SupportActionBar.SetHomeButtonEnabled (true);
            SupportActionBar.SetDisplayShowTitleEnabled (true);
            SupportActionBar.SetDisplayHomeAsUpEnabled (true);

            mDrawerToggle.SyncState ();

            // Do a simple title - from String Resource
            if (bundle != null) {
                // DrawerState is written by OnSaveInstanceState. The pager setup below sets the
                // title again to the players page, so this choice only holds until then.
                if (bundle.GetString ("DrawerState") == "Opened") {
                    SupportActionBar.SetTitle (Resource.String.openDrawer);
                } else {
                    SupportActionBar.SetTitle (Resource.String.closeDrawer);
                }
            } else {
                SupportActionBar.SetTitle (Resource.String.closeDrawer);
            }

            _viewPager = FindViewById<ViewPager> (Resource.Id.viewpager);
            // With the three positions the page handler titles, a limit of two keeps every page's
            // fragment alive from any position.
            _viewPager.OffscreenPageLimit = 2;
            // The adaptor gets the save path and the two lists MainListLoader filled; after a load
            // error both lists are empty.
            _Adaptor = new ViewPagerFragmentAdaptor (SupportFragmentManager, path, playerPeople, nonPlayerPeople);
            _viewPager.Adapter = _Adaptor;
            SupportActionBar.SetTitle (Resource.String.titlePlayersTab);
            tabName = Resource.String.titlePlayersTab;

            // Each page change updates both the title and tabName; an unexpected position falls
            // back to the players title.
            _viewPager.PageSelected += (object sender, ViewPager.PageSelectedEventArgs e) =>
            {
                switch (e.Position)
                {
                    case 0:
                        SupportActionBar.SetTitle(Resource.String.titlePlayersTab);
                        tabName = Resource.String.titlePlayersTab;
                        break;
                    case 1:
                        SupportActionBar.SetTitle(Resource.String.titleNonPlayersTab);
                        tabName = Resource.String.titleNonPlayersTab;
                        break;
                    case 2:
                        SupportActionBar.SetTitle(Resource.String.titleClubsTab);
                        tabName = Resource.String.titleClubsTab;
                        break;
                    default:
                        SupportActionBar.SetTitle(Resource.String.titlePlayersTab);
                        tabName = Resource.String.titlePlayersTab;
                        break;
                }
            };
        }

        public void SetPaths ()
        {
            // The intent must carry a savePath extra that contains a '/'. For
            // /storage/saves/game.sav, savepath becomes /storage/saves. Without a '/', LastIndexOf
            // gives -1 and Substring throws.
            path = Intent.GetStringExtra ("savePath");
            savepath = path.Substring (0, path.LastIndexOf ('/'));
        }

        public void SetLeftDraw ()
        {
            // Rows are tuples of title, subtitle and a flag, rendered by SimpleListItem2Adaptor; a
            // click hands the row's string form to LeftItemClick.
            var list = LeftMenuItems ();
            mLeftAdapter = new SimpleListItem2Adaptor (this, list);
            mLeftDrawer.Adapter = mLeftAdapter;

            mLeftDrawer.ItemClick += (object sender, AdapterView.ItemClickEventArgs e) => {
                LeftItemClick (mLeftDrawer.GetItemAtPosition (e.Position).ToString ());
            };
        }

        public void SetRightDraw ()
        {
            // HelpItemClick rereads this same array and switches on the index, so the array order
            // decides what each help row does.
            mRightDataSet = new List<string> (Resources.GetStringArray (Resource.Array.help_array));
            mRightAdapter = new ArrayAdapter<string> (this, Android.Resource.Layout.SimpleListItem1, mRightDataSet);

            mRightDrawer.Adapter = mRightAdapter;

            mRightDrawer.ItemClick += (object sender, AdapterView.ItemClickEventArgs e) => {
                HelpItemClick (mRightDrawer.GetItemAtPosition (e.Position).ToString ());
            };
        }

        public List<Tuple<string, string, bool>> LeftMenuItems ()
        {
            // LeftItemClick switches on the index of these rows, so inserting or reordering one
            // changes the action it triggers: 0 and 1 purchase, 2 reloads, 3 shows the save
            // summary, 4 opens help.
            List<Tuple<string, string, bool>> rList = new List<Tuple<string, string, bool>> ();
            rList.Add (new Tuple<string, string, bool> (Resources.GetString (Resource.String.items), "Puchase Full Edition!", true)); //0
            rList.Add (new Tuple<string, string, bool> (Resources.GetString (Resource.String.options), Resources.GetString (Resource.String.premium), true)); // 1
            rList.Add (new Tuple<string, string, bool> (Resources.GetString (Resource.String.options), Resources.GetString (Resource.String.reload), false)); // 2
            rList.Add (new Tuple<string, string, bool> (Resources.GetString (Resource.String.system), Resources.GetString (Resource.String.desc_system), false)); // 3
            rList.Add (new Tuple<string, string, bool> (Resources.GetString (Resource.String.help), Resources.GetString (Resource.String.desc_help), false)); // 4
            return rList;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)

        {
            // Home closes the help drawer and puts the page title back, then lets the toggle open
            // or close the left drawer.
            switch (item.ItemId) {
                case Android.Resource.Id.Home:
                    // Pressing the selected item will fold up the containing drawer
                    mDrawerLayout.CloseDrawer (mRightDrawer);

                    SupportActionBar.SetTitle (tabName);
                    OnFragmentInteraction (tabName);
                    mDrawerToggle.OnOptionsItemSelected (item);
                    return true;
                case Resource.Id.ViewHelp:
                    // The help item toggles the right drawer; opening it also closes the left one
                    // so only one drawer shows.
                    if (mDrawerLayout.IsDrawerOpen (mRightDrawer)) {
                        mDrawerLayout.CloseDrawer (mRightDrawer);
                        SupportActionBar.SetTitle (tabName);
                        OnFragmentInteraction (tabName);
                    } else {
                        mDrawerLayout.OpenDrawer (mRightDrawer);
                        mDrawerLayout.CloseDrawer (mLeftDrawer);
                    }
                    return true;
                case Resource.Id.FilterMainList:
                    // Filtering only acts on the players page: the registered fragment at position
                    // 0 is cast to MainPlayerListFragment and its filters are opened.
                    if (_viewPager.CurrentItem == 0)
                        ((MainPlayerListFragment)_Adaptor.GetRegisteredFragment(0)).OpenFilters();
                    return true;

                default:
                    return base.OnOptionsItemSelected(item);
            }
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            // Adds the Main menu items that OnOptionsItemSelected handles.
            MenuInflater.Inflate (Resource.Menu.Main, menu);
            return base.OnCreateOptionsMenu (menu);
        }

        protected override void OnSaveInstanceState (Bundle outState)
        {
            // Only the left drawer's state is recorded; OnCreate reads it back under DrawerState.
            if (mDrawerLayout.IsDrawerOpen ((int)GravityFlags.Left)) {
                outState.PutString ("DrawerState", "Opened");
            } else {
                outState.PutString ("DrawerState", "Closed");
            }
            base.OnSaveInstanceState (outState);
        }

        protected override void OnPostCreate (Bundle savedInstanceState)
        {
            base.OnPostCreate (savedInstanceState);

            // Runs again after the state restore so the navigation icon matches whether the drawer
            // is open.
            mDrawerToggle.SyncState ();
        }

        public override void OnConfigurationChanged (Configuration newConfig)
        {
            // The activity attribute declares orientation and screen size changes, so the activity
            // is not recreated for them and MainListLoader does not rerun; the toggle is told
            // about the new configuration instead.
            base.OnConfigurationChanged (newConfig);
            mDrawerToggle.OnConfigurationChanged (newConfig);

        }

        public override bool OnKeyDown (Keycode keyCode, KeyEvent e)
        {
            // Back is consumed so it does not close the activity; every other key returns false
            // without calling the base class.
            if (e.KeyCode == Keycode.Back)                     // desired test
                return true;      // stop other processing (ie onKeyUp), change to false for normal behavior 
            else
                return false;
        }

        public void Reload ()
        {

            // Finishes this activity and opens MainFilePickerActivity, so a save is chosen and
            // loaded again from scratch.
            Finish ();
            Intent intent = new Intent (this, typeof(MainFilePickerActivity));
            StartActivity (intent);
        }

        /// <summary>
        /// The drawer passes the row's text, so its index in LeftMenuItems picks the action.
        /// </summary>
        public void LeftItemClick (string str)
        {
            // FindIndex gives -1 when no row's string matches, and no case handles that, so the
            // click does nothing.
            switch (LeftMenuItems ().FindIndex (i => i.ToString () == str)) {
                case 0:
                case 1:
                    PurchaseFullEditionClick (this, EventArgs.Empty);
                    break;
                case 2:
                    Reload ();
                    break;
                case 3:
                    // GS is the manager and team summary built from the save header.
                    Toast.MakeText (this, GS, ToastLength.Long).Show ();
                    break;
                case 4:
                    mDrawerLayout.OpenDrawer (mRightDrawer);
                    mDrawerLayout.CloseDrawer (mLeftDrawer);
                    break;
            }
        }

        public void HelpItemClick (string str)
        {
            // The clicked text is looked up in the same help array the drawer was filled from.
            // Index 0 opens the tutorial page in a browser, 1 shows the about layout in a dialog,
            // 2 starts an email, and any other index does nothing.
            List<string> help_items = new List<string> (Resources.GetStringArray (Resource.Array.help_array));
            var position = help_items.IndexOf (str);
            switch (position) {
                case 0:
                    Android.Net.Uri uri = Android.Net.Uri.Parse ("http://appsite.example/Tutorials/tutorial2016.aspx");
                    Intent intent = new Intent (Intent.ActionView, uri);
                    StartActivity (intent);
                    break;
                case 1:
				Android.App.AlertDialog.Builder builder = new Android.App.AlertDialog.Builder (this);

                // The about layout is inflated without a parent because the dialog hosts it.
                builder.SetView(LayoutInflater.Inflate(Resource.Layout.frag_about, null));
                builder.Create().Show();
                    break;
                case 2:
                    Intent Emailintent = new Intent (Intent.ActionSend);
                    // The message/rfc822 type and the chooser let the user pick a mail app; if
                    // starting it throws, a toast is shown instead.
                    Emailintent.SetType ("message/rfc822");
                    Emailintent.PutExtra (Intent.ExtraEmail, new [] { "info@appsite.example" });
                    Emailintent.PutExtra (Intent.ExtraSubject, "FMM 2017 Scout Help");
                    try {
                        StartActivity (Intent.CreateChooser (Emailintent, "Send mail..."));
                    } catch (System.Exception) {
                        Toast.MakeText (this, "There are no email clients installed.", ToastLength.Long).Show ();
                    }
                    break;
            }          
        }

        public void OnFragmentInteraction (int title)
        {
            // Sets the action bar title from a string resource ID; the menu handlers use it to
            // restore the current page title.
            SupportActionBar.SetTitle (title);
        }

        /// <summary>
        /// The game's date as birth dates count it: the day of the year, then the year.
        /// </summary>
        static FMMDate GameDateOf (string day, string month, string year)
        {
            // Each part is parsed with Convert.ToInt16. A day and month that don't form a real
            // date make the DateTime constructor throw, and nothing here catches that.
            return new FMMDate ((short)new DateTime (Convert.ToInt16 (year), Convert.ToInt16 (month), Convert.ToInt16 (day)).DayOfYear, Convert.ToInt16 (year));
        }

        /// <summary>
        /// Reads the save in two passes. The first walks the header, the string block and each
        /// counted section in file order, so every read must match the layout. The second reopens
        /// the file and locates the name tables. Everything is then joined into Person display
        /// fields.
        /// </summary>
        public void MainListLoader ()
        {
            using BinaryReader file = new BinaryReader (File.Open (path, FileMode.Open), Encoding.GetEncoding (1252));
            // The first 256 bytes are header text holding the game date, the manager name and the
            // managed team.
            byte[] headerdata = file.ReadBytes (256);
            // These header numbers are read only to move the reader forward; none of them is used
            // later.
            int HEADERSIZE = file.ReadInt32 ();
            int PWINT4 = file.ReadInt32 ();
            short PSINT2 = file.ReadInt16 ();

            string headerstring = Encoding.GetEncoding (1252).GetString (headerdata);

            int PORIGSAVEOFFSET = file.ReadInt32 ();

            // The date is taken as the nine characters before the first " - ". The start is
            // clamped at 0 when the prefix is short. The header must contain " - ", or gdEnd is -1
            // and Substring throws.
            int gdStart = headerstring.IndexOf (" - ") - 9;
            int gdEnd = headerstring.IndexOf (" - ");

            if (gdStart < 0) {
                gdStart = 0;
            }

            string substr = headerstring.Substring (gdStart, gdEnd - gdStart);

            // Separators '/', '-' and '.' are accepted. Each branch rewrites substr with '/',
            // which the later checks don't match, so only one branch applies. For " 12/08/17" Day
            // is 224, the day of the year that 12 August is, as birth dates count it, and Year is
            // 2017; Convert tolerates the leading space.
            if (substr.Contains ('/')) {
                string[] dateParts = substr.Split ('/');
                string day = dateParts [0];
                string month = dateParts [1];
                string shortYear = dateParts [2];
                string year = "20" + shortYear;

                substr = day + "/" + month + "/" + year;

                gameDate = GameDateOf (day, month, year);
            }

            if (substr.Contains ('-')) {
                string[] dateParts = substr.Split ('-');
                string day = dateParts [0];
                string month = dateParts [1];
                string shortYear = dateParts [2];
                string year = "20" + shortYear;

                substr = day + "/" + month + "/" + year;

                gameDate = GameDateOf (day, month, year);
            }

            if (substr.Contains ('.')) {
                string[] dateParts = substr.Split ('.');
                string day = dateParts [0];
                string month = dateParts [1];
                string shortYear = dateParts [2];
                string year = "20" + shortYear;

                substr = day + "/" + month + "/" + year;

                gameDate = GameDateOf (day, month, year);
            }

            // gameDate is set only by the branches above, so the header date must use one of the
            // three separators. Day and year are stored in shared preferences under ingameday and
            // ingameyear.
            SharedHelpers.SetPreferences ("ingameday", gameDate.Day);
            SharedHelpers.SetPreferences ("ingameyear", gameDate.Year);

            // For a header like "12/08/17 - Jo Bloggs (Town FC)", the manager runs from the space
            // after the dash to just before the space ahead of '('. That gives " Jo Bloggs" with a
            // leading space, and the team is "Town FC".
            int hmStart = headerstring.IndexOf (" - ") + 2;
            int hmEnd = headerstring.IndexOf ('(') - 1;

            int tmStart = headerstring.IndexOf ('(') + 1;
            int tmEnd = headerstring.IndexOf (')');

            string humanmanager = headerstring.Substring (hmStart, hmEnd - hmStart);
            string teamyourmanaging = headerstring.Substring (tmStart, tmEnd - tmStart);

            GS = "Save Game Manager: " + humanmanager + " | Team Managing: " + teamyourmanaging;

            // This value and the flags below are read in order only to advance past them; their
            // values are not used later.
            file.ReadInt16 ();

            var world_cup_controlled = file.ReadByte ();
            var started_laptop = file.ReadBoolean ();
            var world_cup_held = file.ReadByte ();
            var human_intelligence_boost = file.ReadByte ();

            var human_physio_boost = file.ReadInt16 ();
            var suspended_laptop = file.ReadByte ();
            var set_wants_scouting = file.ReadBoolean ();
            var no_AI_relations = file.ReadByte ();
            var transfer_period_held = file.ReadByte ();
            var new_players_created = file.ReadByte ();

            var retirees_cut_count = file.ReadInt16 ();
            var season_start_year = file.ReadInt16 ();
            var allow_loan_auto_ins = file.ReadByte ();
            var max_loan_auto_ins = file.ReadByte ();
            var set_AI_dynamics = file.ReadByte ();
            var YP_list_preference = file.ReadByte ();
            var allow_players_available = file.ReadByte ();

            // Human Manager Save Game Details

            int POFFSETHUMANSAVEGAME = file.ReadInt32 ();
            int i = 0;
            int u = 0;
            int zeroOffset = 0;
            string strCurrent = string.Empty;
            names = new List<Names> ();

            // Builds names from the block. Bytes collect into strCurrent until a zero byte, and
            // the entry's offset is the zero's position minus the text length, which is where its
            // first byte sits. For the bytes J o 0 B o 0, "Jo" gets offset 0 and "Bo" gets offset
            // 3. Two zeros in a row add an empty name, and bytes after the last zero are dropped.
            while (i < POFFSETHUMANSAVEGAME) {
                byte b = file.ReadByte ();
                if (b == 0x00) {
                    zeroOffset = i;
                }
                if (b != 0x00) {
                    strCurrent = strCurrent + ((char)b);
                } else {
                    var offset = zeroOffset - strCurrent.Length;

                    names.Add (new Names
                    {
                        name = strCurrent,
                        offset = offset
                    });

                    strCurrent = string.Empty;
                }
                i++;
            }
            //Character --> 0 / 0x00

            file.ReadBytes (9);
            // Unknown
            var playerctr = file.ReadInt16 ();
            file.ReadByte ();

            var allPeople = new List<Person> ();

            // Each section is nine skipped bytes, a count, then that many records, and each
            // constructor reads its own record from the shared reader. allPeople keeps file order,
            // which ManagerID, FavouritePerson and DislikedPerson later use as an index.
            for (u = 0; playerctr > u; u++) {
                Person per = new Person (file);
                allPeople.Add (per);
            }

            file.ReadBytes (9);
            // Unknown
            var pmdata_count = file.ReadInt16 ();
            Players = new List<Player> ();
            var POFFSETPMDATA = file.BaseStream.Position;

            for (u = 0; pmdata_count > u; u++) {
                Player ply = new Player (file);
                Players.Add (ply);

            }

            file.ReadBytes (9);
            // Unknown
            var npmdata_count = file.ReadInt16 ();
            NonPlayers = new List<NonPlayer> ();
            var POFFSETNPMDATA = file.BaseStream.Position;

            for (u = 0; npmdata_count > u; u++) {
                NonPlayer nplm = new NonPlayer (file);
                NonPlayers.Add (nplm);
            }

            file.ReadBytes (9);
            //Unknown
            var coach_count = file.ReadInt16 ();
            var coached_data = new List<Coach> ();
            var POFFSETCOACH = file.BaseStream.Position;

            for (u = 0; coach_count > u; u++) {
                Coach cch = new Coach (file);
                coached_data.Add (cch);
            }

            file.ReadBytes (9);
            // Unknown
            var scout_count = file.ReadInt16 ();
            var scout_data = new List<Scouts> ();
            var POFFSETSCOUTING = file.BaseStream.Position;

            for (u = 0; scout_count > u; u++) {
                Scouts sct = new Scouts (file);
                scout_data.Add (sct);
            }

            file.ReadBytes (9);
            //Unknown
            var physio_count = file.ReadInt16 ();
            var physio_data = new List<Physio> ();
            var POFFSETPHYSIO = file.BaseStream.Position;

            for (u = 0; physio_count > u; u++) {
                Physio phy = new Physio (file);
                physio_data.Add (phy);
            }

            file.ReadBytes (9);
            //Unknown
            var stage_count = file.ReadInt32 ();
            var stage_data = new List<StageNames> ();
            var POFFSETSTAGEDATA = file.BaseStream.Position;

            for (u = 0; stage_count > u; u++) {
                StageNames stg = new StageNames (file);
                stage_data.Add (stg);
            }

            // Seven bytes, not nine, come before the team count.
            file.ReadBytes (7);
            //Unknown
            short teamctr = file.ReadInt16 ();

            var clubdata = new List<Club> ();

            for (u = 0; teamctr > u; u ++) {
                Club clb = new Club (file);
                clubdata.Add (clb);
            }

            // Closed before the same path is reopened for the name-table search.
            file.Close ();

            List<int> offsetlocations = null;

            using (BinaryReader b = new BinaryReader (
                     File.Open (path, FileMode.Open), Encoding.GetEncoding (1252))) {
                // Reads at most the first 10,000,000 bytes; a shorter file is read whole. The
                // search covers only what was read.
                byte[] bytes = b.ReadBytes (10000000);

                string[] managerWords = humanmanager.Split (' ');
                // Index 1 because humanmanager starts with a space: " Jo Bloggs" splits into "",
                // "Jo" and "Bloggs".
                string managerFirstWord = managerWords [1];

                // Windows-1252 maps each byte to one char, so a match's string index is also its
                // byte offset in the file.
                offsetlocations = (from Match m in Regex.Matches(Encoding.GetEncoding(1252).GetString(bytes), Regex.Escape (managerFirstWord))
                                   select m.Index).ToList<int> ();

                // The name tables are read from the last occurrence of the word, after skipping
                // 110 and then 9 bytes. Max throws if the word never occurs.
                b.BaseStream.Position = offsetlocations.Max ();
                b.ReadBytes (110);
                b.ReadBytes (9);

                snames = new List<sNames> ();
                // Second, first and common name records follow in that order, each with nine
                // skipped bytes before its count.
                int plmcount = b.ReadInt16 ();
                var POFFSETSNAME = b.BaseStream.Position;


                for (u = 0; plmcount > u; u++) {
                    sNames snms = new sNames (b);
                    snames.Add (snms);
                }

                b.ReadBytes (9);
                // Unknown
                int fplcount = b.ReadInt16 ();
                fnames = new List<fNames> ();
                var POFFSETFNAME = b.BaseStream.Position;

                for (u = 0; fplcount > u; u++) {
                    fNames fnms = new fNames (b);
                    fnames.Add (fnms);
                }

                b.ReadBytes (9);
                // Unknown
                int cplcount = b.ReadInt16 ();
                cnames = new List<cNames> ();
                var POFFSETCNAME = b.BaseStream.Position;

                for (u = 0; cplcount > u; u++) {
                    cNames cnms = new cNames (b);
                    cnames.Add (cnms);
                }

                b.Close ();
            }

            // Two joins: a person's FirstNameID picks an fNames record, and that record's
            // DataOffset picks the string in names with the same offset. People who share a first
            // name produce repeated entries.
            FirstNames = (from fnOffset in (from ppl in allPeople
                                            join fn in fnames on ppl.FirstNameID equals fn.ID
                                            select new {
                    DataOffset = fn.DataOffset,
                    ID = fn.ID
                })
                join nm in names on fnOffset.DataOffset equals nm.offset
                select new FirstNames {
                FirstNameID = fnOffset.ID,
                Fname = nm.name }).ToList ();

            SecondNames = (from snDataoffsets in (from ppl in allPeople
                                                  join sn in snames on ppl.SecondNameID equals sn.ID
                               select new {
                    ID = sn.ID,
                    data_offset = sn.DataOffset
                })
                join nm in names
                    on snDataoffsets.data_offset equals nm.offset
                select new SecondNames {
                    SecondNameID = snDataoffsets.ID,
                    Sname = nm.name
                }).ToList ();

            CommonNames = (from cnDataoffsets in (from ppl in allPeople
                                                  join cn in cnames on ppl.CommonNameID equals cn.ID
                               select new {
                    ID = cn.ID,
                    DataOffset = cn.DataOffset
                })
                join nm in names on cnDataoffsets.DataOffset equals nm.offset
                select new CommonNames {
                    CommonNameID = cnDataoffsets.ID,
                    Cname = nm.name
                }).ToList ();

            var count = 0;

            try 
            {
                // Find returns null when an ID did not resolve. A missing second name, or a
                // missing first name whose ID is not -1, makes the dereference throw into the
                // catch below.
                foreach (Person p in allPeople)
                {
                    FirstNames fName = FirstNames.Find(x => x.FirstNameID == p.FirstNameID);
                    SecondNames sName = SecondNames.Find(x => x.SecondNameID == p.SecondNameID);
                    CommonNames cName = CommonNames.Find(x => x.CommonNameID == p.CommonNameID);

                    if (p.FirstNameID != -1)
                    {
                        p.FirstName = fName.Fname;
                    }
                    else {
                        p.FirstName = String.Empty;
                    }

                    p.SecondName = sName.Sname;

                    // With a common name, FullName is just that name and CommonName becomes
                    // Jo "JB" Bloggs. Without one, FullName is "Jo Bloggs".
                    if (cName == null)
                    {
                        p.FullName = p.FirstName + " " + sName.Sname;
                    }
                    else {
                        p.CommonName = p.FirstName + " \"" + cName.Cname + "\" " + sName.Sname;
                        p.FullName = cName.Cname;
                    }

                }

            }
            catch { 
                // On failure this returns before clubs and staff are read, and the pager adaptor
                // gets empty player and non-player lists.
                playerPeople = new List<Person> ();
                nonPlayerPeople = new List<Person> ();
                Toast.MakeText (this, "Load Error. One of the following issues:\n-Human manager name to short\n-First Name/Surname is the same.\n-Save is corrupted.\nLoad Failed.", ToastLength.Long).Show ();
                return;
            }


            foreach (Coach cch in coached_data) {
                // Enum.GetName returns null for a value with no member, and that becomes N/A.
                cch.CoachingTypeString = Enum.GetName (typeof (Helpers.Enums.CoachRoles), cch.CoachingType) ?? "N/A";
                cch.CoachingBadgeString = Enum.GetName (typeof (Helpers.Enums.CoachBadge), cch.CoachingBadge) ?? "N/A";
                cch.CoachingAptitudeString = Enum.GetName (typeof (Helpers.Enums.CoachAptitude), cch.CoachingAptitude) ?? "N/A";
                cch.CoachingTypeShortString = Enum.GetName (typeof (Helpers.Enums.CoachShortRoles), cch.CoachingType) ?? "N/A";
                // The short badge is the first character of the badge text, such as N for N/A.
                cch.CoachingBadgeShortString = cch.CoachingBadgeString.FirstOrDefault ().ToString ();
                cch.CoachingAptitudeShortString = Enum.GetName (typeof (Helpers.Enums.CoachShortAptitude), cch.CoachingAptitude) ?? "N/A";

            }

            foreach (Scouts sct in scout_data) {
                sct.CoachingBadgeString = Enum.GetName (typeof (Helpers.Enums.CoachBadge), sct.CoachingBadge) ?? "N/A";
                sct.SpecialismString = Enum.GetName (typeof (Helpers.Enums.ScoutRoles), sct.Specialism) ?? "N/A";
                sct.CoachingBadgeShortString = sct.CoachingBadgeString.FirstOrDefault ().ToString ();
                // The description from Utils.GetDescription replaces the enum name in
                // SpecialismString; the short form reads the same value through ScoutShortRoles.
                sct.SpecialismString = Utils.GetDescription ((Helpers.Enums.ScoutRoles)sct.Specialism) ?? "N/A";
                sct.SpecialismShortString = Utils.GetDescription ((Helpers.Enums.ScoutShortRoles)sct.Specialism) ?? "N/A";
            }

            foreach (Physio phy in physio_data) {
                phy.CoachingBadgeString = Enum.GetName (typeof (Helpers.Enums.CoachBadge), phy.CoachingBadge) ?? "N/A";
                phy.SpecialismString = Enum.GetName (typeof (Helpers.Enums.PhysioRoles), phy.Specialism) ?? "N/A";
                phy.CoachingBadgeShortString = phy.CoachingBadgeString.FirstOrDefault ().ToString ();
                phy.SpecialismString = Utils.GetDescription ((Helpers.Enums.PhysioRoles)phy.Specialism) ?? "N/A";
                phy.SpecialismShortString = Utils.GetDescription ((Helpers.Enums.PhysioShortRoles)phy.Specialism) ?? "N/A";
            }

            clubList = new List<Club>();
            nationList = new List<Club> ();

            foreach (Club clb in clubdata) {               
                // ManagerID is a position in allPeople, and the team keeps that person's FullName.
                // TeamType 0 marks a club; any other value marks a nation.
                if (clb.ManagerID != -1) {
                    clb.Manager = allPeople [clb.ManagerID].FullName;
                }

                if (clb.TeamType == 0) {
                    clubList.Add (clb);
                } else {
                    nationList.Add (clb);
                }
            }

            foreach (Club team in clubdata)
            {
                // Each team's nationality is the short name of the first nation with the same
                // Nation value, and -1 means none. The Ireland (pre-1922) entry keeps its full
                // name instead.
                Club nation = nationList.Find(pl => pl.Nation == team.Nation);

                if (team.Nation == -1 ) 
                {
                    team.NationalityName = String.Empty;
                }
                else 
                {
                    team.NationalityName = nation.ShortName;

                    if (nation.Name == "Ireland(Pre - 1922)") 
                    {
                        team.NationalityName = "Ireland(Pre - 1922)";
                    }
                }
            }

            playerPeople = new List<Person> ();
            nonPlayerPeople = new List<Person> ();

            foreach (Person person in allPeople) {

                person.ClubRoleName = Utils.GetDescription ((Helpers.Enums.PeopleRoles)person.ClubJob);
                person.ClubRoleShortName = Utils.GetDescription ((Helpers.Enums.PeopleShortRoles)person.ClubJob);

                // Coach, scout and physio records are found by ID. A person with more than one of
                // these ends with the staff view model of the last one assigned. Coaches are added
                // to nonPlayerPeople only through a non-playing record.
                if (person.CoachID != -1) {
                    person.CoachData = coached_data.Find(ch => ch.CoachID == person.CoachID);
                    person.StaffViewModel = new StaffViewModel ();
                    person.StaffViewModel.StaffType = person.CoachData.CoachingTypeShortString;
                    person.StaffViewModel.StaffBadge = person.CoachData.CoachingBadgeShortString;
                }

                if (person.ScoutId != -1) {
                    person.ScoutData = scout_data.Find(s => s.ScoutId == person.ScoutId);
                    person.StaffViewModel = new StaffViewModel ();
                    person.StaffViewModel.StaffType = person.ScoutData.SpecialismShortString;
                    person.StaffViewModel.StaffBadge = person.ScoutData.CoachingBadgeShortString;
                    nonPlayerPeople.Add (person);
                }

                if (person.PhysioId != -1) {
                    person.PhysioData = physio_data.Find(p => p.PhysioId == person.PhysioId);
                    person.StaffViewModel = new StaffViewModel ();
                    person.StaffViewModel.StaffType = person.PhysioData.SpecialismShortString;
                    person.StaffViewModel.StaffBadge = person.PhysioData.CoachingBadgeShortString;
                    nonPlayerPeople.Add (person);
                }


                // Only people with playing data go to playerPeople; the position, foot and value
                // fields below rely on PlayingData having been found.
                if (person.PlayingDataID != -1) {
                    person.PlayingData = Players.Find (pl => pl.ID == person.PlayingDataID);
                    playerPeople.Add (person);
                }


                if (person.NonPlayingDataID != -1) {
                    person.NonPlayingData = NonPlayers.Find (npl => npl.ID == person.NonPlayingDataID);
                    nonPlayerPeople.Add (person);
                }

                // Lists each position rated above 15. Codes are joined by commas, but a side
                // sharing a prefix already present is merged into it. With DefenderLeft 17,
                // DefenderRight 16, WingBackLeft 16 and Striker 18, the result is DLR,WBL/ST, with
                // the striker joined by a slash.
                if (person.PlayingDataID != -1) {
                    String position = "";
                    sbyte skill = 15;
                    if (person.PlayingData.Goalkeeper > skill) {
                        position += "GK";
                    }
                    if (person.PlayingData.Sweeper > skill) {
                        if (position != "")
                            position += ",";
                        position += "SW";
                    }
                    if (person.PlayingData.DefenderLeft > skill) {
                        if (position != "")
                            position += ",";
                        position += "DL";
                    }
                    if (person.PlayingData.DefenderRight > skill) {
                        if (position != "" && !position.Contains ("D"))
                            position += ",";
                        if (position.Contains ("D"))
                            position += "R";
                        else
                            position += "DR";
                    }
                    if (person.PlayingData.DefenderCenter > skill) {
                        if (position != "" && !position.Contains ("D"))
                            position += ",";
                        if (position.Contains ("D"))
                            position += "C";
                        else
                            position += "DC";
                    }
                    if (person.PlayingData.DefensiveMidfielder > skill) {
                        if (position != "")
                            position += ",";
                        position += "DM";
                    }
                    if (person.PlayingData.WingBackLeft > skill) {
                        if (position != "")
                            position += ",";
                        position += "WBL";
                    }
                    if (person.PlayingData.WingBackRight > skill) {
                        if (position != "" && !position.Contains ("WBL"))
                            position += ",";
                        if (position.Contains ("WBL"))
                            position += "R";
                        else
                            position += "WBR";
                    }
                    if (person.PlayingData.MidfielderLeft > skill) {
                        if (position != "")
                            position += ",";
                        position += "ML";
                    }
                    if (person.PlayingData.MidfielderRight > skill) {
                        if (position != "" && !position.Contains ("ML"))
                            position += ",";
                        if (position.Contains ("ML"))
                            position += "R";
                        else
                            position += "MR";
                    }
                    if (person.PlayingData.MidfielderCenter > skill) {
                        if (position != "" && !position.Contains ("ML") && !position.Contains ("MR"))
                            position += ",";
                        if (position.Contains ("ML") || position.Contains ("MR"))
                            position += "C";
                        else
                            position += "MC";
                    }
                    if (person.PlayingData.AttackingMidfielderLeft > skill) {
                        if (position != "")
                            position += ",";
                        position += "AML";
                    }
                    if (person.PlayingData.AttackingMidfielderRight > skill) {
                        if (position != "" && !position.Contains ("AML"))
                            position += ",";
                        if (position.Contains ("AML"))
                            position += "R";
                        else
                            position += "AMR";
                    }
                    if (person.PlayingData.AttackingMidfielderCenter > skill) {
                        if (position != "" && !position.Contains ("AML") && !position.Contains ("AMR"))
                            position += ",";
                        if (position.Contains ("AML") || position.Contains ("AMR"))
                            position += "C";
                        else
                            position += "AMC";
                    }
                    if (person.PlayingData.Striker > skill) {
                        if (position != "")
                            position += "/";
                        position += "ST";
                    }

                    // Later checks override earlier ones. Right 20 with Left 3 gives right only,
                    // and Right 18 with Left 10 gives mostly right. Both above 17 gives both.
                    // Right 18 with Left 7 matches nothing, so the field stays empty.
                    person.BestFoot = "";

                    if (person.PlayingData.RightFoot >= 18 && person.PlayingData.LeftFoot <= 5) {
                        person.BestFoot = GetString (Resource.String.ShortFootStatusRightFoot);
                    }

                    if (person.PlayingData.LeftFoot >= 18 && person.PlayingData.RightFoot <= 5) {
                        person.BestFoot = GetString (Resource.String.ShortFootStatusLeftFoot);
                    }

                    if (person.PlayingData.RightFoot >= 18 && person.PlayingData.LeftFoot >= 10) {
                        person.BestFoot = GetString (Resource.String.ShortFootStatusMostlyRight);
                    }

                    if (person.PlayingData.LeftFoot >= 18 && person.PlayingData.RightFoot >= 10) {
                        person.BestFoot = GetString (Resource.String.ShortFootStatusMostlyLeft);
                    }

                    if (person.PlayingData.LeftFoot > 17 && person.PlayingData.RightFoot > 17) {
                        person.BestFoot = GetString (Resource.String.ShortFootStatusBoth);
                    }

                    person.ScoutPosition = position;
                }

                if (person.PlayingDataID != -1) {       

                    person.RightFoot = person.PlayingData.RightFoot;                    
                    person.LeftFoot = person.PlayingData.LeftFoot;
                    person.CA = person.PlayingData.CurrentAbility;
                    person.PA = person.PlayingData.PotentialAbility;

                    // Values of a million or more are shown in millions to two decimals, so
                    // 2,345,678 becomes 2.35M. Smaller values round to thousands, so 750,000
                    // becomes 750K.
                    if (person.Value >= 1000000) {
                        person.shortValue = Math.Round (person.Value / 1000000.0, 2) + "M";
                    } else {
                        person.shortValue = Math.Round (person.Value / 1000.0, 0) + "K";
                    }
                }

                if (person.ClubContracted != -1) {
                    // Short names are cut at the first NUL to drop padding. The club is found here
                    // by matching ID, while NationClubContracted below indexes clubdata by
                    // position.
                    person.ClubName = clubdata.Find (c => c.ID == person.ClubContracted).ShortName.Split (new[] { '\0' }, StringSplitOptions.RemoveEmptyEntries) [0];
                }

                if (person.FavouriteClub != -1) {
                    person.FavouriteClubName = clubdata.Find (c => c.ID == person.FavouriteClub).ShortName.Split (new[] { '\0' }, StringSplitOptions.RemoveEmptyEntries) [0];
                }

                if (person.DateOfBirth.Day != -1 && person.DateOfBirth.Year != -1)
                {
                    // Age is the gap in years, less one when the birthday's day of year is still
                    // ahead. With the game on day 224 of 2017 and a birth on day 300 of 1990, age
                    // is 26.
                    var age = gameDate.Year - person.DateOfBirth.Year;

                    if (gameDate.Day - person.DateOfBirth.Day < 0)
                    {
                        age--;
                    }

                    person.Age = age;
                }

                // Nationality is a position in nationList; the value 235 reads the entry before
                // it.
                if (person.Nationality == 235)
                {
                    person.NationalityName = nationList[person.Nationality - 1].ShortName.Split(new[] { '\0' }, StringSplitOptions.RemoveEmptyEntries)[0];
                }
                else {
                    person.NationalityName = nationList[person.Nationality].ShortName.Split(new[] { '\0' }, StringSplitOptions.RemoveEmptyEntries)[0];
                }

                if (person.SecondNationality != -1) {
                    person.SecondNationalityName = nationList [person.SecondNationality].ShortName.Split (new[] { '\0' }, StringSplitOptions.RemoveEmptyEntries) [0];
                }

                if (person.NationClubContracted != -1) {
                    person.NationName = clubdata [person.NationClubContracted].ShortName.Split (new[] { '\0' }, StringSplitOptions.RemoveEmptyEntries) [0];
                }

                if (person.FavouritePerson != -1) {
                    person.FavouritePersonName = allPeople [person.FavouritePerson].FullName.Split (new[] { '\0' }, StringSplitOptions.RemoveEmptyEntries) [0];
                }

                if (person.DislikedPerson != -1) {
                    // A failed disliked-person lookup is counted and leaves DislikedPersonName
                    // unset instead of ending the load.
                    try
                    {
                        person.DislikedPersonName = allPeople [person.DislikedPerson].FullName.Split (new[] { '\0' }, StringSplitOptions.RemoveEmptyEntries) [0];
                    }
                    catch {
                        count = count + 1;
                    }
                }
            }

            // Clubs and Nations refer to the same lists as clubList and nationList.
            Clubs = clubList;
            Nations = nationList;
        }


		protected override void OnResume()
		{
			base.OnResume();
		}
		protected override void OnRestart()
		{
			base.OnRestart();
			// Coming back to this activity after it was stopped, for example from a browser or
			// mail app opened from a menu, finishes it and returns to the file picker.
			Reload();
		}
		private void PurchaseFullEditionClick(object sender, EventArgs e)
		{
			// Opens the full edition page in a browser; left menu rows 0 and 1 both lead here.
			var uri = Android.Net.Uri.Parse("http://appsite.example/Apps/redirect2017.html");
			var intent = new Intent(Intent.ActionView, uri);
			StartActivity(intent);
		}
    }
}
