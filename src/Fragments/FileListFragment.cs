namespace lite.iscoutfmm2017.dalleno.Fragments
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using Adaptors;
    using Android.OS;
    using Android.Support.V4.App;
    using Android.Views;
    using Android.Widget;

    /// <summary>
    /// Lists one folder's entries by name, starting at external storage. A tapped folder opens and
    /// a tapped file is handed to the activity as the save to load.
    /// </summary>
    public class FileListFragment : Fragment
    {
        public string currentLocation;
        private FileListAdapter _adapter;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            _adapter = new FileListAdapter(Activity, new List<FileSystemInfo>());
            ListView listView = new ListView(Activity);
            listView.Adapter = _adapter;
            listView.ItemClick += OnListItemClick;
            RefreshFilesList(Android.OS.Environment.ExternalStorageDirectory.AbsolutePath);
            return listView;
        }

        private void OnListItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            FileSystemInfo fileSystemInfo = _adapter.GetItem(e.Position);
            if (Helpers.Helpers.IsDirectory(fileSystemInfo))
            {
                RefreshFilesList(fileSystemInfo.FullName);
            }
            else
            {
                ((MainFilePickerActivity)Activity).StartScoutActivity(fileSystemInfo.FullName);
            }
        }

        /// <summary>
        /// Shows the folder's entries. A folder that can't be read leaves the list and
        /// currentLocation as they were.
        /// </summary>
        public void RefreshFilesList(string directory)
        {
            List<FileSystemInfo> visibleThings;
            try
            {
                visibleThings = new DirectoryInfo(directory).GetFileSystemInfos().OrderBy(f => f.Name, StringComparer.OrdinalIgnoreCase).ToList();
            }
            catch (Exception)
            {
                Toast.MakeText(Activity, "Problem retrieving contents of " + directory, ToastLength.Long).Show();
                return;
            }
            currentLocation = directory;
            _adapter.AddDirectoryContents(visibleThings);
        }
    }
}
