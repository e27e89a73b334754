/*
 * Shows a list of people under a header row, lets the user narrow it by a name substring, and
 * opens a details dialog for a tapped row. PlayerPeople holds the full list. Applying a filter
 * builds filterList, points the adapter at it and sets setList, and resetting points the adapter
 * back at PlayerPeople. OnListItemClick reads setList to pick the list the adapter shows, so the
 * two must change together. Four upgrade buttons each open the same web page.
 */
namespace lite.iscoutfmm2017.dalleno.Fragments
{
    using Adaptors;
    using Java.Util;
    using Android.Support.V4.App;
    using Android.Content;
    using Android.OS;
    using Android.Views;
    using Android.Widget;
    using FMMObjects;
    using FMMUtils;
    using System.Collections.Generic;
    using System;
    using System.Linq;

    public partial class MainPlayerListFragment : Fragment
    {
        /// <summary>
        /// True while the filter section is shown: OpenFilters sets it, and both filter buttons
        /// clear it.
        /// </summary>
        public bool filterVis;
        public ListView listView;
        public View view;
        string path;
        /// <summary>
        /// Tells OnListItemClick which list backs the adapter: true after Apply, false after Reset.
        /// </summary>
        public bool setList;
        public List<Person> PlayerPeople;
        /// <summary>
        /// Is PlayerPeople itself when Apply runs with an empty name, and a new list otherwise.
        /// </summary>
        public List<Person> filterList;
        public ListView sListView;
        public EditText inputName;

        /// <summary>
        /// Keeps the caller's list by reference, so changes the caller makes to it appear the next
        /// time an adapter is built from it.
        /// </summary>
        public MainPlayerListFragment(List<Person> playerPeople)
        {
            this.PlayerPeople = playerPeople;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The layout keeps the filter section hidden until OpenFilters shows it.
            this.view = inflater.Inflate(Resource.Layout.frag_player_list, container, false);
            // Must run before SetListViewClick, which subscribes to the listView assigned here.
            SetListView();
            SetListViewClick(inflater);
            this.view.FindViewById<Button>(Resource.Id.btnApplyFilter).Click += OnApplyFilterClick;
            this.view.FindViewById<Button>(Resource.Id.btnResetFilter).Click += OnResetFilterClick;
            this.view.FindViewById<Button>(Resource.Id.btnUpgrade).Click += OnUpgradeClick;
            this.view.FindViewById<Button>(Resource.Id.btnUpgrade2).Click += OnUpgradeButton2Click;
            this.view.FindViewById<Button>(Resource.Id.btnUpgrade3).Click += OnUpgradeButton3Click;
            this.view.FindViewById<Button>(Resource.Id.btnUpgrade4).Click += OnUpgradeButton4Click;
            return this.view;
        }

        /// <summary>
        /// Shows the tapped person's details that the row leaves out. Position 0 is the header,
        /// so the person is one place lower in the list shown.
        /// </summary>
        private void OnListItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            if (e.Position < 1)
            {
                return;
            }
            // Position 3, for example, maps to index 2 of the list the adapter was built from.
            Person person = (this.setList ? this.filterList : this.PlayerPeople)[e.Position - 1];
            string nationality = person.NationalityName;
            // The second nationality is appended after " / " only when its name is set; otherwise
            // only the first shows.
            if (person.SecondNationalityName != null)
            {
                nationality += " / " + person.SecondNationalityName;
            }
            // Value and Wage appear as stored, already scaled by the Person reader; a null
            // ClubRoleName shows as nothing inside the brackets.
            new Android.App.AlertDialog.Builder(base.Activity)
                .SetTitle(person.FullName)
                .SetMessage("Common name: " + (person.CommonName ?? "-")
                    + "\nPosition: " + person.ScoutPosition
                    + "\nBest foot: " + person.BestFoot
                    + "\nNationality: " + nationality
                    + "\nJob: " + person.Job + " (" + person.ClubRoleName + ")"
                    + "\nValue: " + person.Value + "  Wage: " + person.Wage
                    + "\nFavourite club: " + person.FavouriteClubName
                    + "\nFavourite person: " + person.FavouritePersonName
                    + "\nDisliked person: " + person.DislikedPersonName)
                .Show();
        }

