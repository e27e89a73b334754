/*
 * Shows a list of Person objects as player rows with name, club, age, current and potential
 * ability and a short value. The adapter reads straight from the list it was given, so Count and
 * the indexer reflect that list as it stands. GetView fills a recycled or newly inflated row
 * through a holder kept in the view's Tag.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Widget;
using lite.iscoutfmm2017.dalleno.FMMObjects;
using lite.iscoutfmm2017.dalleno.Views;

namespace lite.iscoutfmm2017.dalleno.Adaptors
{
	public class PlayerListViewAdaptor : BaseAdapter<Person> {
		readonly IList< Person > _items;
		readonly Context _context;

		public PlayerListViewAdaptor (Context context, IList <Person> items)
		{
			_items = items;
			_context = context;
		}
		/// <summary>
		/// Ids are just positions, so an id follows the slot and not the Person if the list's
		/// contents change.
		/// </summary>
		public override long GetItemId (int position)
		{
			return position;
		}
		public override View GetView (int position, View convertView, ViewGroup parent)
		{
			var item = _items [position];
			var view = convertView;

			PlayerListViewHolder viewHolder;
			if (view == null) {
				viewHolder = new PlayerListViewHolder ();
				view = LayoutInflater.FromContext (_context).Inflate (lite.iscoutfmm2017.dalleno.Resource.Layout.playerlistviewrow, parent, false);
				viewHolder.FullName = view.FindViewById<TextView> (Resource.Id.textViewFullName);
                viewHolder.ClubName = view.FindViewById<TextView> (Resource.Id.textViewClubName);
				viewHolder.Age = view.FindViewById<TextView> (Resource.Id.textViewAge);
				viewHolder.CA = view.FindViewById<TextView> (Resource.Id.textViewCA);
				viewHolder.PA = view.FindViewById<TextView> (Resource.Id.textViewPA);
				viewHolder.ShortValue = view.FindViewById<TextView> (Resource.Id.textViewShortValue);

				view.Tag = viewHolder;
			} else {
				viewHolder = (PlayerListViewHolder)	view.Tag;
				
			}
			// A null item leaves the row's text views as they were inflated or last filled.
			// Numbers are written as their Convert.ToString text.
			if (item != null) {
				viewHolder.FullName.Text = item.FullName;
				viewHolder.ClubName.Text = item.ClubName;
				viewHolder.Age.Text = Convert.ToString (item.Age);
				viewHolder.PA.Text = Convert.ToString (item.PA);
				viewHolder.CA.Text = Convert.ToString (item.CA);
                viewHolder.ShortValue.Text = item.shortValue;
			}
			return view;
		} 
		public override int Count {
			get {
				return _items == null ? 0 : _items.Count;
			}
		}
		public override Person this [int position] { 
			get {return _items [position];
			}
		}
	}
}
