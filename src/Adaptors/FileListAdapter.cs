/*
 * Backs a list of file-system entries. Each row shows an entry's name and a folder or document
 * icon, chosen by whether the helper reports the entry as a directory. AddDirectoryContents
 * replaces the whole list in one step. GetView builds or recycles row views and caches their child
 * views in a holder stored on the view's Tag.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Widget;
using lite.iscoutfmm2017.dalleno.Helpers;
using lite.iscoutfmm2017.dalleno.Objects;
using Object = Java.Lang.Object;
using System.Linq;
namespace lite.iscoutfmm2017.dalleno.Adaptors
{
    public class FileListAdapter : ArrayAdapter<System.IO.FileSystemInfo>
    {
        private readonly Context _context;
        public FileListAdapter(Context context, IList<System.IO.FileSystemInfo> fsi) : base(context, lite.iscoutfmm2017.dalleno.Resource.Layout.file_list_view_row, Android.Resource.Id.Text1, fsi)
        {
            _context = context;
        }

        /// <summary>
        /// Clears first so the list holds only the new directory's entries. An empty sequence ends
        /// with NotifyDataSetInvalidated instead of NotifyDataSetChanged.
        /// </summary>
        public void AddDirectoryContents(IEnumerable<System.IO.FileSystemInfo> directoryContents)
        {
            Clear();
            if (directoryContents.Any())
            {
                AddAll(directoryContents.ToArray());
                NotifyDataSetChanged();
            }
            else
            {
                NotifyDataSetInvalidated();
            }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            System.IO.FileSystemInfo fileSystemInfo = GetItem(position);
            FileListRowViewHolder viewHolder;
            View view;
            // A new row stores its holder in Tag, so a recycled convertView can cast Tag back to
            // the holder without looking up the child views again.
            if (convertView == null)
            {
                view =  Helpers.Helpers.GetLayoutInflater(_context).Inflate(lite.iscoutfmm2017.dalleno.Resource.Layout.file_list_view_row, parent, false);
                viewHolder  = new FileListRowViewHolder (view.FindViewById<TextView> (lite.iscoutfmm2017.dalleno.Resource.Id.fileListTextView), view.FindViewById<ImageView> (lite.iscoutfmm2017.dalleno.Resource.Id.fileListImageView));
                view.Tag = viewHolder;
            }
            else
            {
                view = convertView;
                viewHolder = (FileListRowViewHolder)view.Tag;
            }
            viewHolder.Update(fileSystemInfo.Name, Helpers.Helpers.IsDirectory(fileSystemInfo) ? lite.iscoutfmm2017.dalleno.Resource.Drawable.lessiconfolder : lite.iscoutfmm2017.dalleno.Resource.Drawable.lessicondocument);
            return view;
        }
    }
}
