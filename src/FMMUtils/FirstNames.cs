/*
 * Pairs a first-name string with an integer ID as read-write properties.
 */
namespace lite.iscoutfmm2017.dalleno.FMMUtils
{
    using System.Reflection;

    public class FirstNames
    {
        [Obfuscation]
        public string Fname { get; set; }
        [Obfuscation]
        public int FirstNameID { get; set; }
    }
}
