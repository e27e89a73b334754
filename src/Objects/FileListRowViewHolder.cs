using Android.Widget;

namespace lite.iscoutfmm2017.dalleno.Objects
{
    /// <summary>
    /// The name and icon of one file list row, kept in the row's Tag.
    /// </summary>
    public class FileListRowViewHolder : Java.Lang.Object
    {
        readonly TextView textView;
        readonly ImageView imageView;

        public FileListRowViewHolder(TextView textView, ImageView imageView)
        {
            this.textView = textView;
            this.imageView = imageView;
        }

        public void Update(string fileName, int fileImageResourceId)
        {
            textView.Text = fileName;
            imageView.SetImageResource(fileImageResourceId);
        }
    }
}
