using Android.Widget;

namespace lite.iscoutfmm2017.dalleno.Views
{
    /// <summary>
    /// The TextViews of one staff row, kept in the row's Tag.
    /// </summary>
    public class StaffListViewHolder : Java.Lang.Object
    {
        public TextView FullName;
        public TextView ClubName;
        public TextView ClubRole;
        public TextView CoachType;
        public TextView CoachBadge;
        public TextView CA;
        public TextView PA;
    }
}
