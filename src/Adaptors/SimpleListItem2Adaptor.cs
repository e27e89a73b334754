/*
 * Shows each (heading, content, bold) tuple in the platform's two-line list row, with Item1 as the
 * heading and Item2 underneath. The heading is bold when Item3 is true.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Views;
using Android.Widget;
using Android.Content;
using Android.Graphics;

namespace lite.iscoutfmm2017.dalleno.Adaptors
{
    public  class SimpleListItem2Adaptor : ArrayAdapter<Tuple<string,string,bool>>
    {
       Activity context;
        public SimpleListItem2Adaptor (Activity context,IList<Tuple<string,string,bool>> objects)
            : base (context, Android.Resource.Id.Text1, objects)
        {
            this.context = context;
        }
        public override View GetView (int position, View convertView, ViewGroup parent)
        {
            // A fresh row is inflated on every call and convertView is never reused, so a bold
            // heading cannot carry over to a row whose Item3 is false.
            var itemView = context.LayoutInflater.Inflate (Android.Resource.Layout.SimpleListItem2, null);
            var item = GetItem (position);
            var heading = itemView.FindViewById<TextView>(Android.Resource.Id.Text1);
            var content = itemView.FindViewById<TextView>(Android.Resource.Id.Text2);
            heading.Text = item.Item1;
            content.Text = item.Item2;
            if (item.Item3) heading.SetTypeface(null,TypefaceStyle.Bold);
            return itemView;
        }

    }
}
