/*
 * Builds a club record from a binary stream by reading its fields in one fixed order. It also
 * turns the four packed kit colours into System.Drawing colours, after changing any pair whose
 * foreground and background would match. When the stream holds enough data, the reader constructor
 * consumes 224 bytes: the fixed-length names, colours, attendance figures, divisions, 40 squad
 * slots and staff IDs. NationalityName, Finances, Manager and IsReserve are not set by it and keep
 * their defaults unless assigned elsewhere.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Drawing;
using lite.iscoutfmm2017.dalleno.FMMUtils;

namespace lite.iscoutfmm2017.dalleno.FMMObjects
{
    public class Club
    {
        public short ID;
        public int SomeID;
        public string Name;
        public byte NameGender;
        public string ShortName;
        public byte ShortNameGender;
        public short Nation;
        public string NationalityName;
        public Color ForegroundColour1;
        public Color BackgroundColour1;
        public Color ForegroundColour2;
        public Color BackgroundColour2;
        public byte ProfessionalStatus;
        public byte Training;
        public byte YouthTraining;
        public int Attendance;
        public int MinimumAttendance;
        public int MaximumAttendance;
        public sbyte StartingFinancialState;
        public string Finances;
        public short Division;
        public short OtherDivision;
        public short LastDivision;
        public short Stadium;
        public short Reputation;
        public byte SquadCount;
        public byte LastPosition;
        public short AssistantManagerCoachId;
        public short CoachOneId;
        public short CoachTwoId;
        public short CoachThreeId;
        public short CoachFourId;
        public short ScoutOneId;
        public short ScoutTwoId;
        public short ScoutThreeId;
        public short PhysioOneId;
        public short PhysioTwoId;
        public short PhysioThreeId;
        public short FirstTeamID;
        public byte TeamType;
        public byte IsReserve;
        public string Manager;
        public short ManagerID;
        /// <summary>
        /// The reader constructor fills this with exactly 40 entries, whatever SquadCount holds;
        /// creating the list here lets Add run without a null check.
        /// </summary>
        public List<short> SquadList = new List<short>();

        /// <summary>
        /// Raw packed values as read, in the order kit 1 foreground, kit 1 background, kit 2
        /// foreground, kit 2 background, kept before the adjustments below change the locals.
        /// </summary>
        public ushort[] Colors = new ushort[4];

        public Club()
        { 
        }

        /// <summary>
        /// Each read starts where the previous one stopped, so the order and width of every read
        /// must match the record; inserting, removing or resizing one shifts all later fields.
        /// </summary>
        public Club(BinaryReader reader)
        {
            ID = reader.ReadInt16();
            SomeID = reader.ReadInt32();
            // Reads exactly 51 bytes as Windows-1252, and any padding bytes after the name stay in
            // the string as characters.
            Name = reader.ReadString(51);
            NameGender = reader.ReadByte();
            ShortName = reader.ReadString(26);
            ShortNameGender = reader.ReadByte();
            Nation = reader.ReadInt16();

            ushort c1fgnd = reader.ReadUInt16();//each item of Colors is ushort
            ushort c1bgnd = reader.ReadUInt16();
            ushort c2fgnd = reader.ReadUInt16();
            ushort c2bgnd = reader.ReadUInt16();

            Colors[0] = c1fgnd;
            Colors[1] = c1bgnd;
            Colors[2] = c2fgnd;
            Colors[3] = c2bgnd;

            // When a kit's foreground equals its background, the foreground becomes b, or w if it
            // already equals b. Example: fg = bg = 0x7FFF gives fg = 0, while fg = bg = 0 gives fg
            // = 255.
            ushort b = 0;
            ushort w = 255;
            if (c1fgnd == c1bgnd) { if (c1fgnd != b) { c1fgnd = b; } else { c1fgnd = w; } };
            if (c2fgnd == c2bgnd) { if (c2fgnd != b) { c2fgnd = b; } else { c2fgnd = w; } };
            // If both kits end up identical, kit 2 becomes kit 1 with foreground and background
            // swapped: kit 1 and kit 2 both (fg 0, bg 0x7FFF) gives kit 2 = (fg 0x7FFF, bg 0).
            if (c1fgnd == c2fgnd && c1bgnd == c2bgnd) { c2fgnd = c1bgnd; c2bgnd = c1fgnd; };

            // The converter only serves as the receiver of the FromARGB1555 extension; nothing in
            // its own state is used.
            var colorConverter = new ColorConverter();
            //set true colors from 15 bit ARGB1555
            ForegroundColour1 = colorConverter.FromARGB1555(c1fgnd);
            BackgroundColour1 = colorConverter.FromARGB1555(c1bgnd);
            ForegroundColour2 = colorConverter.FromARGB1555(c2fgnd);
            BackgroundColour2 = colorConverter.FromARGB1555(c2bgnd);

            ProfessionalStatus = reader.ReadByte();
            Training = reader.ReadByte();
            YouthTraining = reader.ReadByte();
            // Stored in tens, so a raw 1500 becomes 15000; the read is signed, so raw values above
            // 32767 come in negative before scaling.
            Attendance = reader.ReadInt16() * 10;
            MinimumAttendance = reader.ReadInt16() * 10;
            MaximumAttendance = reader.ReadInt16() * 10;
            StartingFinancialState = reader.ReadSByte();
            Division = reader.ReadInt16();
            OtherDivision = reader.ReadInt16();
            // In the stream Stadium comes before LastDivision, unlike the field declarations.
            Stadium = reader.ReadInt16();
            LastDivision = reader.ReadInt16();
            LastPosition = reader.ReadByte();
            Reputation = reader.ReadInt16();
            ManagerID = reader.ReadInt16();
            SquadCount = reader.ReadByte();
            // All 40 two-byte slots are read whatever SquadCount holds, so the staff IDs that
            // follow start at the right offset.
            for (int i = 0; i < 40; i++)
            {
                SquadList.Add(reader.ReadInt16());
            }
            // Eleven staff IDs follow in fixed order: assistant manager, four coaches, three
            // scouts, three physios.
            AssistantManagerCoachId = reader.ReadInt16();
            CoachOneId = reader.ReadInt16();
            CoachTwoId = reader.ReadInt16();
            CoachThreeId = reader.ReadInt16();
            CoachFourId = reader.ReadInt16();
            ScoutOneId = reader.ReadInt16();
            ScoutTwoId = reader.ReadInt16();
            ScoutThreeId = reader.ReadInt16();
            PhysioOneId = reader.ReadInt16();
            PhysioTwoId = reader.ReadInt16();
            PhysioThreeId = reader.ReadInt16();
            FirstTeamID = reader.ReadInt16();
            TeamType = reader.ReadByte();
        }
    }
}
