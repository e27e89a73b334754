/*
 * Shows a list of Person objects as staff rows: name, club, club role, staff type, badge, and
 * current and potential ability. Like the player adapter, it reads straight from the given list.
 * GetView fills a recycled or newly inflated row through a holder kept in the view's Tag.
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
	public class StaffListViewAdaptor : BaseAdapter<Person> {
		readonly IList< Person > _items;
		readonly Context _context;

		public StaffListViewAdaptor (Context context, IList <Person> items)
		{
			_items = items;
			_context = context;
		}
		public override long GetItemId (int position)
		{
			return position;
		}
		public override View GetView (int position, View convertView, ViewGroup parent)
		{
			var item = _items [position];
			var view = convertView;

			// Reuse needs convertView's Tag to hold a StaffListViewHolder, and it does, because
			// every view this method inflates is tagged with one.
			StaffListViewHolder viewHolder;
			if (view == null) {
				viewHolder = new StaffListViewHolder ();
				view = LayoutInflater.FromContext (_context).Inflate (lite.iscoutfmm2017.dalleno.Resource.Layout.stafflistviewrow, parent, false);
				viewHolder.FullName = view.FindViewById<TextView> (Resource.Id.textViewFullName);
				viewHolder.ClubName = view.FindViewById<TextView> (Resource.Id.textViewClubName);
				viewHolder.ClubRole = view.FindViewById<TextView> (Resource.Id.textViewClubRole);
				viewHolder.CoachType = view.FindViewById<TextView> (Resource.Id.textViewType);
				viewHolder.CoachBadge = view.FindViewById<TextView> (Resource.Id.textViewBadge);
				viewHolder.PA = view.FindViewById<TextView> (Resource.Id.textViewPA);
				viewHolder.CA = view.FindViewById<TextView> (Resource.Id.textViewCA);

				view.Tag = viewHolder;
			} else {
				viewHolder = (StaffListViewHolder) view.Tag;	
			}
			// Every optional field falls back to "-". A Person with no StaffViewModel shows "-"
			// for both type and badge, and one with no NonPlayingData shows "-" for both CA and
			// PA. A null item leaves the row unchanged.
			if (item != null) {
				viewHolder.FullName.Text = item.FullName;
				viewHolder.ClubName.Text = item.ClubName;
				viewHolder.ClubRole.Text = (item.ClubRoleShortName ?? "-");

				viewHolder.CoachType.Text = (item.StaffViewModel != null)
					? (item.StaffViewModel.StaffType ?? "-")
					: "-";

				viewHolder.CoachBadge.Text = (item.StaffViewModel != null)
					? (item.StaffViewModel.StaffBadge ?? "-")
					: "-";

				// CA and PA come from NonPlayingData rather than from the Person's own CA and PA
				// values used in the player rows.
				viewHolder.CA.Text = (item.NonPlayingData == null) ? "-" : Convert.ToString (item.NonPlayingData.CurrentAbility);
				viewHolder.PA.Text = (item.NonPlayingData == null) ? "-" : Convert.ToString (item.NonPlayingData.PotentialAbility);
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
