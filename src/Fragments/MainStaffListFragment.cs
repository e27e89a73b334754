namespace lite.iscoutfmm2017.dalleno.Fragments
{
    using Adaptors;
    using Classes;
    using Android.Content;
    using Android.Net;
    using Android.OS;
    using Android.Support.V4.App;
    using Android.Views;
    using Android.Widget;
    using FMMObjects;
    using System;

    /// <summary>
    /// Staff tab; setList follows the same filtered-list flag as the player list.
    /// </summary>
    public class MainStaffListFragment : Fragment
    {
        public ListView listView;
        public View view;
        public bool setList;

        /// <summary>
        /// Opens the upgrade page through a view intent.
        /// </summary>
        private void OnUpgradeClick(object sender, EventArgs e)
        {
            Android.Net.Uri uri = Android.Net.Uri.Parse("http://upgrade.example/Apps/redirect2017.html");
            Intent intent = new Intent(Intent.ActionView, uri);
            StartActivity(intent);
        }
    }
}
