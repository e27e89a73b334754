/*
 * Extension reads used by the record constructors: a date as two little-endian shorts, and a
 * fixed-length string decoded as Windows-1252.
 */
using System;
using System.IO;
using System.Text;

namespace lite.iscoutfmm2017.dalleno.FMMUtils
{
    public static class BinaryReaderExtension
    {
        public static FMMDate ReadDate(this BinaryReader reader)
        {
            var day = reader.ReadInt16();
            var year = reader.ReadInt16();
            return new FMMDate(day, year);
        }
        public static String ReadString(this BinaryReader reader, int length)
        {
            // Takes exactly length bytes, or fewer at the end of the stream, and keeps every byte
            // as a character, trailing zero bytes included.
            var data = reader.ReadBytes(length);
            return Encoding.GetEncoding(1252).GetString(data);
        }
    }
}