        public void SetListView()
        {
            this.listView = this.view.FindViewById<ListView>(Resource.Id.lvPeople);
            // Inflated with no parent and added before the adapter is set, an order that also
            // works on Android versions that reject headers added after the adapter.
            View view = Android.Views.View.Inflate(base.Activity, Resource.Layout.list_header_layout, null);
            this.listView.AddHeaderView(view);
            this.listView.Adapter = new PlayerListViewAdaptor(base.Activity, this.PlayerPeople);
            if (this.listView.Adapter.Count == 0)
            {
                Toast.MakeText(base.Activity, GetString(Resource.String.toastMessageMainPlayers), ToastLength.Long).Show();
            }
            // Long presses on rows now raise the fragment's context-menu callbacks.
            RegisterForContextMenu(this.listView);
        }

        public void SetListViewClick(LayoutInflater inflator)
        {
            this.listView.ItemClick += this.OnListItemClick;
        }

        public void OpenFilters()
        {
            // Scrolls to the first row below the header before the filter section appears.
            this.listView.SetSelectionAfterHeaderView();
            this.view.FindViewById(Resource.Id.filtersSect).Visibility = ViewStates.Visible;
            this.filterVis = true;
        }

        private void OnUpgradeClick(object sender, EventArgs e)
        {
            // The ACTION_VIEW intent lets the device choose the app that opens the page; the other
            // three upgrade handlers do the same.
            Android.Net.Uri uri = Android.Net.Uri.Parse("http://upgrade.example/Apps/redirect2017.html");
            Intent intent = new Intent(Intent.ActionView, uri);
            StartActivity(intent);
        }

        private void OnApplyFilterClick(object sender, EventArgs e)
        {
            this.inputName = this.view.FindViewById<EditText>(Resource.Id.inputName);
            string iName = this.inputName.Text;
            // Starts from the full list every time, so a new name replaces the previous filter
            // instead of narrowing it further.
            this.filterList = this.PlayerPeople;
            if (!string.IsNullOrEmpty(iName))
            {
                // Case-insensitive substring match: "ann" keeps any FullName containing "Ann",
                // "ANN" or "ann".
                this.filterList = this.filterList.Where(p => p.FullName.ToLower().Contains(iName.ToLower())).ToList();
            }
            // A new adapter per filter; the header stays because it belongs to listView, not to
            // the adapter.
            this.listView.Adapter = new PlayerListViewAdaptor(base.Activity, this.filterList);
            // Set even when the name is empty, which stays consistent because filterList is then
            // PlayerPeople.
            this.setList = true;
            this.view.FindViewById(Resource.Id.filtersSect).Visibility = ViewStates.Gone;
            this.filterVis = false;
        }

        private void OnResetFilterClick(object sender, EventArgs e)
        {
            this.inputName = this.view.FindViewById<EditText>(Resource.Id.inputName);
            // Clearing the box means a later Apply without new input shows everyone.
            this.inputName.Text = "";
            this.listView.Adapter = new PlayerListViewAdaptor(base.Activity, this.PlayerPeople);
            this.setList = false;
            this.view.FindViewById(Resource.Id.filtersSect).Visibility = ViewStates.Gone;
            this.filterVis = false;
        }

        private void OnUpgradeButton2Click(object sender, EventArgs e)
        {
            Android.Net.Uri uri = Android.Net.Uri.Parse("http://upgrade.example/Apps/redirect2017.html");
            Intent intent = new Intent(Intent.ActionView, uri);
            StartActivity(intent);
        }

        private void OnUpgradeButton3Click(object sender, EventArgs e)
        {
            Android.Net.Uri uri = Android.Net.Uri.Parse("http://upgrade.example/Apps/redirect2017.html");
            Intent intent = new Intent(Intent.ActionView, uri);
            StartActivity(intent);
        }

        private void OnUpgradeButton4Click(object sender, EventArgs e)
        {
            Android.Net.Uri uri = Android.Net.Uri.Parse("http://upgrade.example/Apps/redirect2017.html");
            Intent intent = new Intent(Intent.ActionView, uri);
            StartActivity(intent);
        }
    }
}
