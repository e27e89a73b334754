/*
 * Inflates the short-list layout, adds the shared header row to its list, and connects its upgrade
 * button to the same web page the other lists open.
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

    public class MainShortListFragment : Fragment
    {
        public View view;
        public ListView listView;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            this.view = inflater.Inflate(Resource.Layout.frag_short_list, container, false);
            // Must run after view is assigned, because SetListView looks the list up inside it.
            SetListView();
            this.view.FindViewById<Button>(Resource.Id.btnUpgrade).Click += OnUpgradeClick;
            return this.view;
        }

        public void SetListView()
        {
            this.listView = this.view.FindViewById<ListView>(Resource.Id.lvShortListPeople);
            // Uses the same header layout as the player list, inflated with no parent before being
            // attached.
            View view = Android.Views.View.Inflate(base.Activity, Resource.Layout.list_header_layout, null);
            this.listView.AddHeaderView(view);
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
