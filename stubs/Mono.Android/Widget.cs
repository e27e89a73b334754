// Stand-in for the Android host: widgets, adapters and toasts. A list asks its adapter for its
// rows each time they are shown or tapped; header rows come first, as on Android.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Views;

namespace Android.Widget
{
	public class TextView : View
	{
		public TextView(Context context) : base(context) { }

		public string Text { get; set; }

		/// <summary>
		/// This does nothing in the stub; on Android it sets the font the text is drawn in.
		/// </summary>
		public void SetTypeface(Typeface tf, TypefaceStyle style) { }
	}

	public class EditText : TextView
	{
		public EditText(Context context) : base(context) { }
	}

	public class Button : TextView
	{
		public Button(Context context) : base(context) { }
	}

	public class ImageView : View
	{
		internal int Drawable;

		public ImageView(Context context) : base(context) { }

		public void SetImageResource(int resId) { Drawable = resId; }
	}

	public class LinearLayout : ViewGroup
	{
		public LinearLayout(Context context) : base(context) { }
	}

	public class DatePicker : View
	{
		public DatePicker(Context context) : base(context) { }

		public int Year { get; private set; }

		public int Month { get; private set; }

		public int DayOfMonth { get; private set; }

		public void UpdateDate(int year, int month, int dayOfMonth)
		{
			Year = year;
			Month = month;
			DayOfMonth = dayOfMonth;
		}
	}

	public class AdapterView : ViewGroup
	{
		public AdapterView(Context context) : base(context) { }

		public class ItemClickEventArgs : EventArgs
		{
			public ItemClickEventArgs(int position) { Position = position; }

			public int Position { get; }
		}
	}

	public class ListView : AdapterView
	{
		readonly List<View> headers = new List<View>();

		public ListView(Context context) : base(context) { }

		/// <summary>
		/// This returns the adapter as set, even after AddHeaderView. Android's ListView wraps the
		/// adapter in a HeaderViewListAdapter when it has headers, and returns that wrapper.
		/// </summary>
		public IListAdapter Adapter { get; set; }

		public event EventHandler<ItemClickEventArgs> ItemClick;

		public void AddHeaderView(View v) { headers.Add(v); }

		/// <summary>
		/// This is empty here, whereas Android moves the selection to the first row after the
		/// headers.
		/// </summary>
		public void SetSelectionAfterHeaderView() { }

		public Java.Lang.Object GetItemAtPosition(int position)
		{
			return position < headers.Count ? null : Adapter.GetItem(position - headers.Count);
		}

		int ItemCount { get { return Adapter == null ? 0 : Adapter.Count; } }

		internal IEnumerable<View> Rows()
		{
			return headers.Concat(Enumerable.Range(0, ItemCount).Select(i => Adapter.GetView(i, null, this)));
		}

		internal void PerformItemClick(int position)
		{
			if (position < 0 || position >= headers.Count + ItemCount)
				throw new ArgumentException("no row " + position);
			ItemClick?.Invoke(this, new ItemClickEventArgs(position));
		}
	}

	public interface IListAdapter
	{
		int Count { get; }

		Java.Lang.Object GetItem(int position);

		View GetView(int position, View convertView, ViewGroup parent);
	}

	public abstract class BaseAdapter : Java.Lang.Object, IListAdapter
	{
		public abstract int Count { get; }

		public abstract Java.Lang.Object GetItem(int position);

		public abstract long GetItemId(int position);

		public abstract View GetView(int position, View convertView, ViewGroup parent);

		public void NotifyDataSetChanged() { }

		public void NotifyDataSetInvalidated() { }
	}

	public abstract class BaseAdapter<T> : BaseAdapter
	{
		public abstract T this[int position] { get; }

		public override Java.Lang.Object GetItem(int position) { return Java.Lang.Object.Wrap(this[position]); }
	}

	/// <summary>Shows each item's text in the layout's TextView (or in the view with textViewResourceId).</summary>
	public class ArrayAdapter : BaseAdapter
	{
		internal readonly List<object> Items;
		readonly Context context;
		readonly int resource, textViewResourceId;

		internal ArrayAdapter(Context context, int resource, int textViewResourceId, IList objects)
		{
			this.context = context;
			this.resource = resource;
			this.textViewResourceId = textViewResourceId;
			Items = objects.Cast<object>().ToList();
		}

		public override int Count { get { return Items.Count; } }

		public override Java.Lang.Object GetItem(int position) { return Java.Lang.Object.Wrap(Items[position]); }

		public override long GetItemId(int position) { return position; }

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			View view = convertView ?? LayoutInflater.FromContext(context).Inflate(resource, parent, false);
			var text = textViewResourceId == 0 ? (TextView)view : view.FindViewById<TextView>(textViewResourceId);
			text.Text = Items[position].ToString();
			return view;
		}

		public void Clear() { Items.Clear(); }

		public void AddAll(ICollection collection) { Items.AddRange(collection.Cast<object>()); }
	}

	public class ArrayAdapter<T> : ArrayAdapter
	{
		public ArrayAdapter(Context context, int resource, IList<T> objects)
			: base(context, resource, 0, objects.ToList()) { }

		public ArrayAdapter(Context context, int resource, int textViewResourceId, IList<T> objects)
			: base(context, resource, textViewResourceId, objects.ToList()) { }

		public new T GetItem(int position) { return (T)Items[position]; }
	}

	public enum ToastLength { Short, Long }

	public class Toast : Java.Lang.Object
	{
		string text;

		public static Toast MakeText(Context context, string text, ToastLength duration)
		{
			// The context and duration are ignored, and Show only records the text in
			// Device.Output, whereas Android displays the toast for the given length.
			return new Toast { text = text };
		}

		public void Show() { Device.Output.Add("toast: " + text); }
	}
}
