/*
 * Builds a small save byte by byte with a BinaryWriter in memory, writes it into the given folder
 * and returns its path. Write lays down the sections in the order the reader expects, using
 * helpers for padded text, counted sections and fixed-size person, player, club and name records.
 * The string offsets are gathered first, and the name tables at the end point into them. The two
 * optional ids let a test break the third person's name references.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

/// <summary>
/// Writes a small save in the layout that MainScoutActivity.MainListLoader reads: the header of
/// manager Jo Bloggs, a names block, three people, two players, a non-player, a coach, a scout,
/// a physio, two clubs and a nation, then after the last "Jo" the surname, first name and common
/// name tables.
/// </summary>
static class SaveFile
{
    /// <summary>
    /// Indexes into this array are what the name tables refer to; each string goes into the block
    /// NUL-terminated.
    /// </summary>
    static readonly string[] Strings = { "Alan", "Smith", "Bob", "Jones", "Carl", "Smithers", "Bobby" };

    /// <summary>
    /// With the defaults of 2, the third person's names resolve to the third record of the
    /// first-name and surname tables, Carl and Smithers.
    /// </summary>
    public static string Write(string folder, string name = "career.sav", short carlSurnameId = 2, short carlFirstNameId = 2)
    {
        var file = new MemoryStream();
        var w = new BinaryWriter(file);
        // The header text is 256 bytes, padded with NULs.
        Text(w, "12/08/17 - Jo Bloggs (Northtown)", 256);
        w.Write(0); w.Write(0); w.Write((short)0); w.Write(0);
        w.Write((short)0);
        w.Write(new byte[20]);

        // Each string's offset within the block: Alan 0, Smith 5, Bob 11, Jones 15, Carl 21,
        // Smithers 26, Bobby 35. The block is 41 bytes, and its length is written ahead of it.
        var offsets = new List<int>();
        var block = new MemoryStream();
        foreach (string s in Strings)
        {
            offsets.Add((int)block.Length);
            block.Write(Encoding.ASCII.GetBytes(s + "\0"));
        }
        w.Write((int)block.Length);
        w.Write(block.ToArray());

        Count(w, 3); w.Write((byte)0);
        // first, second, common name ids, birth day, year, nation club, club, job, value, playing, non-playing, coach, scout, physio, favourite club
        Person(w, 0, 0, 0, -1, 150, 1990, 2, 10, 1, 2346, 0, -1, -1, -1, 0, 11);
        // Bob's common-name id 0 points at the only record of the common-name table, Bobby; the
        // other two people use -1 there.
        Person(w, 1, 1, 1, 0, 10, 1995, -1, 11, 3, 450, 1, -1, 0, -1, -1, -1);
        Person(w, 2, carlFirstNameId, carlSurnameId, -1, 250, 1970, -1, 10, 2, 0, -1, 0, -1, 0, -1, -1);

        Count(w, 2);
        // Fifteen ratings come first, then left and right foot; the first player's 12 and 20 are
        // expected to read as Mostly right.
        Player(w, 0, new sbyte[] { 1, 1, 16, 16, 18, 1, 1, 1, 1, 1, 17, 1, 1, 1, 19 }, 12, 20);
        Player(w, 1, new sbyte[] { 20, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 }, 19, 19);
        Count(w, 1);
        // One non-playing record, for data id 0; its 120 is read back as Carl's current ability.
        w.Write((short)0); w.Write((short)120); w.Write((short)150); w.Write(new byte[6 + 18]);
        Count(w, 1);
        w.Write((short)0); w.Write((byte)3); w.Write((byte)2); w.Write((byte)3);
        Count(w, 1);
        w.Write((short)0); w.Write((byte)2); w.Write((byte)1);
        Count(w, 1);
        w.Write((short)0); w.Write((byte)2); w.Write((byte)3);
        w.Write(new byte[9]); w.Write(0);

        // Three clubs follow, counted by a short after seven filler bytes.
        w.Write(new byte[7]); w.Write((short)3);
        Club(w, 10, "Northtown FC", "Northtown", 5, 0);
        Club(w, 11, "Southport United", "Southport", 5, 0);
        Club(w, 12, "England", "England", 5, 1);

        // The reader finds the name tables after the last occurrence of this text, so it is
        // written again here after the header, padded to 110 bytes.
        Text(w, "Jo", 110);
        // In the surname table, ids 0 to 2 point at Smith, Jones and Smithers, so an id of 9
        // matches nothing.
        Names(w, offsets, 1, 3, 5);
        Names(w, offsets, 0, 2, 4);
        Names(w, offsets, 6);

        string path = Path.Combine(folder, name);
        File.WriteAllBytes(path, file.ToArray());
        return path;
    }

    static void Text(BinaryWriter w, string text, int width)
    {
        // The text is written as ASCII and padded with NULs to the width; longer text is written
        // whole, so the width is only a minimum.
        w.Write(Encoding.ASCII.GetBytes(text.PadRight(width, '\0')));
    }

    static void Count(BinaryWriter w, short count)
    {
        // Each counted section starts with nine filler bytes, then the count as a short.
        w.Write(new byte[9]);
        w.Write(count);
    }

    static void Person(BinaryWriter w, short id, short first, short second, short common, short birthDay, short birthYear,
        short nationClub, short club, byte job, ushort value, short playing, short nonPlaying, short coach, short scout, short physio, short favouriteClub)
    {
        w.Write(id); w.Write(0); w.Write(first); w.Write(second); w.Write(common);
        w.Write(birthDay); w.Write(birthYear);
        w.Write((short)0); w.Write((short)-1);
        w.Write(nationClub); w.Write((byte)0); w.Write(0L); w.Write((short)0);
        w.Write(club); w.Write(job); w.Write(0); w.Write((byte)0); w.Write(0);
        w.Write((short)100); w.Write(value);
        w.Write(new byte[8]);
        // Eight link ids follow; the last two are always -1 here.
        foreach (short s in new[] { playing, nonPlaying, coach, scout, physio, favouriteClub, (short)-1, (short)-1 })
            w.Write(s);
        w.Write((byte)0);
    }

    static void Player(BinaryWriter w, short id, sbyte[] ratings, byte leftFoot, byte rightFoot)
    {
        w.Write(id); w.Write((short)130); w.Write((short)170);
        foreach (sbyte r in ratings) w.Write(r);
        w.Write(leftFoot); w.Write(rightFoot);
    }

    static void Club(BinaryWriter w, short id, string name, string shortName, short nation, byte teamType)
    {
        w.Write(id); w.Write(0);
        // Name fields take 51 bytes plus a NUL, and short names take 26 bytes plus a NUL.
        Text(w, name, 51); w.Write((byte)0);
        Text(w, shortName, 26); w.Write((byte)0);
        w.Write(nation);
        w.Write(new byte[8 + 3 + 6 + 1 + 8 + 1 + 2]);
        w.Write((short)-1); w.Write((byte)0);
        w.Write(new byte[80 + 24]);
        w.Write(teamType);
    }

    /// <summary>One name table: its count, then a record (offset, id) for each string index.</summary>
    static void Names(BinaryWriter w, List<int> offsets, params int[] strings)
    {
        Count(w, (short)strings.Length);
        for (short id = 0; id < strings.Length; id++)
        {
            // Each record is ten bytes: the string's offset in the block, the id, then four zero
            // bytes.
            w.Write(offsets[strings[id]]); w.Write(id); w.Write((byte)0); w.Write((short)0); w.Write((byte)0);
        }
    }
}
