/*
 * Supplies a three-page pager: player list, shortlist and staff list, in that order. GetItem
 * creates the fragments. InstantiateItem and DestroyItem keep a position-to-fragment registry in
 * step with the pages that currently exist, so other code can reach a live page through
 * GetRegisteredFragment.
 */
using System;
using System.Collections.Generic;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V4.View;
using Android.Util;
using Android.Views;
using lite.iscoutfmm2017.dalleno.FMMObjects;
using lite.iscoutfmm2017.dalleno.Fragments;
using Java.Lang;

namespace lite.iscoutfmm2017.dalleno.Adaptors
{
	public class ViewPagerFragmentAdaptor : FragmentPagerAdapter
	{
		public string  Path;
		public List<Person> PlayerPeople;
        public List<Person> NonPlayerPeople;
        SparseArray<Fragment> registeredFragments = new SparseArray<Fragment>();

        public ViewPagerFragmentAdaptor(FragmentManager fm, string path, List<Person> playerPeople, List<Person> nonPlayerPeople ) : base(fm)
        {
            Path = path;
            PlayerPeople = playerPeople;
            NonPlayerPeople = nonPlayerPeople;
        }
        public override int Count
        {
            get { return 3; }
        }

        public override Android.Support.V4.App.Fragment GetItem(int position)
		{
			// Position 0 gets the player people, 2 gets the non-player people, and 1 gets no list.
			// Anything outside 0–2 falls back to the player list.
			switch (position) {
			case 0:
				return  new MainPlayerListFragment (PlayerPeople);
			case 1:
				return new MainShortListFragment ();
			case 2:
				return new MainStaffListFragment (NonPlayerPeople);
			default:
				return new MainPlayerListFragment (PlayerPeople);
			}
		}

            public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object)
            {
                registeredFragments.Remove(position);
                base.DestroyItem(container, position, @object);
            }

            public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
            {
                // The base call can return a fragment the manager already holds instead of a new
                // one from GetItem, so the registry records the fragment actually shown.
                Fragment fragment = (Fragment)base.InstantiateItem(container, position);
                registeredFragments.Put(position, fragment);
                return fragment;
            }

            // Returns the fragment for the position (if instantiated)
            public Fragment GetRegisteredFragment(int position)
            {
                return registeredFragments.Get(position);
            }
        }
}
