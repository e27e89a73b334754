using Android.Support.V4.Widget;
using Android.Support.V7.App;
using Android.Views;

namespace lite.iscoutfmm2017.dalleno
{
    /// <summary>
    /// Drawer toggle shared by both activities. The drawers' Tags tell them apart (0 left,
    /// 1 right); only the left drawer changes the title as it opens and closes.
    /// </summary>
    public class MyActionBarDrawerToggle : ActionBarDrawerToggle
    {
        private readonly ActionBarActivity mHostActivity;
        private readonly int mOpenedResource;
        private readonly int mClosedResource;

        public MyActionBarDrawerToggle(ActionBarActivity host, DrawerLayout drawerLayout, int openedResource, int closedResource)
            : base(host, drawerLayout, openedResource, closedResource)
        {
            mHostActivity = host;
            mOpenedResource = openedResource;
            mClosedResource = closedResource;
        }

        public override void OnDrawerOpened(View drawerView)
        {
            if ((int)drawerView.Tag == 0)
            {
                base.OnDrawerOpened(drawerView);
                mHostActivity.SupportActionBar.SetTitle(mOpenedResource);
            }
        }

        public override void OnDrawerClosed(View drawerView)
        {
            if ((int)drawerView.Tag == 0)
            {
                base.OnDrawerClosed(drawerView);
                mHostActivity.SupportActionBar.SetTitle(mClosedResource);
            }
        }
    }
}
