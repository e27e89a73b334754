/*
 * Pairs a name string with an integer offset, both as read-write properties.
 */
namespace lite.iscoutfmm2017.dalleno.FMMObjects
{
    public class Names
    {
        public int offset { get; set; }
        public string name { get; set; }
    }
}
