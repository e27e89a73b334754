/*
 * Shows the people passed in through a StaffListViewAdaptor and connects an upgrade button to the
 * same web page as the other lists. Unlike the player list, it adds no header row, so adapter
 * positions match list indices directly.
 */
namespace lite.iscoutfmm2017.dalleno.Fragments
{
    using Adaptors;
    using Android.Content;
    using Android.Net;
    using Android.OS;
    using Android.Support.V4.App;
    using Android.Views;
    using Android.Widget;
    using FMMObjects;
    using System;
    using System.Collections.Generic;

    public class MainStaffListFragment : Fragment
    {
        public ListView listView;
        public View view;
        public bool setList;
        public List<Person> NonPlayerPeople;

        public MainStaffListFragment(List<Person> nonPlayerPeople)
        {
            // Held by reference; the adapter is built from this list each time the view is
            // created.
            this.NonPlayerPeople = nonPlayerPeople;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            this.view = inflater.Inflate(Resource.Layout.frag_staff_list, container, false);
            this.listView = this.view.FindViewById<ListView>(Resource.Id.lvStaffPeople);
            // Built on every OnCreateView, so coming back to the fragment shows whatever the list
            // holds at that moment.
            this.listView.Adapter = new StaffListViewAdaptor(base.Activity, this.NonPlayerPeople);
            this.view.FindViewById<Button>(Resource.Id.btnUpgrade).Click += OnUpgradeClick;
            return this.view;
        }

        private void OnUpgradeClick(object sender, EventArgs e)
        {
            // The ACTION_VIEW intent lets the device choose the app that opens the page.
            Android.Net.Uri uri = Android.Net.Uri.Parse("http://upgrade.example/Apps/redirect2017.html");
            Intent intent = new Intent(Intent.ActionView, uri);
            StartActivity(intent);
        }
    }
}
