/*
 * Holds one scout record. The reader constructor takes a 16-bit id, then a specialism byte and a
 * badge byte, four bytes in all, and leaves the four text properties null.
 */
using System.IO;
namespace lite.iscoutfmm2017.dalleno.FMMObjects
{
    public class Scouts
    {
        public short ScoutId;
        public byte Specialism;
        public byte CoachingBadge;
        public string SpecialismString { get; set; }
        public string SpecialismShortString { get; set; }
        public string CoachingBadgeString { get; set; }
        public string CoachingBadgeShortString { get; set; }

        public Scouts() { }
        public Scouts(BinaryReader reader){
            ScoutId = reader.ReadInt16();
            Specialism = reader.ReadByte();
            CoachingBadge = reader.ReadByte();
        }

    }
}
