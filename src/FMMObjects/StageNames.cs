/*
 * Reads one stage record in fixed order: a 32-bit id, then three names through the ReadString
 * extension with arguments 52, 27 and 54. Changing the order or the arguments shifts every later
 * field.
 */
using System.IO;
using lite.iscoutfmm2017.dalleno.FMMUtils;
namespace lite.iscoutfmm2017.dalleno.FMMObjects
{
    public class StageNames
    {
        public int StageId;
        public string StageName;
        public string StageNameShortName;
        public string StageNameAlternative;


        public StageNames() { }
        public StageNames(BinaryReader reader)
        {
            StageId = reader.ReadInt32();
            StageName = reader.ReadString(52);
            StageNameShortName = reader.ReadString(27);
            StageNameAlternative = reader.ReadString(54);
        }
    }
}
