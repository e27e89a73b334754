/*
 * Reads one ten-byte entry: an int DataOffset, then a short ID, a byte NameGender, a short Nation
 * and a byte Count.
 */
namespace lite.iscoutfmm2017.dalleno.FMMObjects
{
    using System.IO;

    public class cNames
    {
        public int DataOffset;
        public short ID;
        public byte NameGender;
        public short Nation;
        public byte Count;

        public cNames()
        {
        }

        /// <summary>
        /// Any read exception is swallowed, so a cut-short record keeps zeros in every field not
        /// yet read; a stream ending after ID leaves NameGender, Nation and Count at 0.
        /// </summary>
        public cNames(BinaryReader reader)
        {
            try
            {
                this.DataOffset = reader.ReadInt32();
                this.ID = reader.ReadInt16();
                this.NameGender = reader.ReadByte();
                this.Nation = reader.ReadInt16();
                this.Count = reader.ReadByte();
            }
            catch
            {
            }
        }
    }
}
