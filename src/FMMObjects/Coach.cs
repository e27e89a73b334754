/*
 * Holds one coach record. The reader constructor consumes 5 bytes: a two-byte ID, then one byte
 * each for type, badge and aptitude. The string properties are not set by that constructor and
 * stay null until assigned.
 */
using lite.iscoutfmm2017.dalleno.FMMUtils;
using System;
using System.IO;

namespace lite.iscoutfmm2017.dalleno.FMMObjects
{
    public class Coach
    {
        public Int16 CoachID;
        public string CoachingTypeString { get; set; }
        public string CoachingTypeShortString { get; set; }
        public byte CoachingType;
        public string CoachingBadgeString { get; set; }
        public string CoachingBadgeShortString { get; set; }
        public byte CoachingBadge;
        public string CoachingAptitudeString { get; set; }
        public string CoachingAptitudeShortString { get; set; }
        public byte CoachingAptitude;

        public Coach()
        {
        }

        public Coach(BinaryReader reader)
        {
            CoachID = reader.ReadInt16();
            // The matching tables in Dictionaries use CoachRoles 1–8, CoachBadge 1–3 and
            // CoachAptitude 1–3, so a 0 in any of these bytes has no entry there.
            CoachingType = reader.ReadByte();
            CoachingBadge = reader.ReadByte();
            CoachingAptitude = reader.ReadByte();

        }
    }
}
