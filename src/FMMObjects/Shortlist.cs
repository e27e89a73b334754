using System;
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
			Encoding code = Encoding.GetEncoding (1252);

			// The padding works out to exactly 128 characters: a 10-character name gets 118 NULs.
			// A name already longer than 128 is left as it is.
			var nameBytes = code.GetBytes (Name.PadRight (128,'\0'));

			// Written in code page 1252 with no preamble, as the reader constructor reads it back.
			writer.Write(nameBytes);
		}
	}
}
