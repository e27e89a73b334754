/*
 * Holds one physio record. The reader constructor consumes 4 bytes: a two-byte ID, then one byte
 * each for specialism and badge. The string properties are not set by it.
 */
using lite.iscoutfmm2017.dalleno.FMMUtils;
using System.IO;

namespace lite.iscoutfmm2017.dalleno.FMMObjects
{
    public class Physio
    {
        public short PhysioId;
        public string SpecialismString { get; set; }
        public string SpecialismShortString { get; set; }
        public byte Specialism;
        public string CoachingBadgeString { get; set; }
        public string CoachingBadgeShortString { get; set; }
        public byte CoachingBadge;

        public Physio()
        {
        }

        public Physio(BinaryReader reader)
        {
            PhysioId = reader.ReadInt16();
            Specialism = reader.ReadByte();
            CoachingBadge = reader.ReadByte();
        }
    }
}
