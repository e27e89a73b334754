/*
 * Static helpers: one gets a Context's LayoutInflater, the other tests only the Directory bit of a
 * file-system entry's attributes.
 */
using System.IO;
using Android.Content;
using Android.Views;

namespace lite.iscoutfmm2017.dalleno.Helpers
{
    public static class Helpers
    {
        public static LayoutInflater GetLayoutInflater(Context context)
        {
            return LayoutInflater.FromContext(context);
        }

        public static bool IsDirectory(FileSystemInfo fsi)
        {
            return (fsi.Attributes & FileAttributes.Directory) == FileAttributes.Directory;
        }
    }
}
