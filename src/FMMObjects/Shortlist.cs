using System;
using System.Linq;
using System.Text;
using System.IO;
using lite.iscoutfmm2017.dalleno.FMMUtils;

namespace lite.iscoutfmm2017.dalleno.FMMObjects
{
	public class Shortlist
	{
		public string Name;
		public string ClubName;
		public string NationalityName;
		public int Age;
		public int Value;
		public int shortlistVolume;
		public Shortlist() { }

		public Shortlist(BinaryReader reader)
		{
			// Reads a fixed 128-length field and strips the NUL padding, so shorter names come
			// back without trailing zeros.
			Name = reader.ReadString (128).Replace ("\0",string.Empty);

		}
		public void Write (BinaryWriter writer)
		{
			UTF8Encoding utf8 = new UTF8Encoding (true);

			// The padding works out to exactly 128 characters: a 10-character name gets 118 NULs.
			// A name already longer than 128 is left as it is.
			int nameLength = Name.Length;
			int ms_Difference = 128 - nameLength;
			int finalValue =  nameLength + ms_Difference;
			var nameBytesU = utf8.GetBytes (Name.PadRight (finalValue,'\0'));

			// A UTF-8 byte order mark is written before the padded name, so each record is the
			// preamble plus the name bytes.
			var x = utf8.GetPreamble().Concat(nameBytesU).ToArray();

			writer.Write(x);
		}
	}
}
