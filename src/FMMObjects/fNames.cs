/*
 * Reads one ten-byte entry with the same layout as cNames: an int DataOffset, then a short ID, a
 * byte NameGender, a short Nation and a byte Count.
 */
namespace lite.iscoutfmm2017.dalleno.FMMObjects
{
    using System.IO;

    public class fNames
    {
        public int DataOffset;
        public short ID;
        public byte NameGender;
        public short Nation;
        public byte Count;

        public fNames()
        {
        }

        /// <summary>
        /// Any read exception is swallowed, so a cut-short record keeps zeros in every field not
        /// yet read, such as Count when the stream ends after Nation.
        /// </summary>
        public fNames(BinaryReader reader)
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
