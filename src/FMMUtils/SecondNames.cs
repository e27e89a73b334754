/*
 * Pairs a second-name string with an integer ID as read-write properties.
 */
namespace lite.iscoutfmm2017.dalleno.FMMUtils
{
    using System.Reflection;

    public class SecondNames
    {
        [Obfuscation]
        public string Sname { get; set; }
        [Obfuscation]
        public int SecondNameID { get; set; }
    }
}
