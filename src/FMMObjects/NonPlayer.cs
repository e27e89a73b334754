/*
 * Holds ability, reputation and eighteen single-byte attribute values from one binary record. When
 * data is available, the reader constructor consumes 30 bytes: a two-byte ID, five two-byte
 * ability and reputation values, then the attributes from Attacking to PreferredFormation.
 * Classification is not read from the stream and stays 0 unless assigned.
 */
using lite.iscoutfmm2017.dalleno.FMMUtils;
using System.IO;

namespace lite.iscoutfmm2017.dalleno.FMMObjects
{
    public class NonPlayer
    {
        public short ID;
        public byte Classification;
        public short CurrentAbility;
        public short PotentialAbility;
        public short HomeReputation;
        public short CurrentReputation;
        public short WorldReputation;
        public byte Attacking;
        public byte Business;
        public byte Coaching;
        public byte CoachingGoalkeepers;
        public byte Directness;
        public byte Discipline;
        public byte FreeRoles;
        public byte JudgingAbility;
        public byte JudgingPotential;
        public byte ManManagement;
        public byte Marking;
        public byte Motivating;
        public byte Offside;
        public byte Physiotherapy;
        public byte Pressing;
        public byte Tactics;
        public byte Youngsters;
        public byte PreferredFormation;

        public NonPlayer()
        {
        }

        /// <summary>
        /// The read order is the record layout, so reordering or resizing any read misplaces every
        /// value after it.
        /// </summary>
        public NonPlayer(BinaryReader reader)
        {
            ID = reader.ReadInt16();
            // These five are signed two-byte values, so raw values above 32767 arrive negative.
            CurrentAbility = reader.ReadInt16();
            PotentialAbility = reader.ReadInt16();
            HomeReputation = reader.ReadInt16();
            CurrentReputation = reader.ReadInt16();
            WorldReputation = reader.ReadInt16();
            // From here on each attribute is one unsigned byte, 0 to 255.
            Attacking = reader.ReadByte();
            Business = reader.ReadByte();
            Coaching = reader.ReadByte();
            CoachingGoalkeepers = reader.ReadByte();
            Directness = reader.ReadByte();
            Discipline = reader.ReadByte();
            FreeRoles = reader.ReadByte();
            JudgingAbility = reader.ReadByte();
            JudgingPotential = reader.ReadByte();
            ManManagement = reader.ReadByte();
            Marking = reader.ReadByte();
            Motivating = reader.ReadByte();
            Offside = reader.ReadByte();
            Physiotherapy = reader.ReadByte();
            Pressing = reader.ReadByte();
            Tactics = reader.ReadByte();
            Youngsters = reader.ReadByte();
            PreferredFormation = reader.ReadByte();
        }
    }
}
