/*
 * Pairs a common-name string with an integer ID as read-write properties.
 */
namespace lite.iscoutfmm2017.dalleno.FMMUtils
{
    using System.Reflection;

    public class CommonNames
    {
        [Obfuscation]
        public string Cname { get; set; }
        [Obfuscation]
        public int CommonNameID { get; set; }
    }
}
