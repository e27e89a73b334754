namespace lite.iscoutfmm2017.dalleno.ViewModels
{
    /// <summary>
    /// The staff columns of a person's row: the short specialism and the badge letter.
    /// </summary>
    public class StaffViewModel
    {
        public string StaffType { get; set; }
        public string StaffBadge { get; set; }
    }
}
