/*
 * Reads a ten-byte record: a 32-bit offset, a 16-bit id, a gender byte, a 16-bit nation and a
 * count byte. Any exception while reading is caught, so fields after the failing read keep their
 * default of zero.
 */
using System.IO;

namespace lite.iscoutfmm2017.dalleno.FMMObjects
{
    public class sNames
    {
        public int DataOffset;
        public short ID;
        public byte NameGender;
        public short Nation;
        public byte Count;

        public sNames() { }
        public sNames(BinaryReader reader){
            try
            {
                DataOffset = reader.ReadInt32();
                ID = reader.ReadInt16();
                NameGender = reader.ReadByte();
                Nation = reader.ReadInt16();
                Count = reader.ReadByte();
            }
            catch{ }
        }
    }
}
