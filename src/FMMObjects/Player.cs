/*
 * Turns one fixed-size binary record into public fields, read in declaration order: three 16-bit
 * values, fifteen signed one-byte position ratings, then two unsigned foot bytes. The reader
 * constructor consumes exactly 6 + 15 + 2 = 23 bytes. The caller must therefore put the stream at
 * a record's start, and it is left at the next record's start. The parameterless constructor
 * leaves every field at zero.
 */
using System.IO;

namespace lite.iscoutfmm2017.dalleno.FMMObjects
{
    /// <summary>
    /// Playing attributes of one person, read in file order: abilities, one rating per position,
    /// then the feet.
    /// </summary>
    public class Player
    {
        public short ID;
        public short CurrentAbility;
        public short PotentialAbility;
        public sbyte Goalkeeper;
        public sbyte Sweeper;
        public sbyte DefenderLeft;
        public sbyte DefenderRight;
        public sbyte DefenderCenter;
        public sbyte DefensiveMidfielder;
        public sbyte WingBackLeft;
        public sbyte WingBackRight;
        public sbyte MidfielderLeft;
        public sbyte MidfielderRight;
        public sbyte MidfielderCenter;
        public sbyte AttackingMidfielderLeft;
        public sbyte AttackingMidfielderRight;
        public sbyte AttackingMidfielderCenter;
        public sbyte Striker;
        public byte LeftFoot;
        public byte RightFoot;

        public Player()
        {
        }

        /// <summary>
        /// BinaryReader reads each short little-endian, so bytes 0x05 0x01 give 261. A stream that
        /// ends before the 23rd byte throws EndOfStreamException.
        /// </summary>
        public Player(BinaryReader reader)
        {
            ID = reader.ReadInt16();
            CurrentAbility = reader.ReadInt16();
            PotentialAbility = reader.ReadInt16();
            // Ratings are read as sbyte, so a stored byte of 200 comes out as -56. The two foot
            // bytes are read unsigned and keep 0 to 255.
            Goalkeeper = reader.ReadSByte();
            Sweeper = reader.ReadSByte();
            DefenderLeft = reader.ReadSByte();
            DefenderRight = reader.ReadSByte();
            DefenderCenter = reader.ReadSByte();
            DefensiveMidfielder = reader.ReadSByte();
            WingBackLeft = reader.ReadSByte();
            WingBackRight = reader.ReadSByte();
            MidfielderLeft = reader.ReadSByte();
            MidfielderRight = reader.ReadSByte();
            MidfielderCenter = reader.ReadSByte();
            AttackingMidfielderLeft = reader.ReadSByte();
            AttackingMidfielderRight = reader.ReadSByte();
            AttackingMidfielderCenter = reader.ReadSByte();
            Striker = reader.ReadSByte();
            LeftFoot = reader.ReadByte();
            RightFoot = reader.ReadByte();
        }
    }
}
