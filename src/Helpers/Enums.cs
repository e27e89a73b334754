/*
 * Byte-backed enums that name the numeric codes for staff roles, coaching badges and aptitudes,
 * and a person's club role. Most kinds come as a full and a short enum with the same numbers
 * member for member. One stored byte can then be cast to either one to get a long or an
 * abbreviated label.
 */
using System.ComponentModel;

namespace lite.iscoutfmm2017.dalleno.Helpers
{
    /// <summary>
    /// The codes of the save's roles, badges and specialisms. The coach and people codes follow
    /// FMMObjects.Dictionaries; a [Description] gives the label where the name can't.
    /// </summary>
    public static class Enums
    {
        /// <summary>
        /// Implicit members count up from General = 1, which puts Unknown at 8. A byte of 0 or
        /// above 8 casts to an unnamed value, whose ToString is just the number.
        /// </summary>
        public enum CoachRoles : byte { General = 1, Defensive, Attacking, Motivation, Goalkeeper, Youth, Fitness, Unknown }

        public enum CoachShortRoles : byte { GEN = 1, DEF, ATT, MOT, GK, YTH, FIT, UNK }

        public enum CoachBadge : byte { Bronze = 1, Silver, Gold }

        public enum CoachAptitude : byte { Poor = 1, Normal, Natural }

        public enum CoachShortAptitude : byte { PR = 1, NRM, NAT }

        public enum ScoutRoles : byte
        {
            [Description("General")] General = 1,
            [Description("Youth")] Youth,
            [Description("Goalkeeping")] Goalkeeping,
            [Description("Defence")] Defence,
            [Description("Midfield")] Midfield,
            [Description("Attack")] Attack
        }

        public enum ScoutShortRoles : byte
        {
            /// <summary>
            /// Unlike CoachShortRoles, these member names repeat the full role, so ToString gives
            /// the full word. The abbreviation exists only in the Description.
            /// </summary>
            [Description("GEN")] General = 1,
            [Description("YTH")] Youth,
            [Description("GK")] Goalkeeping,
            [Description("DEF")] Defence,
            [Description("MID")] Midfield,
            [Description("ATT")] Attack
        }

        public enum PhysioRoles : byte
        {
            [Description("General")] General = 1,
            [Description("Fitness")] Fitness,
            [Description("Rehabilitation")] Rehabilitation,
            [Description("Sports Science")] SportsScience
        }

        public enum PhysioShortRoles : byte
        {
            [Description("GEN")] General = 1,
            [Description("FIT")] Fitness,
            [Description("REH")] Rehabilitation,
            [Description("SCI")] SportsScience
        }

        /// <summary>
        /// The values are not contiguous: 4 to 15, 18, 19 and anything above 20 have no member, and
        /// casting such a byte gives an unnamed value. PeopleShortRoles has to keep these exact
        /// numbers to stay interchangeable with this enum.
        /// </summary>
        public enum PeopleRoles : byte
        {
            [Description("Unemployed")] Unemployed = 0,
            [Description("Player")] Player = 1,
            [Description("Coach")] Coach = 2,
            [Description("Player Coach")] PlayerCoach = 3,
            [Description("Manager")] Manager = 16,
            [Description("Player Manager")] PlayerManager = 17,
            [Description("Assistant Manager")] AssistantManager = 20
        }

        public enum PeopleShortRoles : byte
        {
            [Description("UNE")] Unemployed = 0,
            [Description("PLY")] Player = 1,
            [Description("CO")] Coach = 2,
            [Description("P/C")] PlayerCoach = 3,
            [Description("MAN")] Manager = 16,
            [Description("P/M")] PlayerManager = 17,
            [Description("AM")] AssistantManager = 20
        }
    }
}
