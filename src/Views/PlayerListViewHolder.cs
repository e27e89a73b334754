using Android.Widget;

namespace lite.iscoutfmm2017.dalleno.Views
{
    /// <summary>
    /// The TextViews of one player row, kept in the row's Tag.
    /// </summary>
    public class PlayerListViewHolder : Java.Lang.Object
    {
        public TextView FullName;
        public TextView ClubName;
        public TextView Age;
        public TextView CA;
        public TextView PA;
        public TextView ShortValue;
    }
}
